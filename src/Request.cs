/*
 * Holds the fields of one card-payment request as COM-visible text properties and turns them into
 * XML through GetXml. Most setters trim what they receive, and most getters trim again on the way
 * out. Amounts lose their leading zeros, and a set of flags is stored as booleans or nullable
 * booleans but read and written as codes such as "1", "0", "-1" or empty. The constructor gives
 * almost every string field an empty value, so a new object can be read back without null
 * failures. Card data is shared with the Track2 object in PanTrack2: Cvv2 lives there outright,
 * ExpirationDate copies into it, and reading Pan can clear its card number, so the order in which
 * these are set and read matters.
 */
using System;
using System.ComponentModel;
using System.Globalization;


namespace AlvaVo
{
    /// <summary>
    /// AutoDual makes the runtime generate a dual COM class interface from the public members, so
    /// COM callers reach these string properties directly. Adding, removing or reordering public
    /// members changes that generated interface.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class Request
    {
        #region Members
        /// <summary>
        /// Stored as an enum but exposed through Command as a three-digit string. The Pan getter
        /// also checks it before it releases a card number.
        /// </summary>
        private Enums.Command _command;
        private string _terminalId;
        /// <summary>
        /// Unlike the other string fields, this starts as "001" in the constructor rather than
        /// empty.
        /// </summary>
        private string _termNo;
        /// <summary>
        /// Holds the amount after the setter has trimmed it and stripped its leading zeros, so an
        /// all-zero amount is stored as "".
        /// </summary>
        private string _amount;
        private string _tranType;

        private string _authorizationNo;
        private string _id;
        private string _currency;
        private string _eci;
        private string _cavvUcaf;
        private string _capDpa;
        private string _panEntryMode;
        private string _cashbackAmount;
        private string _tip;

        private string _firstPayment;
        private string _notFirstPayment;
        private string _noPayments;
        private string _stndOrdrTotalSum;
        private string _stndOrdrUniqueRef;
        private string _commission;
        private string _stndOrdrFreq;
        private string _deferMonths;

        private string _ipayAmount;
        private string _ipayNumber;
        private string _offerCode;
        private string _ipayCode;
        private string _dueDate;
        private string _ipayPercent;

        private string _gasolineType;
        private string _gasolineLiter;
        private string _oilLiter;
        private string _oilAmount;
        private string _speedometer;
        private string _carNumber;
        private string _serviceAmount;
        private string _creditTerms;
        private string _stndOrdrNo;
        private string _stndOrdrTotalNo;
        private string _cellular;
        private string _sapakMutavNo;
        private string _addendum1;
        private string _addendum2;
        private string _addendum1Settl;
        private string _addendum2Settl;
        private string _addendum3Settl;
        private string _addendum4Settl;
        private string _addendum5Settl;

        private string _zip;
        private string _address;
        private string _city;

        private string _xid;
        private string _xfield;

        private string _otp;

        private string _giftCode;
        private string _productCode;

        private string _indexPayment;

        private string _parameterJ;

        private string _ashReasonCredit;

        private string _originalUid;
        private string _originalAuthorizationCodeSolek;
        private string _originalAuthorizationCodeManpik;
        private string _originalAuthNum;
        private string _originalAuthSolekNum;

        private string _originalAmount;
        private string _originalTranDate;
        private string _originalTranTime;
        private string _originalAuthorizedAmount;
        private string _originalLinkIncrAuth;
        private string _clubNumber;
        private string _authorizationCodeSolek;
        private string _authorizationCodeManpik;
        /// <summary>
        /// Null means the flag was never set, which SelfServiceTrans reports as "-1". Any
        /// assignment stores true or false, so the property cannot bring it back to null.
        /// </summary>
        private bool? _selfServiceTrans;
        private string _conversionAmount;
        private string _conversionCurrency;
        private string _conversionRate;
        private string _rrn;
        private string _cardSeqNumber;
        private string _specialProjectCode;
        private string _specialProjectInfo1;

        private string _mti;
        private string _expirationDate;


        //Check Status Info
        private string _currentRecord;
        private string _recordsPerRequest;

        //GetFile
        private string _requestId;
        private string _fileNo;

        /// <summary>
        /// Stored as an enum like _command, but SubCommand prints it without zero padding.
        /// </summary>
        private Enums.SubCommand _subCommand;

        /// <summary>
        /// The constructor does not set this field, so FileName reads null until something is
        /// assigned.
        /// </summary>
        private string _fileName;

        /// <summary>
        /// These six nullable flags share one three-state mapping: null reads "-1", true reads "1"
        /// and false reads "0". Their setters only ever store true or false.
        /// </summary>
        private bool? _checkShva;
        private bool? _checkSwitch;
        private bool? _checkEvtetecHost;
        private bool? _checkTms;
        private bool? _checkCertServer;
        private bool? _checkReportServer;

        private string _extraXml;
        private string _zdata;

        /// <summary>
        /// Plain booleans that read as "1" or "0" and default to false, so a new request reports
        /// "0" for both.
        /// </summary>
        private bool _allowCardInsideBefore;
        private bool _allowCardInsideAfter;

        private string _continueJ2;

        /// <summary>
        /// _switchSend reads as "1" or "-1", while _getToken reads as "1" or "0". Both default to
        /// false.
        /// </summary>
        private bool _switchSend;
        private bool _getToken;

        /// <summary>
        /// Unlike the numbered addendum fields, AddendumSettl guards this one against null on both
        /// read and write.
        /// </summary>
        private string _addendumSettl;

        /// <summary>
        /// The card number as assigned, never null because the setter replaces null with "". What
        /// Pan returns also depends on the command and on PanTrack2.
        /// </summary>
        private string _pan;

        /// <summary>
        /// The constructor does not set this field, so CardHash reads null on a new request.
        /// </summary>
        private string _cardHash;
        
        /// <summary>
        /// Plain ints with no range checks, 0 by default.
        /// </summary>
        private int _blockNumber;

        private int _blockSize;


        private string _surcharge;

        private string _line1;
        private string _line2;
        private string _line3;
        private string _line4;

        private string _align1;
        private string _align2;
        private string _align3;
        private string _align4;

        private string _serviceId;
        /// <summary>
        /// The constructor does not set this field, unlike _serviceId and _action, so Language
        /// reads null until assigned.
        /// </summary>
        private string _language;
        private string _action;

        private string _firstTouchTimeout;
        private string _totalTimeout;
        private string _raiseTimeout;

        private string _displayLine01;
        private string _displayLine02;
        private string _clearButton;

        private string _fullJpegFileName;
        private string _fullSigFileName;
        private string _cancelButton;
        private string _approveButton;

        /// <summary>
        /// Ten optional pinpad switches. Null means "not given" and reads as "", and otherwise they
        /// convert through GetPinpadConfiguration and SetPinpadConfiguration.
        /// </summary>
        private bool? _enableIdleSwipe;
        private bool? _enableSmartSwipe;
        private bool? _blockDoubleTrans;
        private bool? _accessControl;
        private bool? _enableFullPan;
        private bool? _cardInside;
        private bool? _enableTranSteps;
        private bool? _mustTranSteps;
        private bool? _blockAutoSwitchBatchDelete;
        private bool? _pinpadLock;

        /// <summary>
        /// Read as "1" or "-1", like _switchSend, not as "1"/"0".
        /// </summary>
        private bool _skipDoubleTranCheck;
        /// <summary>
        /// The constructor first sets this to empty and later to null. The ShvaTime getter turns
        /// both into "".
        /// </summary>
        private string _shvaTime;
        private Enums.ShvaTimerType _shvaTimerType;
        private string _idleSwipeAddress;
        private string _tranStepsAddress;

        /// <summary>
        /// Maps an optional switch to text: no value gives "", true gives "1" and false gives "0".
        /// It is the read side of SetPinpadConfiguration, so "1" and "0" read back as written, and
        /// an empty write reads back as "".
        /// </summary>
        private static string GetPinpadConfiguration(bool? value)
        {
            if (!value.HasValue)
                return "";
            return value.Value ? "1" : "0";
        }

        #region Optional

        public String SwitchSend
        {
            get
            {
                // Reports "-1" rather than "0" when the flag is off, so readers see either "1" or
                // "-1".
                return (_switchSend? "1": "-1");
            }
            set
            {
                // Only "1" after trimming turns the flag on. Any other text, "0" and "-1"
                // included, turns it off, and a null value fails because Trim is called on it.
                _switchSend = (value.Trim() == "1");
            }
        }

        public String AllowCardInsideBefore
        {
            get
            {
                    // Reads "1" or "0".
                    return _allowCardInsideBefore ? "1" : "0";
            }
            set
            {
                // Trimming lets " 1 " count as on, but text such as "true" or "yes" turns the flag
                // off.
                _allowCardInsideBefore = (value.Trim() == "1");
            }
        }
   
        public String AllowCardInsideAfter
        {
            get
            {
                return _allowCardInsideAfter ? "1" : "0";
            }
            set
            {
                // Uses the same rule as AllowCardInsideBefore: only a trimmed "1" is on.
                _allowCardInsideAfter = (value.Trim() == "1");
            }
        }
        #endregion

        #region PropertySetters

        public String Command
        {
            get
            {
                // Formats the enum's integer with D3, so the value 1 reads "001" and 25 reads
                // "025". A value of 1000 or more prints with all its digits.
                return ((int)_command).ToString("D3");
            }
            set
            {
                int intResult;
                // Any text that is not an integer, such as "" or "abc", leaves this at None.
                var result = Enums.Command.None;

                // With its default style Int32.TryParse accepts a sign and surrounding whitespace,
                // so " 1 " parses to 1. An integer that matches no named Command member is still
                // stored, because casting an int to an enum does not check membership.
                if (Int32.TryParse(value, out intResult))
                {
                    try
                    {
                        result = (Enums.Command)intResult;
                    }
                    catch
                    {
                    }
                }

                // Always overwrites the previous command, so an unparsable value resets it to None
                // rather than keeping the old one.
                _command = result;
            }
        }

        public String TerminalId
        {
            get
            {
                // Like most getters here, trims again on the way out. Like most setters here, it
                // calls Trim on the incoming value, so assigning null raises a
                // NullReferenceException.
                return _terminalId.Trim();
            }
            set
            {
                _terminalId = value.Trim();
            }
        }

        /// <summary>
        /// An auto property that starts empty from the constructor and keeps the value as given,
        /// without trimming.
        /// </summary>
        public String TimeoutInSeconds { get; set; }

        public String ExpirationDate
        {
            get
            {
                return _expirationDate.Trim();
            }
            set
            {
                _expirationDate = value.Trim();
                // The value is copied into PanTrack2 only when it is not blank and PanTrack2 has
                // no expiry yet. For example, setting "A" while PanTrack2's expiry is empty copies
                // it; a later "B" then changes only this property, and PanTrack2 keeps "A".
                if (_expirationDate.Equals("") || !PanTrack2.ExpirationDate.Equals(""))
                    return;

                PanTrack2.ExpirationDate = value;
            
           }
        }

        public String Mti
        {
            get
            {
                return _mti.Trim();
            }
            set
            {
                _mti = value.Trim();
            }
        }


        public String TranType
        {
            get
            {
                return _tranType.Trim();
            }
            set
            {
                _tranType = value.Trim();
            }
        }

        public String Amount
        {
            get
            {
                return _amount.Trim();
            }
            set
            {
                // Trims first and then strips leading zeros: " 000150 " becomes "150", "1500"
                // stays "1500", and "000" becomes "", so a zero amount reads back as "" rather
                // than "0".
                _amount = (value.Trim().TrimStart(new[] { '0' }));
            }
        }

        public String Currency
        {
            get
            {
                return _currency.Trim();
            }
            set
            {
                _currency = value.Trim();
            }
        }

        public String ConversionCurrency
        {
            get
            {
                return _conversionCurrency.Trim();
            }
            set
            {
                _conversionCurrency = value.Trim();
            }
        }

        public String ConversionAmount
        {
            get
            {
                return _conversionAmount.Trim();
            }
            set
            {
                _conversionAmount = value.Trim();
            }
        }

        public String ConversionRate
        {
            get
            {
                return _conversionRate.Trim();
            }
            set
            {
                _conversionRate = value.Trim();
            }
        }

        /// <summary>
        /// Any assignment replaces the "001" default. Assigning "" stores an empty value; the
        /// default is not restored.
        /// </summary>
        public String TermNo
        {
            get
            {
                return _termNo.Trim();
            }
            set
            {
                _termNo = value.Trim();
            }
        }

        public String PanEntryMode
        {
            get
            {
                // Returns the stored value without trimming. This is enough because the setter
                // already trims, and the constructor starts the field empty.
                return _panEntryMode;
            }
            set
            {
                _panEntryMode = value.Trim();
            }
        }

        /// <summary>
        /// Being internal, this property stays out of the COM class interface that AutoDual builds
        /// from public members.
        /// </summary>
        internal String CardSeqNumber
        {
            get
            {
                return _cardSeqNumber.Trim();
            }
            set
            {
                _cardSeqNumber = value.Trim();
            }
        }

        public String Rrn
        {
            get
            {
                return _rrn.Trim();
            }
            set
            {
                _rrn = value.Trim();
            }
        }

        public String AuthorizationNo
        {
            get
            {
                return _authorizationNo.Trim();
            }
            set
            {
                _authorizationNo = value.Trim();
            }
        }


        public String AuthorizationCodeManpik
        {
            get
            {
                return _authorizationCodeManpik.Trim();
            }
            set
            {
                _authorizationCodeManpik = value.Trim();
                // A trimmed "-1" is rewritten to "0": " -1 " reads back as "0", while "-10" is
                // kept as it is.
                if (_authorizationCodeManpik.Equals("-1"))
                    _authorizationCodeManpik = "0";
            }
        }

        public String AuthorizationCodeSolek
        {
            get
            {
                return _authorizationCodeSolek.Trim();
            }
            set
            {
                _authorizationCodeSolek = value.Trim();
                // Applies the same rewrite as AuthorizationCodeManpik, turning a trimmed "-1" into
                // "0".
                if (_authorizationCodeSolek.Equals("-1"))
                    _authorizationCodeSolek = "0";
            }
        }


        public String Cvv2
        {
            get
            {
                // Has no field of its own. The value lives in PanTrack2.Cvv2, so PanTrack2 must
                // already exist whenever this is read or written.
                return PanTrack2.Cvv2.Trim();
            }
            set
            {
                PanTrack2.Cvv2 = value.Trim();
            }
        }

        public String Id
        {
            get
            {
                return _id.Trim();
            }
            set
            {
                _id = value.Trim();
            }
        }

        public String SpecialProjectInfo1
        {
            get
            {
                return _specialProjectInfo1.Trim();
            }
            set
            {
                _specialProjectInfo1 = value.Trim();
            }
        }

        public String SpecialProjectCode
        {
            get
            {
                return _specialProjectCode.Trim();
            }
            set
            {
                _specialProjectCode = value.Trim();
            }
        }

        public String Eci
        {
            get
            {
                return _eci.Trim();
            }
            set
            {
                _eci = value.Trim();
            }
        }

        public String CavvUcaf
        {
            get
            {
                return _cavvUcaf.Trim();
            }
            set
            {
                _cavvUcaf = value.Trim();
            }
        }

        public String Xid
        {
            get
            {
                return _xid.Trim();
            }
            set
            {
                _xid = value.Trim();
            }
        }

        public String XField
        {
            get
            {
                return _xfield.Trim();
            }
            set
            {
                _xfield = value.Trim();
            }
        }

        public String Otp
        {
            get
            {
                return _otp.Trim();
            }
            set
            {
                _otp = value.Trim();
            }
        }


        public String CapDpa
        {
            get
            {
                return _capDpa.Trim();
            }
            set
            {
                _capDpa = value.Trim();
            }
        }

        public String CashbackAmount
        {
            get
            {
                return _cashbackAmount.Trim();
            }
            set
            {
                // Strips leading zeros the same way Amount does: "0050" becomes "50" and "0"
                // becomes "".
                _cashbackAmount = value.Trim().TrimStart(new [] { '0' });
            }
        }


        public String Tip
        {
            get
            {
                return _tip.Trim();
            }
            set
            {
                _tip = value.Trim();
            }
        }

        public String Commission
        {
            get
            {
                return _commission.Trim();
            }
            set
            {
                _commission = value.Trim();
            }
        }

        public String CreditTerms
        {
            get
            {
                return _creditTerms.Trim();
            }
            set
            {
                _creditTerms = value.Trim();
            }
        }

        public String FirstPayment
        {
            get
            {
                return _firstPayment.Trim();
            }
            set
            {
                _firstPayment = value.Trim();
            }
        }

        public String NotFirstPayment
        {
            get
            {
                return _notFirstPayment.Trim();
            }
            set
            {
                _notFirstPayment = value.Trim();
            }
        }

        public String NoPayments
        {
            get
            {
                return _noPayments.Trim();
            }
            set
            {
                _noPayments = value.Trim();
            }
        }

        public String IndexPayment
        {
            get
            {
                return _indexPayment.Trim();
            }
            set
            {
                _indexPayment = value.Trim();
            }
        }

        public String StndOrdrNo
        {
            get
            {
                return _stndOrdrNo.Trim();
            }
            set
            {
                _stndOrdrNo = value.Trim();
            }
        }

        public String StndOrdrTotalNo
        {
            get
            {
                return _stndOrdrTotalNo.Trim();
            }
            set
            {
                _stndOrdrTotalNo = value.Trim();
            }
        }

        public String StndOrdrTotalSum
        {
            get
            {
                return _stndOrdrTotalSum.Trim();
            }
            set
            {
                _stndOrdrTotalSum = value.Trim();
            }
        }

        public String StndOrdrUniqueRef
        {
            get
            {
                return _stndOrdrUniqueRef.Trim();
            }
            set
            {
                _stndOrdrUniqueRef = value.Trim();
            }
        }

        public String StndOrdrFreq
        {
            get
            {
                return _stndOrdrFreq.Trim();
            }
            set
            {
                _stndOrdrFreq = value.Trim();
            }
        }

        public String DeferMonths
        {
            get
            {
                return _deferMonths.Trim();
            }
            set
            {
                _deferMonths = value.Trim();
            }
        }

        public String IpayAmount
        {
            get
            {
                return _ipayAmount.Trim();
            }
            set
            {
                _ipayAmount = value.Trim();
            }
        }

        public String IpayNumber
        {
            get
            {
                return _ipayNumber.Trim();
            }
            set
            {
                _ipayNumber = value.Trim();
            }
        }

        public String OfferCode
        {
            get
            {
                return _offerCode.Trim();
            }
            set
            {
                _offerCode = value.Trim();
            }
        }



        public String DueDate
        {
            get
            {
                return _dueDate.Trim();
            }
            set
            {
                _dueDate = value.Trim();
            }
        }

        public string IpayCode
        {
            get
            {
                return _ipayCode.Trim();
            }
            set
            {
                // Unlike its neighbours, the value is stored untrimmed, so only the exact text
                // "-1" is turned into empty. The getter trims on the way out, and a null value
                // fails at the Equals call below.
                _ipayCode = value;
                if (_ipayCode.Equals("-1"))
                    _ipayCode = String.Empty;
            }
        }

        public String IpayPercent
        {
            get
            {
                return _ipayPercent.Trim();
            }
            set
            {
                _ipayPercent = value.Trim();
            }
        }

        public String ProductCode
        {
            get
            {
                return _productCode.Trim();
            }
            set
            {
                _productCode = value.Trim();
            }
        }

        public String SelfServiceTrans 
        { 
            get
            {
                // Null reads "-1", true reads "1" and false reads "0".
                if (_selfServiceTrans != null)
                    return _selfServiceTrans.Value ? "1" : "0";
                return "-1";
            } 
            set
            {
                // Only "1" stores true and every other text stores false. After the first
                // assignment the getter never returns "-1" again.
                _selfServiceTrans = value.Trim().Equals("1");
            }
       }

        //Cancel
        public String OriginalUid
        {
            get
            {
                return _originalUid.Trim();
            } 
            set
            {
                _originalUid = value.Trim();
            }
        }


        public String OriginalTranDate
        {
            get
            {
                return _originalTranDate.Trim();
            }
            set
            {
                _originalTranDate = value.Trim();
            }
        }

        public String OriginalTranTime
        {
            get
            {
                return _originalTranTime.Trim();
            }
            set
            {
                _originalTranTime = value.Trim();
            }
        }


        public String OriginalAmount
        {
            get
            {
                return _originalAmount.Trim();
            }
            set
            {
                _originalAmount = value.Trim();
            }
        }

        public String OriginalAuthorizedAmount
        {
            get
            {
                return _originalAuthorizedAmount.Trim();
            }
            set
            {
                _originalAuthorizedAmount = value.Trim();
            }
        }


        public String OriginalAuthNum
        {
            get
            {
                return _originalAuthNum.Trim();
            }
            set
            {
                _originalAuthNum = value.Trim();
            }
        }

        public String OriginalAuthorizationCodeSolek
        {
            get
            {
                return _originalAuthorizationCodeSolek.Trim();
            }
            set
            {
                _originalAuthorizationCodeSolek =value.Trim();
            }
        }

        public String OriginalAuthorizationCodeManpik
        {
            get
            {
                return _originalAuthorizationCodeManpik.Trim();
            }
            set
            {
                _originalAuthorizationCodeManpik = value.Trim();
            }
        }

        public String OriginalLinkIncrAuth
        {
            get
            {
                return _originalLinkIncrAuth.Trim();
            }
            set
            {
                _originalLinkIncrAuth = value.Trim();
            }
        }

        public String OriginalAuthSolekNum
        {
            get
            {
                return _originalAuthSolekNum.Trim();
            }
            set
            {
                _originalAuthSolekNum = value.Trim();
            }
        }

        public String AddendumSettl
        {
            get
            {
                try
                {
                    // Returns "" when the field is null and the trimmed text otherwise.
                    return _addendumSettl != null ? _addendumSettl.Trim() : "";
                }
                catch (Exception e)
                {
                    // If an exception still occurs, its message is logged through GlobalObject.Log
                    // when a logger exists, and the getter falls back to "".
                    if (GlobalObject.Log != null)
                        GlobalObject.Log.Error(e.Message, "AddendumSettl", true);
                    return "";
                }
            }
            set
            {
                // Null becomes "", which is why this property, unlike Addendum1 through
                // Addendum5Settl, accepts null.
                _addendumSettl = value == null ? "" : value.Trim();
            }
        }

        public String Addendum1
        {
            get
            {
                return _addendum1.Trim();
            }
            set
            {
                _addendum1 = value.Trim();
            }
        }

        public String Addendum2
        {
            get
            {
                return _addendum2.Trim();
            }
            set
            {
                _addendum2 = value.Trim();
            }
        }

        public String Addendum1Settl
        {
            get
            {
                return _addendum1Settl.Trim();
            }
            set
            {
                _addendum1Settl = value.Trim();
            }
        }

        public String Addendum2Settl
        {
            get
            {
                return _addendum2Settl.Trim();
            }
            set
            {
                _addendum2Settl = value.Trim();
            }
        }

        public String Addendum3Settl
        {
            get
            {
                return _addendum3Settl.Trim();
            }
            set
            {
                _addendum3Settl = value.Trim();
            }
        }

        public String Addendum4Settl
        {
            get
            {
                return _addendum4Settl.Trim();
            }
            set
            {
                _addendum4Settl = value.Trim();
            }
        }

        public String Addendum5Settl
        {
            get
            {
                return _addendum5Settl.Trim();
            }
            set
            {
                _addendum5Settl = value.Trim();
            }
        }

        public String SapakMutavNo
        {
            get
            {
                return _sapakMutavNo.Trim();
            }
            set
            {
                _sapakMutavNo = value.Trim();
            }
        }

        public String SubCommand
        {
            get
            {
                // Uses plain ToString without padding, so a value of 5 reads "5", whereas Command
                // would read "005".
                return ((int)_subCommand).ToString();
            }
            set
            {
                int intResult;
                var result = Enums.SubCommand.None;

                // Parses the same way as Command: text that is not an integer gives None, and any
                // integer is stored even if it is not a named member.
                if (Int32.TryParse(value, out intResult))
                {
                    try
                    {
                        result = (Enums.SubCommand)intResult;
                    }
                    catch
                    {
                    }
                }

                _subCommand = result;
            }
        }

        public String Address
        {
            get
            {
                return _address.Trim();
            }
            set
            {
                _address = value.Trim();
            }
        }

        public String City
        {
            get
            {
                return _city.Trim();
            }
            set
            {
                _city = value.Trim();
            }
        }

        public String Zip
        {
            get
            {
                return _zip.Trim();
            }
            set
            {
                _zip = value.Trim();
            }
        }



        public String GasolineType
        {
            get
            {
                return _gasolineType.Trim();
            }
            set
            {
                _gasolineType = value.Trim();
            }
        }

        public String GasolineLiter
        {
            get
            {
                return _gasolineLiter.Trim();
            }
            set
            {
                _gasolineLiter = value.Trim();
            }
        }

        public String OilLiter
        {
            get
            {
                return _oilLiter.Trim();
            }
            set
            {
                _oilLiter = value.Trim();
            }
        }

        public String OilAmount
        {
            get
            {
                return _oilAmount.Trim();
            }
            set
            {
                _oilAmount = value.Trim();
            }
        }

        public String Speedometer
        {
            get
            {
                return _speedometer.Trim();
            }
            set
            {
                _speedometer = value.Trim();
            }
        }

        public String CarNumber
        {
            get
            {
                return _carNumber.Trim();
            }
            set
            {
                _carNumber = value.Trim();
            }
        }

        public String ServiceAmount
        {
            get
            {
                return _serviceAmount.Trim();
            }
            set
            {
                _serviceAmount = value.Trim();
            }
        }

        public String ClubNumber
        {
            get
            {
                return _clubNumber.Trim();
            }
            set
            {
                _clubNumber = value.Trim();
            }
        }

        public String AshReasonCredit
        {
            get
            {
                return _ashReasonCredit.Trim();
            }
            set
            {
                _ashReasonCredit = value.Trim();
            }
        }

        public String GiftCode
        {
            get
            {
                return _giftCode.Trim();
            }
            set
            {
                _giftCode = value.Trim();
            }
        }

        public String Cellular
        {
            get
            {
                return _cellular.Trim();
            }
            set
            {
                _cellular = value.Trim();
            }
        }

        /// <summary>
        /// Shared card data used by Cvv2, ExpirationDate and Pan. The constructor creates it, and
        /// those properties assume it is not null.
        /// </summary>
        internal Track2 PanTrack2 { get; set; }

        #endregion

        public String CurrentRecord
        {
            get
            {
                return _currentRecord.Trim();
            }
            set
            {
                _currentRecord = value.Trim();
            }
        }

        public String RecordsPerRequest
        {
            get
            {
                return _recordsPerRequest.Trim();
            }
            set
            {
                _recordsPerRequest = value.Trim();
            }
        }

        public String RequestId
        {
            get
            {
                return _requestId.Trim();
            }
            set
            {
                _requestId = value.Trim();
            }
        }

        public String FileNo
        {
            get
            {
                return _fileNo.Trim();
            }
            set
            {
                _fileNo = value.Trim();
            }
        }

        public String CheckShva
        {
            get
            {
                // Never set reads "-1", true reads "1" and false reads "0".
                if (_checkShva != null)
                    return _checkShva.Value ? "1" : "0";
                return "-1";
            }
            set
            {
                // Only "1" stores true, and "0" and everything else store false. "-1" can be read
                // back but cannot be written to mean "not set".
                _checkShva = value.Trim() == "1";
            }
        }

        public String FileName
        {
            get
            {
                // Returned and stored exactly as given, with no trimming, and it accepts null.
                return _fileName;
            }
            set
            {
                _fileName = value;
            }
        }

        public int BlockNumber
        {
            get
            {
                return _blockNumber;
            }
            set
            {
                _blockNumber = value;
            }
        }

        public int BlockSize
        {
            get
            {
                return _blockSize;
            }
            set
            {
                _blockSize = value;
            }
        }

        public String CheckSwitch
        {
            get
            {
                // Uses the same three-state mapping as CheckShva, as do the four checks that
                // follow.
                return (_checkSwitch != null) ? (_checkSwitch.Value ? "1" : "0") : "-1";
            }

            set
            {
                // Only a trimmed "1" turns the check on, and a null value fails at Trim.
                _checkSwitch = value.Trim() == "1";
            }
        }

        public String CheckEvtetecHost
        {
            get
            {  
                return (_checkEvtetecHost != null) ? (_checkEvtetecHost.Value ? "1" : "0") : "-1";
            }

            set
            {
                _checkEvtetecHost = value.Trim() == "1";
            }
        }

        public String CheckTMS
        {
            get
            {
                return (_checkTms != null) ? (_checkTms.Value ? "1" : "0") : "-1";
            }

            set
            {
                _checkTms = value.Trim() == "1";
            }
        }

        public String CheckCertServer
        {
            get
            {
                return (_checkCertServer != null) ? (_checkCertServer.Value ? "1" : "0") : "-1";
            }

            set
            {
                _checkCertServer = value.Trim() == "1";
            }
        }

        public String CheckReportServer
        {
            get
            {
                return (_checkReportServer != null) ? (_checkReportServer.Value ? "1" : "0") : "-1";
            }

            set
            {
                _checkReportServer = value.Trim() == "1";
            }
        }

        public String ExtraXml
        {
            get
            {
                return _extraXml.Trim();
            }
            set
            {
                _extraXml = value.Trim();
            }
        }

        public String Zdata
        {
            get
            {
                return _zdata.Trim();
            }
            set
            {
                _zdata = value.Trim();
            }
        }
       

        /// <summary>
        /// An auto property, empty after construction and stored untrimmed.
        /// </summary>
        public string Date { get; set; }

        /// <summary>
        /// DisplayName from System.ComponentModel attaches the text "Session-Number" as metadata
        /// for code that reads attributes. The value itself is stored unchanged.
        /// </summary>
        [DisplayName("Session-Number")]
        public string SessionNumber { get; set; }

        /// <summary>
        /// This text property shares its name with the Track2 type behind PanTrack2, but they are
        /// separate: setting it does not touch PanTrack2.
        /// </summary>
        public string Track2 { get; set; }


        public String Pan
        {
            get
            {
                // Formats the command the same way the Command getter does, so "001" means the
                // enum's integer value 1.
                var res = ((int) _command).ToString("D3");

                // A card number is released only for command 001 and only when the stored PAN has
                // at least 4 characters. Any other case returns "": for example, command 2 with
                // any PAN, or command 1 with a 3-character PAN.
                if (res != "001" || _pan.Length < 4)
                    res = string.Empty;
                else
                {
                    // When PanTrack2 holds no card number, the stored _pan is returned.
                    if (PanTrack2.CardNumber == "")
                        res = _pan;
                    else
                    {
                        // Otherwise PanTrack2's card number is returned and then cleared, so
                        // reading Pan has a side effect. With command 1, a stored PAN P and
                        // PanTrack2 holding C, the first read returns C and every later read
                        // returns P.
                        res = PanTrack2.CardNumber;
                        PanTrack2.CardNumber = string.Empty;
                    }
                }
                return res;
            }
            set
            {
                // Null is stored as "", which keeps the Length check in the getter from failing.
                _pan = value ?? "";
            }
        }

        public String CardHash
        {
            get
            {
                return _cardHash;
            }
            set
            {
                // Trims on set, but the getter returns the field as stored.
                _cardHash = value.Trim();
            }
        }

        public String Surcharge
        {
            get
            {
                // From here on many getters return the field as stored. Their setters trim, and
                // the constructor starts most of them empty.
                return _surcharge;
            }
            set
            {
                _surcharge = value.Trim();
            }
        }

        public String Line1
        {
            get
            {
                // The four Line values and the four Align values below are trimmed on set and
                // stored as text, with no check on their content.
                return _line1;
            }
            set
            {
                _line1 = value.Trim();
            }
        }

        public String Line2
        {
            get
            {
                return _line2;
            }
            set
            {
                _line2 = value.Trim();
            }
        }

        public String Line3
        {
            get
            {
                return _line3;
            }
            set
            {
                _line3 = value.Trim();
            }
        }

        public String Line4
        {
            get
            {
                return _line4;
            }
            set
            {
                _line4 = value.Trim();
            }
        }

        public String Align1
        {
            get
            {
                return _align1;
            }
            set
            {
                _align1 = value.Trim();
            }
        }

        public String Align2
        {
            get
            {
                return _align2;
            }
            set
            {
                _align2 = value.Trim();
            }
        }

        public String Align3
        {
            get
            {
                return _align3;
            }
            set
            {
                _align3 = value.Trim();
            }
        }

        public String Align4
        {
            get
            {
                return _align4;
            }
            set
            {
                _align4 = value.Trim();
            }
        }

        public String ServiceId
        {
            get
            {
                return _serviceId;
            }
            set
            {
                _serviceId = value.Trim();
            }
        }

        public String Language
        {
            get
            {
                return _language;
            }
            set
            {
                _language = value.Trim();
            }
        }

        public String Action
        {
            get
            {
                return _action;
            }
            set
            {
                _action = value.Trim();
            }
        }

        public String FirstTouchTimeout
        {
            get
            {
                // The three timeouts are kept as text exactly as given, with no trimming and no
                // numeric check.
                return _firstTouchTimeout;
            }
            set
            {
                _firstTouchTimeout = value;
            }
        }

        public String TotalTimeout
        {
            get
            {
                return _totalTimeout;
            }
            set
            {
                _totalTimeout = value;
            }
        }

        public String RaiseTimeout
        {
            get
            {
                return _raiseTimeout;
            }
            set
            {
                _raiseTimeout = value;
            }
        }

        public String DisplayLine01
        {
            get
            {
                return _displayLine01;
            }
            set
            {
                _displayLine01 = value.Trim();
            }
        }

        public String DisplayLine02
        {
            get
            {
                return _displayLine02;
            }
            set
            {
                _displayLine02 = value.Trim();
            }
        }

        public String FullJpegFileName
        {
            get
            {
                // The file names and button texts below are stored as given, without trimming, so
                // they accept null.
                return _fullJpegFileName;
            }
            set
            {
                _fullJpegFileName = value;
            }
        }

        public String FullSigFileName
        {
            get
            {
                return _fullSigFileName;
            }
            set
            {
                _fullSigFileName = value;
            }
        }

        public String ClearButton
        {
            get
            {
                return _clearButton;
            }
            set
            {
                _clearButton = value;
            }
        }

        public String CancelButton
        {
            get
            {
                return _cancelButton;
            }
            set
            {
                _cancelButton = value;
            }
        }

        public String ApproveButton
        {
            get
            {
                return _approveButton;
            }
            set
            {
                _approveButton = value;
            }
        }

        private static bool? SetPinpadConfiguration(string value)
        {
            // The reverse of GetPinpadConfiguration: null or empty gives null ("not given"), "1"
            // gives true, and any other text gives false. So "0", "2" and "no" all turn the option
            // off.
            return !String.IsNullOrEmpty(value) ? value == "1" : (bool?)null;
        }

        public string EnableIdleSwipe
        {
            get
            {
                // Reads "" when the option was never given, so output can tell "not given" apart
                // from an explicit "0".
                return GetPinpadConfiguration(_enableIdleSwipe);
            }
            set
            {
                // Checks for null before Trim, so assigning null clears the option back to "not
                // given". A whitespace-only value trims to "" and clears it as well.
                _enableIdleSwipe = value != null ? SetPinpadConfiguration(value.Trim()) : null;
            }
        }

        public string EnableSmartSwipe
        {
            get
            {
                return GetPinpadConfiguration(_enableSmartSwipe);
            }
            set
            {
                _enableSmartSwipe = value != null ? SetPinpadConfiguration(value.Trim()) : null;
            }
        }

        public string IdleSwipeAddress
        {
            get
            {
                return _idleSwipeAddress;
            }
            set
            {
                // Plain text that sits beside the swipe flags. It is trimmed on set and starts
                // empty.
                _idleSwipeAddress = value.Trim();
            }
        }

        public string BlockDoubleTrans
        {
            get
            {
                return GetPinpadConfiguration(_blockDoubleTrans);
            }
            set
            {
                _blockDoubleTrans = value != null ? SetPinpadConfiguration(value.Trim()) : null;
            }
        }

        public string AccessControl
        {
            get
            {
                return GetPinpadConfiguration(_accessControl);
            }
            set
            {
                _accessControl = value != null ? SetPinpadConfiguration(value.Trim()) : null;
            }
        }

        public string EnableFullPAN
        {
            get
            {
                return GetPinpadConfiguration(_enableFullPan);
            }
            set
            {
                _enableFullPan = value != null ? SetPinpadConfiguration(value.Trim()) : null;
            }
        }

        public string CardInside
        {
            get
            {
                return GetPinpadConfiguration(_cardInside);
            }
            set
            {
                _cardInside = value != null ? SetPinpadConfiguration(value.Trim()) : null;
            }
        }

        public string EnableTranSteps
        {
            get
            {
                return GetPinpadConfiguration(_enableTranSteps);
            }
            set
            {
                _enableTranSteps = value != null ? SetPinpadConfiguration(value.Trim()) : null;
            }
        }

        public string TranStepsAddress
        {
            get
            {
                return _tranStepsAddress;
            }
            set
            {
                _tranStepsAddress = value.Trim();
            }
        }

        public string MustTranSteps
        {
            get
            {
                return GetPinpadConfiguration(_mustTranSteps);
            }
            set
            {
                _mustTranSteps = value != null ? SetPinpadConfiguration(value.Trim()) : null;
            }
        }

        public string BlockAutoSwitchBatchDelete
        {
            get
            {
                return GetPinpadConfiguration(_blockAutoSwitchBatchDelete);
            }
            set
            {
                _blockAutoSwitchBatchDelete = value != null ? SetPinpadConfiguration(value.Trim()) : null;
            }
        }

        public string PinpadLock
        {
            get
            {
                return GetPinpadConfiguration(_pinpadLock);
            }
            set
            {
                _pinpadLock = value != null ? SetPinpadConfiguration(value.Trim()) : null;
            }
        }

        public string SkipDoubleTranCheck
        {
            get
            {
                // Reads "1" or "-1", like SwitchSend. Only a trimmed "1" written turns it on.
                return _skipDoubleTranCheck ? "1" : "-1";
            }
            set
            {
                _skipDoubleTranCheck = value.Trim() == "1";
            }
        }
        public string ShvaTime
        {
            get
            {
                // Covers both the null left by the constructor and an empty value, so a new
                // request reads "" here instead of failing. The setter still calls Trim and needs
                // a non-null value.
                return String.IsNullOrEmpty(_shvaTime) ? "" : _shvaTime.Trim();
            }
            set
            {
                _shvaTime = value.Trim();
            }
        }

        public string ShvaTimerType
        {
            get
            {
                // Invariant culture keeps the number's text the same whatever the current locale
                // is.
                return ((int)_shvaTimerType).ToString(CultureInfo.InvariantCulture);
            }
            set
            {
                int intResult;
                var result = Enums.ShvaTimerType.None;

                // Parses the same way as Command: text that is not an integer gives None, and any
                // integer is stored.
                if (Int32.TryParse(value, out intResult))
                {
                    try
                    {
                        result = (Enums.ShvaTimerType)intResult;
                    }
                    catch
                    {
                    }
                }

                _shvaTimerType = result;
            }
        }

        public string ParameterJ
        {
            get
            {
                return _parameterJ.Trim();
            }
            set
            {
                _parameterJ = value.Trim();
            }
        }

        public string ContinueJ2
        {
            get
            {
                return _continueJ2.Trim();
            }
            set
            {
                _continueJ2 = value.Trim();
            }
        }

        public string GetToken
        {
            get
            {
                // Reads "1" or "0", and only a trimmed "1" written turns it on.
                return _getToken ? "1" : "0";
            }
            set
            {
                _getToken = value.Trim() == "1";
            }
        }
        #endregion    

        #region Methods
        public Request()
        {
            // Starts from a neutral state: enums at None, most text fields empty and the pinpad
            // flags null. Getters that call Trim therefore work on a request nobody has filled in.
            _command = Enums.Command.None;
            _subCommand = Enums.SubCommand.None;
            _terminalId = String.Empty;
            // The one non-empty text default; TermNo reads "001" until it is assigned.
            _termNo = "001";
            TimeoutInSeconds = String.Empty;
            _sapakMutavNo = String.Empty;
            _mti = String.Empty;
            _eci = String.Empty;
            _cavvUcaf = String.Empty;
            _xid = String.Empty;
            _xfield = String.Empty;

            _capDpa = String.Empty;
            _cashbackAmount = String.Empty;
            _tip = String.Empty;


            _ipayCode = String.Empty;
            _ipayAmount = String.Empty;
            _ipayNumber = String.Empty;
            _ipayPercent = String.Empty;

            _offerCode = String.Empty;
            _giftCode = String.Empty;
            _productCode = String.Empty;
            _conversionAmount = String.Empty;
            _conversionRate = String.Empty;
            _conversionCurrency = String.Empty;

            _gasolineType = String.Empty;
            _gasolineLiter = String.Empty;
            _oilLiter = String.Empty;
            _oilAmount = String.Empty;
            _speedometer = String.Empty;
            _carNumber = String.Empty;
            _serviceAmount = String.Empty;
            _zip = String.Empty;
            _address = String.Empty;
            _city = String.Empty;
            _stndOrdrNo = String.Empty;
            _stndOrdrTotalNo = String.Empty;
            _stndOrdrTotalSum = String.Empty;
            _stndOrdrUniqueRef = String.Empty;
            _commission = String.Empty;
            _stndOrdrFreq = String.Empty;

            _cellular = String.Empty;
            _cardSeqNumber = String.Empty;

            _otp = String.Empty;

            _firstPayment = String.Empty;
            _notFirstPayment = String.Empty;
            _noPayments = String.Empty;
            _indexPayment = String.Empty;

            _originalUid = String.Empty;
            _originalTranDate = String.Empty;
            _originalTranTime = String.Empty;
            _originalAmount = String.Empty;
            _originalAuthorizedAmount = String.Empty;
            _originalAuthNum = String.Empty;
            _originalAuthSolekNum = String.Empty;
            _originalAuthorizationCodeManpik = String.Empty;
            _originalAuthorizationCodeSolek = String.Empty;
            _originalLinkIncrAuth = String.Empty;

            // PanTrack2 must exist before the Cvv2 assignment further down, because that property
            // writes straight into it.
            PanTrack2 = new Track2();
            _panEntryMode = String.Empty;
            _pan = String.Empty;
            _creditTerms = String.Empty;
            _tranType = String.Empty;

            _ashReasonCredit = String.Empty;

            _authorizationCodeSolek = String.Empty;
            _authorizationCodeManpik = String.Empty;

            _addendum1 = String.Empty;
            _addendum2 = String.Empty;
            _addendumSettl = String.Empty;
            _addendum1Settl = String.Empty;
            _addendum2Settl = String.Empty;
            _addendum3Settl = String.Empty;
            _addendum4Settl = String.Empty;
            _addendum5Settl = String.Empty;
            _expirationDate = String.Empty;
            _amount = String.Empty;
            _authorizationNo = String.Empty;
            _currency = String.Empty;
            _clubNumber = String.Empty;
            _parameterJ = String.Empty;

            // Goes through the property, so the empty value lands in PanTrack2.Cvv2 rather than in
            // a field of this class.
            Cvv2 = String.Empty;
            _id = String.Empty;
            _deferMonths = String.Empty;
            _dueDate = String.Empty;
            _rrn = String.Empty;
            _specialProjectCode = String.Empty;
            _specialProjectInfo1 = String.Empty;

            _currentRecord = String.Empty;

            _recordsPerRequest = String.Empty;
            _requestId = String.Empty;

            _fileNo = String.Empty;

            // Overwritten with null further down. The ShvaTime getter reads both empty and null as
            // "".
            _shvaTime = String.Empty;

            _extraXml = String.Empty;
            _zdata = String.Empty;
            Date = String.Empty;

            SessionNumber = String.Empty;

            Track2 = String.Empty;

            _continueJ2 = String.Empty;

            // Null marks each pinpad option as not given, which GetPinpadConfiguration reports as
            // "".
            _enableIdleSwipe = null;
            _enableSmartSwipe = null;
            _blockDoubleTrans = null;
            _accessControl = null;
            _enableFullPan = null;
            _cardInside = null;
            _enableTranSteps = null;
            _mustTranSteps = null;
            _blockAutoSwitchBatchDelete = null;
            _pinpadLock = null;
            // With this false, SkipDoubleTranCheck reads "-1" until a "1" is assigned.
            _skipDoubleTranCheck = false;
            _shvaTime = null;
            // None is also what the ShvaTimerType setter falls back to for text that is not a
            // number.
            _shvaTimerType = Enums.ShvaTimerType.None;
            _idleSwipeAddress = String.Empty;
            _tranStepsAddress = String.Empty;
            // The display, timeout, file-name and button fields start empty here. _language,
            // _fileName and _cardHash are not set, so they stay null.
            _surcharge = String.Empty;
            _line1 = String.Empty;
            _line2 = String.Empty;
            _line3 = String.Empty;
            _line4 = String.Empty;
            _align1 = String.Empty;
            _align2 = String.Empty;
            _align3 = String.Empty;
            _align4 = String.Empty;
            _serviceId = String.Empty;
            _action = String.Empty;
            _firstTouchTimeout = String.Empty;
            _totalTimeout = String.Empty;
            _raiseTimeout = String.Empty;
            _displayLine01 = String.Empty;
            _displayLine02 = String.Empty;
            _fullJpegFileName = String.Empty;
            _fullSigFileName = String.Empty;
            _clearButton = String.Empty;
            _cancelButton = String.Empty;
            _approveButton = String.Empty;
        }


        /// <summary>
        /// Serializes the request into XML
        /// </summary>
        public string GetXml()
        {
            // Being a public method, it is part of the AutoDual class interface alongside the
            // properties, so COM clients can ask for the XML directly.
            return this.ToXml();
        }

        #endregion
    }

}
