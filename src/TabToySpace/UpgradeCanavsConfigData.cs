/*
 * Holds one record of three integer ids, four strings, integers minLV and maxLV, ten floats and
 * five LocalEnum keys, and fills it from a TableReader. Deserialize loops while ReadTag returns
 * true and uses a switch to send each tag's value through ReadInt32, ReadString, ReadFloat or
 * ReadEnum<LocalEnum> into its field. Tags with no case go to SkipFiled. Values may arrive in any
 * order, and absent ones leave zero, the enum default or string.Empty.
 */
using UnityEngine;

using tabtoy;

namespace TabToySpace
{
    public class UpgradeCanavsConfigData:ITableSerializable
    { 
        /// <summary>
        /// idK, idXL and idDL are three separate Int32 fields, each with its own tag, and none of
        /// them is derived from another here.
        /// </summary>
        public int idK;
        public int idXL;
        public int idDL;
        public string nameDaLei = string.Empty;
        public string nameXiaoLei = string.Empty;
        public string des = string.Empty;
        public string imgIcon = string.Empty;
        /// <summary>
        /// minLV and maxLV are read as separate Int32 values, and this class places no constraint
        /// between them.
        /// </summary>
        public int minLV;
        public int maxLV;
        public float value1;
        public float value2;
        public float value3;
        public float value4;
        public float value5;
        public float value6;
        public float value7;
        public float value8;
        public float value9;
        /// <summary>
        /// The five LocalEnum fields are read with ReadEnum&lt;LocalEnum&gt;, the same enum type
        /// used for keys in the other records.
        /// </summary>
        public LocalEnum biaoti1key;
        public LocalEnum biaoti2key;
        public LocalEnum miaoshu1key;
        public LocalEnum miaoshu2key;
        public LocalEnum daleiKey;
        /// <summary>
        /// value10 is declared after the LocalEnum keys, apart from value1 through value9, but it
        /// is still a float read with ReadFloat under its own tag.
        /// </summary>
        public float value10;

        #region ITableSerializable
        /// <summary>
        /// Fields are assigned in the order their tags arrive, not the order of the cases.
        /// Reordering the cases changes nothing, but changing a tag constant sends that value to
        /// the default case.
        /// </summary>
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
                    case 131073 :// idXL
                        reader.ReadInt32(ref idXL);
                        break;
                    case 131074 :// idDL
                        reader.ReadInt32(ref idDL);
                        break;
                    case 524291 :// nameDaLei
                        reader.ReadString(ref nameDaLei);
                        break;
                    case 524292 :// nameXiaoLei
                        reader.ReadString(ref nameXiaoLei);
                        break;
                    case 524293 :// des
                        reader.ReadString(ref des);
                        break;
                    case 524294 :// imgIcon
                        reader.ReadString(ref imgIcon);
                        break;
                    case 131079 :// minLV
                        reader.ReadInt32(ref minLV);
                        break;
                    case 131080 :// maxLV
                        reader.ReadInt32(ref maxLV);
                        break;
                    case 458761 :// value1
                        reader.ReadFloat(ref value1);
                        break;
                    case 458762 :// value2
                        reader.ReadFloat(ref value2);
                        break;
                    case 458763 :// value3
                        reader.ReadFloat(ref value3);
                        break;
                    case 458764 :// value4
                        reader.ReadFloat(ref value4);
                        break;
                    case 458765 :// value5
                        reader.ReadFloat(ref value5);
                        break;
                    case 458766 :// value6
                        reader.ReadFloat(ref value6);
                        break;
                    case 458767 :// value7
                        reader.ReadFloat(ref value7);
                        break;
                    case 458768 :// value8
                        reader.ReadFloat(ref value8);
                        break;
                    case 458769 :// value9
                        reader.ReadFloat(ref value9);
                        break;
                    case 655378 :// biaoti1key
                        reader.ReadEnum<LocalEnum>(ref biaoti1key);
                        break;
                    case 655379 :// biaoti2key
                        reader.ReadEnum<LocalEnum>(ref biaoti2key);
                        break;
                    case 655380 :// miaoshu1key
                        reader.ReadEnum<LocalEnum>(ref miaoshu1key);
                        break;
                    case 655381 :// miaoshu2key
                        reader.ReadEnum<LocalEnum>(ref miaoshu2key);
                        break;
                    case 655382 :// daleiKey
                        reader.ReadEnum<LocalEnum>(ref daleiKey);
                        break;
                    case 458775 :// value10
                        reader.ReadFloat(ref value10);
                        break;
                    // Any tag not listed above is handed to SkipFiled and leaves every field
                    // unchanged.
                    default:
                        reader.SkipFiled(tag);
                        break;
                }
            }
        }
        #endregion
    }


}
