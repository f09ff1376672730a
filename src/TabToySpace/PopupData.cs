/*
 * Holds one record of an integer ID, three strings, two LocalEnum keys and an integer typeMoney,
 * filled tag by tag from a TableReader. Deserialize keeps reading while ReadTag returns true,
 * matches each tag to one field and its read method, and passes other tags to SkipFiled. Strings
 * start as string.Empty, so a missing tag leaves them empty rather than null.
 */
using UnityEngine;

using tabtoy;

namespace TabToySpace
{
    public class PopupData:ITableSerializable
    { 
        public int ID;
        public string type = string.Empty;
        public LocalEnum titleKey;
        public string icon = string.Empty;
        public LocalEnum desKey;
        public string award = string.Empty;
        public int typeMoney;

        #region ITableSerializable
        public void Deserialize(TableReader reader)
        {
            uint tag = 0;
            while(reader.ReadTag(ref tag))
            {
                switch(tag)
                { 
                    case 131072 :// ID
                        reader.ReadInt32(ref ID);
                        break;
                    case 524289 :// type
                        reader.ReadString(ref type);
                        break;
                    case 655362 :// titleKey
                        reader.ReadEnum<LocalEnum>(ref titleKey);
                        break;
                    case 524291 :// icon
                        reader.ReadString(ref icon);
                        break;
                    case 655364 :// desKey
                        reader.ReadEnum<LocalEnum>(ref desKey);
                        break;
                    case 524293 :// award
                        reader.ReadString(ref award);
                        break;
                    // typeMoney is an Int32 and stays 0 when its tag is absent.
                    case 131078 :// typeMoney
                        reader.ReadInt32(ref typeMoney);
                        break;

                    default:
                        reader.SkipFiled(tag);
                        break;
                }
            }
        }
        #endregion
    }


}
