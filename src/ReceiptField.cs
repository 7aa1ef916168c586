/*
 * Holds one receipt field (category, row index, description and value tags) and classifies strings
 * by character code, folding any code above 1360 down by 1360 before comparing it with fixed
 * ranges. ToRotate flags text that has a character in the ranges the code treats as Hebrew, or any
 * symbol that is not a letter or digit. IsTwoLanguage reports whether the leading run of letters
 * mixes those ranges with English letters.
 */
using System;
using System.Xml.Serialization;

using Logger;

namespace AlvaVo
{
    [Serializable]
   public  sealed class ReceiptField
    {
        #region Properties
        public Enums.ReceiptCategory Category { get; set; }

        private string _valueTag;
        private string _desTag;
        public int Index { get; set; }

        /// <summary>
        /// Both tag getters trim on every read, so callers never see leading or trailing spaces
        /// while the backing field keeps the text exactly as assigned.
        /// </summary>
        public string DesTag
        {
            get { return _desTag.Trim(); }
            set { _desTag = value; }
        }

        public string ValueTag
        {
            get { return _valueTag.Trim(); }
            set { _valueTag = value; }
        }

        #endregion

        #region
        /// <summary>
        /// The defaults are empty tags, so the trimming getters have a string to work on, an index
        /// of -1 and the Both category.
        /// </summary>
        public ReceiptField()
        {
            _valueTag = _desTag = "";
            Index = -1;
            Category = Enums.ReceiptCategory.Both;
        }

        public ReceiptField(string sName, string sDes, int rowNumber, Enums.ReceiptCategory category)
        {

            _desTag = sDes;
            Index = rowNumber;
            _valueTag = "";
            Category = category;
        }
        #endregion

        /// <summary>
        /// Scans every character. Spaces, underscores, English letters and digits are passed over.
        /// A Hebrew-range code sets the flag and the scan goes on, and any other code sets it and
        /// stops. Example: "AB 12" returns false, while a character of value 1400 folds to 40, a
        /// symbol, and returns true. Any exception is logged and yields false.
        /// </summary>
        public bool ToRotate(string s)
        {
            var bRotate = false;

            try
            {
                for (var i = 0; i < s.Length; i++)
                {
                    var iTav = Convert.ToInt32(s[i]);

                    if (iTav > 1360)
                        iTav -= 1360;

                    if (iTav == 32 || iTav == 95 ||
                    (iTav >= 65 && iTav <= 90) ||
                    (iTav >= 97 && iTav <= 122)
                     )
                        continue;


                    else
                        if ((iTav >= 128 && iTav <= 154) ||
                            (iTav >= 224 && iTav <= 250))
                    {
                        bRotate = true;
                    }

                    else
                        if (iTav < 48 || iTav > 57)
                    {
                        bRotate = true;
                        break;
                    }

                }

            }
            catch (Exception e)
            {
                if (GlobalObject.Log != null)
                    GlobalObject.Log.Error(e.Message, "ToRotate "+s);
                bRotate = false;
            }

            return bRotate;

        }

        /// <summary>
        /// Only the leading part counts: the walk stops at the first character that is not a space,
        /// underscore, Hebrew-range code or English letter. Example: "Ab" followed by code 1488
        /// (folded to 128) returns true, but "Ab 5" followed by that code returns false because the
        /// digit ends the scan first.
        /// </summary>
        public bool IsTwoLanguage(string s)
        {
            bool bAnswer = false;
            var bEnglish = false;
            var bHebrew = false;
            var countRet = 0;

            while (countRet < s.Length)
            {
                int iTav = Convert.ToInt32(s[countRet]);

                if (iTav > 1360)
                    iTav -= 1360;

                if (iTav != 32 && iTav != 95)
                {
                    if ((iTav >= 128 && iTav <= 154) || (iTav >= 224 && iTav <= 250))
                    {
                        bHebrew = true;
                    }

                    else if ((iTav >= 65 && iTav <= 90) || (iTav >= 97 && iTav <= 122))     //English
                    {
                        bEnglish = true;  //English found
                    }

                    else
                        break;
                }

                countRet++;

            }
            if (bEnglish && bHebrew) //Found both English and Hebrew in line
                bAnswer = true;


            return bAnswer;

        }
    }
}
