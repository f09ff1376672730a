/*
 * Holds one record of an integer ID, four strings, two integers, a float Reward and two LocalEnum
 * keys, and fills it from a TableReader. Deserialize reads tags until ReadTag returns false. Each
 * known tag goes through the read method that matches its field's type, and the rest go to
 * SkipFiled. Missing tags leave their fields at zero, the enum default or string.Empty.
 */
using UnityEngine;

using tabtoy;

namespace TabToySpace
{
    public class TaskData:ITableSerializable
    { 
        public int ID;
        public string TaskName = string.Empty;
        public string TaskDes = string.Empty;
        public int MoneyType;
        /// <summary>
        /// Reward is read as a float while MoneyType and TaskNum are Int32. Changing a field's type
        /// therefore means changing its declaration and its read call together.
        /// </summary>
        public float Reward;
        public LocalEnum titleKey;
        public LocalEnum desKey;
        public string TaskType = string.Empty;
        public string TaskObj = string.Empty;
        public int TaskNum;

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
                    case 524289 :// TaskName
                        reader.ReadString(ref TaskName);
                        break;
                    case 524290 :// TaskDes
                        reader.ReadString(ref TaskDes);
                        break;
                    case 131075 :// MoneyType
                        reader.ReadInt32(ref MoneyType);
                        break;
                    case 458756 :// Reward
                        reader.ReadFloat(ref Reward);
                        break;
                    // titleKey and desKey use the same LocalEnum type as the key fields in the
                    // other records.
                    case 655365 :// titleKey
                        reader.ReadEnum<LocalEnum>(ref titleKey);
                        break;
                    case 655366 :// desKey
                        reader.ReadEnum<LocalEnum>(ref desKey);
                        break;
                    case 524295 :// TaskType
                        reader.ReadString(ref TaskType);
                        break;
                    case 524296 :// TaskObj
                        reader.ReadString(ref TaskObj);
                        break;
                    case 131081 :// TaskNum
                        reader.ReadInt32(ref TaskNum);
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
