/*
 * Holds one setting: a key plus a string, a float, a bool and a byte-array slot, each filled by a
 * constructor and read or changed through its property, while the key stays fixed after
 * construction. Einstellungen builds these from database rows and caches them by key.
 */
namespace TeldaTec.Logik
{
    public class Einstellung
    {
        private string      key;
        private string      valueString = "";
        private float       valueFloat  =  0;
        private bool        valueBool   = false;
        private byte[]      valueByte   = new byte[0];


        /// <summary>
        /// Used when a stored row is loaded and every slot is filled at once; null database columns
        /// arrive here already replaced by "", 0, false and an empty array.
        /// </summary>
        public Einstellung(string key, string valueString, float valueFloat, bool valueBool, byte[] valueByte)
        {
            this.key = key;
            this.valueString = valueString;
            this.valueFloat = valueFloat;
            this.valueBool = valueBool;
            this.valueByte = valueByte;
        }

        /// <summary>
        /// Leaves every value slot at its field default, so a slot that no constructor or setter
        /// touched reads as "", 0, false or an empty array, not null.
        /// </summary>
        public Einstellung(string key)
        {
            this.key = key;
        }

        public Einstellung(string key, string value)
        {
            this.key = key;
            this.valueString = value;
        }

        public Einstellung(string key, float value)
        {
            this.key = key;
            this.valueFloat = value;
        }

        public Einstellung(string key, bool value)
        {
            this.key = key;
            this.valueBool = value;
        }

        public Einstellung(string key, byte[] value)
        {
            this.key = key;
            this.valueByte = value;
        }

        public string Key
        {
            get
            {
                return key;
            }
        }

        public string ValueString
        {
            get
            {
                return valueString;
            }
            set
            {
                valueString = value;
            }
        }

        public float ValueFloat
        {
            get
            {
                return valueFloat;
            }
            set
            {
                valueFloat = value;
            }
        }

        public bool ValueBool
        {
            get
            {
                return valueBool;
            }
            set
            {
                valueBool = value;
            }
        }

        public byte[] ValueByte
        {
            get
            {
                return valueByte;
            }
            set
            {
                valueByte = value;
            }
        }
    }
}
