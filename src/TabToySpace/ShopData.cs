/*
 * Holds one record of an integer ID, two LocalEnum keys, two floats and two strings, filled from a
 * TableReader by Deserialize. Each tag read selects one field and its typed read. Any tag without
 * a case goes to SkipFiled and changes nothing here.
 */
using UnityEngine;

using tabtoy;

namespace TabToySpace
{
    public class ShopData:ITableSerializable
    { 
        public int ID;
        public LocalEnum NameKey;
        public LocalEnum Deskey;
        /// <summary>
        /// effect and effectMax are separate floats, each with its own tag, and this class neither
        /// relates nor bounds them.
        /// </summary>
        public float effect;
        public string pic = string.Empty;
        public float effectMax;
        /// <summary>
        /// PiPei keeps string.Empty when the stream carries no value for it.
        /// </summary>
        public string PiPei = string.Empty;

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
                    case 655361 :// NameKey
                        reader.ReadEnum<LocalEnum>(ref NameKey);
                        break;
                    case 655362 :// Deskey
                        reader.ReadEnum<LocalEnum>(ref Deskey);
                        break;
                    case 458755 :// effect
                        reader.ReadFloat(ref effect);
                        break;
                    case 524292 :// pic
                        reader.ReadString(ref pic);
                        break;
                    case 458757 :// effectMax
                        reader.ReadFloat(ref effectMax);
                        break;
                    case 524294 :// PiPei
                        reader.ReadString(ref PiPei);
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
