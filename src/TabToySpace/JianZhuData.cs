/*
 * Holds one record of two integers, a string, nine floats and two more integers, filled by
 * Deserialize from a TableReader. The loop reads one tag at a time and the switch picks the typed
 * read for that tag, so values may arrive in any order. A value that never arrives leaves its
 * field at its default. Unknown tags are passed to SkipFiled without touching any field.
 */
using UnityEngine;

using tabtoy;

namespace TabToySpace
{
    public class JianZhuData:ITableSerializable
    { 
        public int idK;
        public string buildName = string.Empty;
        public int maxLV;
        /// <summary>
        /// value1 through value9 are plain floats read with ReadFloat, each under its own tag
        /// constant. Swapping two constants would swap which stored value lands in which field, and
        /// no error would show it.
        /// </summary>
        public float value1;
        public float value2;
        public float value3;
        public float value4;
        public float value5;
        public float value6;
        public float value7;
        public float value8;
        public float value9;
        public int lineNum;
        public int yinShuiJi;

        #region ITableSerializable
        public void Deserialize(TableReader reader)
        {
            uint tag = 0;
            while(reader.ReadTag(ref tag))
            {
                switch(tag)
                { 
                    // A tag that repeats is read into the same field again through ref, so the
                    // later value is the one that remains.
                    case 131072 :// idK
                        reader.ReadInt32(ref idK);
                        break;
                    case 524289 :// buildName
                        reader.ReadString(ref buildName);
                        break;
                    case 131074 :// maxLV
                        reader.ReadInt32(ref maxLV);
                        break;
                    case 458755 :// value1
                        reader.ReadFloat(ref value1);
                        break;
                    case 458756 :// value2
                        reader.ReadFloat(ref value2);
                        break;
                    case 458757 :// value3
                        reader.ReadFloat(ref value3);
                        break;
                    case 458758 :// value4
                        reader.ReadFloat(ref value4);
                        break;
                    case 458759 :// value5
                        reader.ReadFloat(ref value5);
                        break;
                    case 458760 :// value6
                        reader.ReadFloat(ref value6);
                        break;
                    case 458761 :// value7
                        reader.ReadFloat(ref value7);
                        break;
                    case 458762 :// value8
                        reader.ReadFloat(ref value8);
                        break;
                    case 458763 :// value9
                        reader.ReadFloat(ref value9);
                        break;
                    // lineNum and yinShuiJi come after the floats in tag order but are read as
                    // Int32, like idK and maxLV.
                    case 131084 :// lineNum
                        reader.ReadInt32(ref lineNum);
                        break;
                    case 131085 :// yinShuiJi
                        reader.ReadInt32(ref yinShuiJi);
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
