/*
 * Holds one name/value pair of strings that can be serialized. The constructors and setters assign
 * the name, the value or both, and GetResponseField builds a separate pair without changing this
 * one.
 */
using System;

namespace AlvaVo
{
    [Serializable]
    public class ResponseField
    {
        private string nameTag;
        public string NameTag
        {
            get
            {
                return this.nameTag;
            }
            set
            {
                this.nameTag = value;
            }
        }
        private string valueTag;
        public string ValueTag
        {
            get
            {
                return this.valueTag;
            }
            set
            {
                this.valueTag = value;
            }
        }
        /// <summary>
        /// Both tags start as empty strings rather than null.
        /// </summary>
        public ResponseField()
        {
            NameTag = "";
            ValueTag = "";
        }
        public ResponseField(string sName, string sValue)
        {
            NameTag = sName;
            ValueTag = sValue;
        }
        public void SetField(string sName, string sValue)
        {
            NameTag = sName;
            ValueTag = sValue;
        }
        /// <summary>
        /// This also resets the value to an empty string, so call SetFieldValue after it, because a
        /// value set before it is lost.
        /// </summary>
        public void SetFieldName(string sName)
        {
            NameTag = sName;
            ValueTag = "";
        }
        public void SetFieldValue(string sValue)
        {
            ValueTag = sValue;
        }
        /// <summary>
        /// This never reads or changes this instance's tags. It only returns a new pair holding the
        /// arguments.
        /// </summary>
        public ResponseField GetResponseField(string sName, string sValue)
        {
            return new ResponseField(sName, sValue);
        }
    }
}
