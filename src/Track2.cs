/*
 * Parses a card-reader or keyed input string into card fields. Assigning ClientInput runs
 * AnalysisPanTag, which strips non-digits from the ends of input without '*', lets FindSeparator
 * turn the first non-digit into 'D', and then stores either a bare card number or a track for
 * AnalysisTrack2. AnalysisTrack2 picks a fixed layout by the first two characters and the
 * separator position. Failures land in CurStatus, which can be overwritten, and in Status, whose
 * first non-DEFAULT value sticks; IsNumeric, CheckExaminationDigit and CheckCardExpired are
 * separate checks on the parsed fields.
 */
using System;
using UtilsLib;

namespace AlvaVo
{
    class Track2
    {
        private string _clientInput, _track2;
        private string _cardNumber;
        private string _expirationDate;
        private string _serviceCode;
        private string _bankNumber;
        private string _branchNumber;
        private string _accountNumber;
        private string _companyDelekCode;
        private string _idNumber;
        private string _delekType;
        private string _cvv1;
        private string _carNumber;
        private string _speedometer;
        private string _license;
        private string _product;
        private string _future;
        private string _cvv2;
        private string _sException;
        /// <summary>
        /// Backing field of the sticky Status; apart from the constructor, only the ClientInput
        /// setter writes it directly, bypassing the first-failure-wins rule.
        /// </summary>
        private Enums.ErrorCode _status;

        #region variable to analysis

        private bool _structTrack2Isr;
        internal bool StructTrack2Isr
        {
            get { return _structTrack2Isr; }
            set { _structTrack2Isr = value; }
        }
        /// <summary>
        /// Length of Track2Data when AnalysisTrack2 starts, counting the 'D' and any characters
        /// past 37 that it then cuts; -1 when no track was parsed.
        /// </summary>
        private int _track2Len = -1;
        internal int Track2Len
        {
            get { return _track2Len; }
            private set { _track2Len = value; } // track2 len without separator.
        }

        /// <summary>
        /// DiscretionaryData and UsageType are filled only by IsracardAnalysis; -1 means that
        /// layout was not parsed.
        /// </summary>
        private int _discretionaryData = -1;
        internal int DiscretionaryData
        {
            get { return _discretionaryData; }
            set { _discretionaryData = value; }
        }

        private int _usageType = -1;
        internal int UsageType
        {
            get { return _usageType; }
            set { _usageType = value; }
        }

        private bool _chip;
        internal bool Chip
        {
            get { return _chip; }
            set { _chip = value; }
        }

        private int _separatorIndex = -1;
        internal int SeparatorIndex
        {
            get { return _separatorIndex; }
            set { _separatorIndex = value; }
        }

        /// <summary>
        /// Working status that may be overwritten; AnalysisPanTag and AnalysisTrack2 copy it to and
        /// from Status, and IsNumeric reports only here.
        /// </summary>
        private Enums.ErrorCode _curStatus = Enums.ErrorCode.DEFAULT;
        internal Enums.ErrorCode CurStatus
        {
            get { return _curStatus; }
            set { _curStatus = value; }
        }
        #endregion
        #region input value
        public Enums.ErrorCode Status
        {
            get
            {
                return _status;
            }
            set
            {
                if (_status.Equals(Enums.ErrorCode.DEFAULT)) // כל עוד לא היה כשל, הגשש מציין את סטטוס הכשל
                {

                    _status = value;
                }
            }
        }
        public string Exception
        {
            get
            {
                return _sException.Trim();
            }
            set
            {
                _sException = value;
            }
        }

        public string ClientInput
        {
            get
            {
                return _clientInput.Trim();
            }
            // Assigning starts the parse. "pinpad" (any case, spaces ignored) with a pending
            // ERR_NECESSARY_FIELD_MISSING sets OK straight into _status; every other value,
            // including "pinpad" with another status, goes to AnalysisPanTag.
            set
            {
                _clientInput = value;
                if (_clientInput.Trim().ToLower().Equals("pinpad") && Status.Equals(Enums.ErrorCode.ERR_NECESSARY_FIELD_MISSING))
                    _status = Enums.ErrorCode.OK;
                else
                    AnalysisPanTag();
            }
        }

        public string Cvv2
        {
            get { return _cvv2.Trim(); }
            set { _cvv2 = value; }
        }

        #endregion

        #region output fields

        internal string Speedometer
        {
            get { return _speedometer.Trim(); }
            set { _speedometer = value; }
        }
        internal string CarNumber
        {
            get { return _carNumber.Trim(); }
            set { _carNumber = value; }
        }

        internal string Cvv1
        {
            get { return _cvv1.Trim(); }
            set { _cvv1 = value; }
        }

