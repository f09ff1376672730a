/*
 * Holds one record of two integers and a string and fills it from a TableReader. Deserialize loops
 * over tags, reads idK and val with ReadInt32 and NameK with ReadString, and hands any unknown tag
 * to SkipFiled.
 */
using UnityEngine;

using tabtoy;

namespace TabToySpace
{
    public class ConfigData:ITableSerializable
    { 
        public int idK;
        public string NameK = string.Empty;
        public int val;

        #region ITableSerializable
        public void Deserialize(TableReader reader)
        {
            uint tag = 0;
            while(reader.ReadTag(ref tag))
            {
                switch(tag)
                { 
                    case 131072 :// idK
                        reader.ReadInt32(ref idK);
                        break;
                    case 524289 :// NameK
                        reader.ReadString(ref NameK);
                        break;
                    // val uses the same Int32 read as idK, so only the tag constant tells the two
                    // apart.
                    case 131074 :// val
                        reader.ReadInt32(ref val);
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
