/*
 * Holds one record pairing an integer id and a LocalEnum btnKey with two strings, Chinese and
 * EngLish, and fills it from a TableReader. Each tag read selects one field's typed read, and
 * unknown tags go to SkipFiled.
 */
using UnityEngine;

using tabtoy;

namespace TabToySpace
{
    public class LocalizationData:ITableSerializable
    { 
        public int id;
        public LocalEnum btnKey;
        public string Chinese = string.Empty;
        public string EngLish = string.Empty;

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
                    // btnKey is read with ReadEnum<LocalEnum>, the same enum type that the key
                    // fields of the other records here use.
                    case 655361 :// btnKey
                        reader.ReadEnum<LocalEnum>(ref btnKey);
                        break;
                    case 524290 :// Chinese
                        reader.ReadString(ref Chinese);
                        break;
                    case 524291 :// EngLish
                        reader.ReadString(ref EngLish);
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