        internal string DelekType
        {
            get { return _delekType.Trim(); }
            set { _delekType = value; }
        }

        internal string IdNumber
        {
            get { return _idNumber.Trim(); }
            set { _idNumber = value; }
        }

        internal string CompanyDelekCode
        {
            get { return _companyDelekCode.Trim(); }
            set { _companyDelekCode = value; }
        }

        internal string AccountNumber
        {
            get
            {
                return _accountNumber.Trim();
            }
            set
            {
                _accountNumber = value;
            }
        }

        internal string BranchNumber
        {
            get
            {
                return _branchNumber.Trim();
            }
            set
            {
                _branchNumber = value;
            }
        }

        internal string BankNumber
        {
            get
            {
                return _bankNumber.Trim();
            }
            set
            {
                _bankNumber = value;
            }
        }

        /// <summary>
        /// Read-only; only the generic branch of AnalysisTrack2 fills it, from the three characters
        /// after the expiry.
        /// </summary>
        internal string ServiceCode
        {
            get
            {
                return _serviceCode.Trim();
            }
        }

        internal string ExpirationDate
        {
            get
            {
                return _expirationDate.Trim();
            }
            // Holds YYMM digits, as CheckCardExpired compares them with the current yyMM. Short
            // values are left-padded, e.g. "512" becomes "0512"; a non-digit or a month part above
            // 12, as in "2513", sets ERR_EXPIRATION_DATE, yet the value is still stored. Month 00
            // passes.
            set
            {
                _expirationDate = value.Trim().PadLeft(4, '0');
                for (int i = 0; i < _expirationDate.Length; i++) // check that expirDate is Numeric
                {
                    if (_expirationDate.Substring(i, 1).CompareTo("0") < 0 || _expirationDate.Substring(i, 1).CompareTo("9") > 0)
                    {
                        Status = Enums.ErrorCode.ERR_EXPIRATION_DATE;
                        Exception = "ExpirationDate is out of range";
                        return;
                    }
                }// the monthDate must be [0,12]
                if (Convert.ToInt32(_expirationDate.Substring(2)) > 12)
                    Status = Enums.ErrorCode.ERR_EXPIRATION_DATE;
            }
        }

        internal string CardNumber
        {
            get
            {
                return _cardNumber.Trim();
            }
            // Values under 10 characters after trimming are zero-padded, e.g. "12345" becomes
            // "0000012345"; longer ones are stored untrimmed and only the getter trims.
            set
            {
                _cardNumber = value;
                if (_cardNumber.Trim().Length < 10)
                {
                    _cardNumber = CardNumber.Trim().PadLeft(10, '0');
                }
            }
        }

        internal string Track2Data
        {
            get
            {
                return _track2.Trim();
            }
        }
        internal string Future
        {
            get { return _future.Trim(); }
            set { _future = value; }
        }
        internal string Product
        {
            get { return _product.Trim(); }
            set { _product = value; }
        }
        internal string License
        {
            get { return _license.Trim(); }
            set { _license = value; }
        }

        #endregion

