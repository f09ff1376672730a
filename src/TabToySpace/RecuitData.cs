/*
 * Holds one record of an integer ID, three LocalEnum keys, a float effectVal, three strings and
 * four integers, and fills it from a TableReader. The loop reads a tag, the switch picks the
 * matching typed read, and the value goes straight into its field. Tags without a case go to
 * SkipFiled. Values can come in any order, and fields whose tag is missing keep zero, the enum
 * default or string.Empty.
 */
using UnityEngine;

using tabtoy;

namespace TabToySpace
{
    public class RecuitData:ITableSerializable
    { 
        public int ID;
        public LocalEnum NameKey;
        public LocalEnum DesKey;
        public LocalEnum Des2Key;
        /// <summary>
        /// effectVal is the only float field here and is read with ReadFloat.
        /// </summary>
        public float effectVal;
        public string pic = string.Empty;
        public string picBg = string.Empty;
        public int rightK;
        public int effectType;
        public int itemType;
        public int effectTime;
        public string DesPiPei = string.Empty;

        #region ITableSerializable
        public void Deserialize(TableReader reader)
        {
            uint tag = 0;
            while(reader.ReadTag(ref tag))
            {
                // Each case pairs one tag constant with exactly one field and read method. If a
                // field's tag constant no longer matches the stream, that value falls into the
                // default case and the field keeps its initial value.
                switch(tag)
                { 
                    case 131072 :// ID
                        reader.ReadInt32(ref ID);
                        break;
                    case 655361 :// NameKey
                        reader.ReadEnum<LocalEnum>(ref NameKey);
                        break;
                    case 655362 :// DesKey
                        reader.ReadEnum<LocalEnum>(ref DesKey);
                        break;
                    case 655363 :// Des2Key
                        reader.ReadEnum<LocalEnum>(ref Des2Key);
                        break;
                    case 458756 :// effectVal
                        reader.ReadFloat(ref effectVal);
                        break;
                    case 524293 :// pic
                        reader.ReadString(ref pic);
                        break;
                    case 524294 :// picBg
                        reader.ReadString(ref picBg);
                        break;
                    case 131079 :// rightK
                        reader.ReadInt32(ref rightK);
                        break;
                    case 131080 :// effectType
                        reader.ReadInt32(ref effectType);
                        break;
                    case 131081 :// itemType
                        reader.ReadInt32(ref itemType);
                        break;
                    case 131082 :// effectTime
                        reader.ReadInt32(ref effectTime);
                        break;
                    case 524299 :// DesPiPei
                        reader.ReadString(ref DesPiPei);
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
