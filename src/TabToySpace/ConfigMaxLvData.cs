/*
 * Holds one record with an integer id, a string nameK and an integer MaxLv. Deserialize fills it
 * by reading tagged values from a TableReader until ReadTag returns false, and unknown tags go to
 * SkipFiled.
 */
using UnityEngine;

using tabtoy;

namespace TabToySpace
{
    public class ConfigMaxLvData:ITableSerializable
    { 
        public int id;
        public string nameK = string.Empty;
        /// <summary>
        /// Stays 0 when the stream carries no MaxLv tag.
        /// </summary>
        public int MaxLv;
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
                    case 131074 :// MaxLv
                        reader.ReadInt32(ref MaxLv);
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