        public Track2()
        {
            _clientInput = "";
            _track2 = "";
            _separatorIndex = -1;
            _cardNumber = "";
            _expirationDate = "";
            _bankNumber = "";
            _branchNumber = "";
            _accountNumber = "";
            _companyDelekCode = "";
            _idNumber = "";
            _delekType = "";
            _cvv1 = "";
            _carNumber = "";
            _speedometer = "";
            _license = "";
            _product = "";
            _future = "";
            _cvv2 = "";
            _serviceCode = "";
            _track2Len = -1;
            _usageType = -1;
            _discretionaryData = -1;
            _chip = false;
            _curStatus = Enums.ErrorCode.DEFAULT;
            _sException = "";
            _status = Enums.ErrorCode.DEFAULT;
            StructTrack2Isr = false;

        }
        /// <summary>
        /// An empty number passes. A non-digit is recorded in CurStatus, not Status, so it becomes
        /// the sticky error only if something copies it over.
        /// </summary>
        internal bool IsNumeric()
        {
            try
            {
                for (int i = 0; i < CardNumber.Length; i++)
                {
                    if (!char.IsNumber(CardNumber, i))
                    {
                        Exception = "card not numeric";
                        _curStatus = Enums.ErrorCode.ERR_INVALID_CARD_NUMBER;
                        return false;
                    }
                }
            }
            catch (Exception e)
            {
                Status = Enums.ErrorCode.ERR_EXCEPTION;
                Exception = e.Message;
                return false;
            }
            return true;
        }
        /// <summary>
        /// A 10-character number uses weights 1, 2, 3 and so on from the right and must sum to a
        /// multiple of 11, e.g. "0000000019" gives 9x1 + 1x2 = 11; every other length uses the
        /// mod-10 doubling scheme. A non-digit throws inside Convert.ToInt32 and yields
        /// ERR_EXCEPTION and false.
        /// </summary>
        internal bool CheckExaminationDigit() // ספרת בקרה
        {
            bool res;
            try
            {
                int result = 0;
                int mult; int power;
                if (CardNumber.Length == 10) // 10 spare card
                {
                    mult = 1;
                    power = 11;
                    for (int i = CardNumber.Length; i > 0; i--)
                    {
                        result += (Convert.ToInt32(CardNumber.Substring(i - 1, 1)) * mult);
                        mult++;
                    }
                }
                else // 16 digis card
                {
                    // From the right, digits alternate between counted once and doubled, e.g. "18"
                    // gives 8 + 1x2 = 10 and passes; an empty number sums to 0 and also passes.
                    bool oddNumber = true;
                    power = 10;
                    for (int i = CardNumber.Length; i > 0; i--)
                    {
                        int valueForAdd = (oddNumber ? (Convert.ToInt32(_cardNumber.Substring(i - 1, 1)))
                            : (Convert.ToInt32(_cardNumber.Substring(i - 1, 1)) * 2));
                        // A doubled digit of 10 to 18 becomes the sum of its two digits, e.g. 7x2
                        // = 14 becomes 1 + 4 = 5.
                        if (valueForAdd >= 10)
                            valueForAdd = Convert.ToInt32((Convert.ToString(valueForAdd).Substring(0, 1))) +
                                          Convert.ToInt32((Convert.ToString(valueForAdd).Substring(1, 1)));
                        result += valueForAdd;
                        oddNumber = !oddNumber;
                    }
                }
                res = (result % power) == 0;
            }
            catch (Exception e)
            {
                Status = Enums.ErrorCode.ERR_EXCEPTION;
                Exception = e.Message;
                res = false;

            }
            return res;
        }
        /// <summary>
        /// A card expiring in the current month is not yet expired. A conversion failure, such as a
        /// never-assigned empty expiry, counts as expired and sets ERR_EXCEPTION.
        /// </summary>
        internal bool CheckCardExpired()
        {
            try
            {
                if (Convert.ToInt32(ExpirationDate) < Convert.ToInt32(DateTime.Now.ToString("yyMM")))
                    return true;
            }
            catch (Exception e)
            {
                Status = Enums.ErrorCode.ERR_EXCEPTION;
                Exception = e.Message;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Input containing '*' is cut at the first '*' and needs a separator before it. Input
        /// without '*' loses its leading and trailing non-digits, e.g. ";123=456?" becomes
        /// "123=456", and is then a track if a separator remains or a bare card number if it is all
        /// digits.
        /// </summary>
        internal void AnalysisPanTag()
        {
            try
            {
                // Pinpad input is not parsed; it only turns a pending ERR_NECESSARY_FIELD_MISSING
                // in CurStatus into OK.
                if (ClientInput.ToLower().Equals("pinpad"))
                {
                    if (CurStatus.Equals(Enums.ErrorCode.ERR_NECESSARY_FIELD_MISSING))
                        CurStatus = Enums.ErrorCode.OK;
                    return;
                }
                if (!string.IsNullOrWhiteSpace(_clientInput))
                {
                    int indEnd = ClientInput.IndexOf('*');
                    if (indEnd == -1)
                    {
                        int indEnd1;
                        // With no digit at all the index reaches Length and Substring leaves an
                        // empty string.
                        for (indEnd1 = 0; indEnd1 < ClientInput.Length; indEnd1++)
                        {
                            if (ClientInput[indEnd1] >= '0' && ClientInput[indEnd1] <= '9')
                                break;
                        }
                        if (indEnd1 > 0)
                            _clientInput = ClientInput.Substring(indEnd1);

                        // Stops at index 1 because index 0 is already a digit here; on an empty
                        // string the index starts at -1 and nothing is cut.
                        for (indEnd1 = ClientInput.Length - 1; indEnd1 > 0; indEnd1--)
                        {
                            if (ClientInput[indEnd1] >= '0' && ClientInput[indEnd1] <= '9')
                                break;
                        }
                        if (indEnd1 < (ClientInput.Length - 1)) // need remove '?' or other character after track2
                            _clientInput = ClientInput.Substring(0, indEnd1 + 1);
                    }

                    // FindSeparator swaps one character for 'D' in place, so indEnd still points
                    // at the '*'.
                    SeparatorIndex = FindSeparator();
                    if (indEnd != -1)
                    {
                        // If the first non-digit is the '*' itself, FindSeparator has just turned
                        // it into 'D', and this test rejects the input as having no real
                        // separator.
                        if (SeparatorIndex == -1 || SeparatorIndex == indEnd)
                        {
                            CurStatus = Enums.ErrorCode.ERR_INPUT_DATA;
                            Exception = "Wrong pan (track2 without separator)";
                            return;
                        }
                        _track2 = ClientInput.Substring(0, indEnd);
                    }
                    else if (SeparatorIndex != -1)
                        _track2 = ClientInput;
                    else
                        CardNumber = ClientInput;

                    // A bare card number does not assign _track2, which stays empty on a new
                    // object, so AnalysisTrack2 is skipped.
                    if (!Track2Data.Equals(""))
                    {
                        // Passes the separator's zero-based index plus one, which is also where
                        // the expiry begins.
                        AnalysisTrack2(SeparatorIndex + 1);
                        if (!Status.Equals(Enums.ErrorCode.DEFAULT))
                            CurStatus = Status;
                    }
                }
            }
            catch (Exception e)
            {
                Status = Enums.ErrorCode.ERR_EXCEPTION;
                Exception = e.Message;
            }
        }
        /// <summary>
        /// Rewriting the separator to 'D' makes '=' and 'D' separators look the same to the layout
        /// checks in AnalysisTrack2; all-digit input returns -1 unchanged.
        /// </summary>
        private int FindSeparator()
        {
            int indexSeparator = -1;
            try
            {
                for (int i = 0; i < ClientInput.Length; i++)
                {
                    if (ClientInput[i] < '0' || ClientInput[i] > '9') // the first non numeric char is the separator ('D' or '=')
                    {
                        indexSeparator = i;
                        break;
                    }
                }
                if (!indexSeparator.Equals(-1)) // only if a separator was found replace it with 'D'
                    _clientInput = (ClientInput.Substring(0, indexSeparator) + "D" + ClientInput.Substring(indexSeparator + 1));
            }
            catch (Exception e)
            {
                Status = Enums.ErrorCode.ERR_EXCEPTION;
                Exception = e.Message;
            }
            return indexSeparator;
        }

        /// <summary>
        /// separatorIndex is the separator's zero-based index plus one, e.g. 18 for a 'D' at index
        /// 17. Prefixes 10, 11, 12, 20 and 31 require exactly that and go to IsracardAnalysis;
        /// prefix 77 with 'D' at index 16 goes to DualyLeumicardAnalysis; anything else is split
        /// generically. A track too short for its substrings throws and is recorded as
        /// ERR_EXCEPTION.
        /// </summary>
        private void AnalysisTrack2(int separatorIndex)
        {
            try
            {
                Track2Len = Track2Data.Length;
                if (Track2Len > 37) // if there is len of pan larger than 37 reduce the additional characters
                {
                    _track2 = _track2.Substring(0, 37);
                }

                string track2Prefix = Track2Data.Substring(0, 2);

                if (track2Prefix.Equals("10") || track2Prefix.Equals("11") || track2Prefix.Equals("12") ||
                    track2Prefix.Equals("20") || track2Prefix.Equals("31"))
                {
                    if (separatorIndex == 18)
                    {
                        IsracardAnalysis();
                        // IsracardAnalysis keeps its length and digit failures in CurStatus; they
                        // become the sticky Status here.
                        if (!CurStatus.Equals(Enums.ErrorCode.DEFAULT))
                        {
                            Status = CurStatus;
                        }
                    }
                    else
                        Status = Enums.ErrorCode.LOCAL_ISR_CARD_SEPERATOR_NOT_IN_18_POS;
                }
                else if (track2Prefix.Equals("77") && (separatorIndex == 17) && (Track2Data.Substring(16, 1).Equals("D")))
                {
                    DualyLeumicardAnalysis();
                }
                else
                {
                    // E.g. for "4000D..." the 'D' is at index 4, separatorIndex is 5, Substring(0,
                    // 4) gives "4000", and the CardNumber setter pads it to "0000004000".
                    CardNumber = Track2Data.Substring(0, separatorIndex-1);
                    ExpirationDate = _track2.Substring(separatorIndex, 4);
                    _serviceCode = Track2Data.Substring(separatorIndex + 4, 3);
                }

            }
            catch (Exception e)
            {
                Status = Enums.ErrorCode.ERR_EXCEPTION;
                Exception = e.Message;
            }
        }

        /// <summary>
        /// Positions below are zero-based in a 37-character track whose 'D' sits at index 17.
        /// StructTrack2Isr becomes true even when the checks that follow fail.
        /// </summary>
        private void IsracardAnalysis()
        {
            // an example for struct track2(in isreacard) =  3890000017011040 9324 1600000000 2681451 01100010 7000000 = 37 chars
            // an example for struct track2(in pl) = 12 0123 2124521461 0000000000 0000000011100 1 5321300 91080 9900000 = 37 chars
            try
            {
                StructTrack2Isr = true;
                #region check track2 is valid
                // Track2Len counts the length before truncation, so any track of 37 or more
                // passes.
                if (Track2Len < 37)  // the track2 must be 37 len
                {
                    CurStatus = Enums.ErrorCode.ERR_SHORT_TRACK2;
                    Exception = "In Isracard PL card and Isracard 10 digit, it must have 37 digit in track2";
                }
                    // check that pos 20,17,37 are numeric
                else if (!(Track2Data[19] >= '0' &&
                     Track2Data[19] <= '9' &&
                     Track2Data[16] >= '0' &&
                     Track2Data[16] <= '9' &&
                     Track2Data[36] >= '0' &&
                     Track2Data[36] <= '9'))
                {
                    CurStatus = Enums.ErrorCode.ERR_INVALID_DATA;
                    Exception = "In Isracard PL card and Isracard 10 digit ,pos 20/17/37 isn't valid";
                }
                else
                #endregion
                {
                    #region card number
                    // The ten-digit number joins indexes 16, 36, 19, 20-25 and 26; a '9' at index
                    // 16 is replaced by '0'.
                    if (Track2Data.Substring(16, 1).Equals("9"))
                    {
                        CardNumber = "0" + Track2Data.Substring(36, 1) + Track2Data.Substring(19, 1) +
                                     Track2Data.Substring(20, 6) + Track2Data.Substring(26, 1);
                    }
                    else
                    {
                        CardNumber = Track2Data.Substring(16, 1) + Track2Data.Substring(36, 1) +
                                     Track2Data.Substring(19, 1) + Track2Data.Substring(20, 6) +
                                     Track2Data.Substring(26, 1);
                    }
                    #endregion
                    #region PL' card change prefix from '017' to '088'
                    // Runs after assembly, so a '0' put in place of a '9' can itself start the
                    // "017" prefix.
                    if (CardNumber.Substring(0, 3).Equals("017"))  // PL card
                    {
                        CardNumber = "088" + CardNumber.Substring(3);  // change prefix 017 to 088
                    }
                    #endregion
                    ExpirationDate = Track2Data.Substring(32, 4);
                    // Bank, branch and account come from indexes 2-4, 5-7 and 8-14 and are written
                    // to the fields directly, bypassing the setters.
                    _bankNumber = Track2Data.Substring(2, 3);
                    _branchNumber = Track2Data.Substring(5, 3);
                    _accountNumber = Track2Data.Substring(8, 7);
                    _carNumber = _accountNumber;  // car number = account number
                    Chip = !Track2Data.Substring(15, 1).Equals("0");
                    // Indexes 18 and 28-31 are not digit-checked; a non-digit throws here, leaving
                    // the earlier fields set and ERR_EXCEPTION in Status.
                    UsageType = Convert.ToInt32(Track2Data.Substring(18, 1));
                    DiscretionaryData = Convert.ToInt32(Track2Data.Substring(28, 4));
                }
            }
            catch (Exception e)
            {
                Status = Enums.ErrorCode.ERR_EXCEPTION;
                Exception = e.Message;
            }
        }

        /// <summary>
        /// Layout for a "77" track with 'D' at index 16: card 0-15, expiry 17-20, car number 21-27,
        /// speedometer 28, cvv1 29-31, license 32, delek type 33-34, product 35, future 36. A
        /// shorter track throws part-way, leaving earlier fields set and ERR_EXCEPTION in Status.
        /// </summary>
        private void DualyLeumicardAnalysis()  // דוגמה: 77770010184026000D05340174200000617closeRemark
        {
            try
            {
                CardNumber = Track2Data.Substring(0, 16);
                ExpirationDate = Track2Data.Substring(17, 4);
                _carNumber = Track2Data.Substring(21, 7);
                _speedometer = Track2Data.Substring(28, 1);
                _cvv1 = Track2Data.Substring(29, 3);
                _license = Track2Data.Substring(32, 1);
                _delekType = Track2Data.Substring(33, 2);
                _product = Track2Data.Substring(35, 1);
                _future = Track2Data.Substring(36, 1);
            }
            catch (Exception e)
            {
                Status = Enums.ErrorCode.ERR_EXCEPTION;
                Exception = e.Message;
            }
        }
    }
}
