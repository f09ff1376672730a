/*
 * Holds one row of table data (an integer id, two LocalEnum keys and five strings) and fills it
 * from a TableReader stream. Deserialize reads tags until ReadTag returns false. Each known tag
 * sends the next value through the matching typed read into its own field, and any other tag goes
 * to SkipFiled. Fields whose tag never appears keep their initial values: zero, the enum default,
 * or string.Empty.
 */
using UnityEngine;

using tabtoy;

namespace TabToySpace
{
    public class BuildCanavsConfigData:ITableSerializable
    { 
        public int id;
        public string nameK = string.Empty;
        public LocalEnum localKey;
        public LocalEnum des;
        public string imgIcon = string.Empty;
        public string imgIconBg = string.Empty;
        public string imgCost = string.Empty;
        public string cost = string.Empty;

        #region ITableSerializable
        public void Deserialize(TableReader reader)
        {
            uint tag = 0;
            while(reader.ReadTag(ref tag))
            {
                switch(tag)
                { 
                    case 131072 :// id
                        reader.ReadInt32(ref id);
                        break;
                    case 524289 :// nameK
                        reader.ReadString(ref nameK);
                        break;
                    case 655362 :// localKey
                        reader.ReadEnum<LocalEnum>(ref localKey);
                        break;
                    case 655363 :// des
                        reader.ReadEnum<LocalEnum>(ref des);
                        break;
                    case 524292 :// imgIcon
                        reader.ReadString(ref imgIcon);
                        break;
                    case 524293 :// imgIconBg
                        reader.ReadString(ref imgIconBg);
                        break;
                    case 524294 :// imgCost
                        reader.ReadString(ref imgCost);
                        break;
                    case 524295 :// cost
                        reader.ReadString(ref cost);
                        break;
                    // Any tag not listed above is handed to SkipFiled and changes no field here.
                    default:
                        reader.SkipFiled(tag);
                        break;
                }
            }
        }
        #endregion
    }
}
