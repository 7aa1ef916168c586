/*
 * Holds one flat record of string values together with an optional array of credit-term options,
 * and can hand the whole record to ToXml through GetXml. Every string property is a plain get/set
 * over its own backing field, with no parsing, validation or links between properties. The
 * constructor and ClearEMV_Output run the same reset, so a new object and a cleared one start
 * identical. After that reset, every string is empty except Status and AshStatus, which hold
 * "777", and the credit-terms array is null. The XmlElement and XmlAttribute markings set the
 * shape XmlSerializer gives the record, and the class is exposed to COM through a generated dual
 * interface.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.ComponentModel;
using System.Diagnostics;

namespace AlvaVo
{
    /// <summary>
    /// AutoDual makes COM generate a class interface from the public members of this class. Every
    /// property, ClearEMV_Output and GetXml are therefore callable both early-bound and late-bound.
    /// Adding, removing, renaming or reordering public members changes that generated interface,
    /// which early-bound COM clients compiled against the old layout depend on. With no XmlRoot
    /// attribute, XmlSerializer names the root element after the type, EMV_Output.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class EMV_Output
    {
        /// <summary>
        /// Backing fields for the string properties, one per property. They would default to null,
        /// but the constructor replaces each of them with a value before any caller can read it. A
        /// field added here stays null on new instances unless a matching line is also added to
        /// ClearEMV_Output.
        /// </summary>
        private string _commandField;
        private string _requestIdField;
        private string _terminalIdField;
        private string _evtetecInternalErrorField;
        private string _statusField;
        private string _ashStatusField;
        private string _ashStatusDesField;
        private string _panEntryModeField;
        private string _cardNameField;
        private string _expirationDateField;
        private string _manpikField;
        private string _brandField;
        private string _solekField;
        private string _cardTypeField;
        private string _spTypeField;
        private string _amountField;
        private string _tranTypeField;
        private string _creditTermsField;
        private string _currencyField;
        private string _currencyNameField;
        private string _fileNoField;
        private string _termNoField;
        private string _termSeqField;
        private string _terminalNameField;
        private string _retailerField;
        private string _comRetailerNumField;
        private string _hostVersionField;
        private string _dateTimeField;
        private string _responseIdField;
        private string _responseCvv2Field;
        private string _responseAvsField;
        private string _authManpikNoField;
        private string _authCodeManpikField;
        private string _authSolekNoField;
        private string _authCodeSolekField;
        private string _firstPaymentField;
        private string _notFirstPaymentField;
        private string _noPaymentField;
        private string _uidField;
        private string _rrnField;
        private string _tipField;
        private string _ipayAmountField;
        private string _ipayNumberField;
        private string _ipayPercentField;
        private string _cashbackAmountField;
        private string _addendum1SettlField;
        private string _addendum1Field;
        private string _parameterJField;
        private string _appVersionField;
        private string _addDspBalanceField;
        private string _dspBalanceField;
        private string _addDspF111Field;
        private string _tvrField;
        private string _addendum2SettlField;
        private string _addendum3SettlField;
        private string _addendum4SettlField;
        private string _addendum5SettlField;
        private string _f39ResponseField;
        private string _indxPaymentField;
        private string _phaseRequest2Field;
        private string _authorizedAmountField;
        private string _addendum2Field;
        private string _zDataField;
        private string _atcField;
        private string _cardSeqNumberField;
        private string _track2Field;
        private string _tranRecordField;
        private string _tsiField;
        private string _arcField;
        private string _verifiedByPinField;
        private string _aidField;
        private string _cavvUcafResultField;
        private string _telNoComField;
        private string _deferredField;
        private string _dueDateField;
        private string _xfieldField;
        private string _receiptMerchantField;
        private string _receiptCustomerField;
        private string _depositReportField;
        private string _blockNumberField;
        private string _blockSizeField;
        private string _moreBlocksField;
        private string _blockDataField;
        private string _base64Field;
        private string _resultCodeField;
        private string _mtiField;
        private string _skipDoubleTranCheckField;
        private string _pinpadStepField;
        private string _swVersionField;
        private string _businessNumberField;
        private string _tranDateTimeField;
        private string _panField;
        private string _addendumSettlField;
        private string _cardInsideField;
        private string _cardHashField;
        private string _extraInfoField;
        private string _switchEnabledField;
        private string _switchNameField;
        private string _switchStatusField;
        private string _switchIdField;
        private string _cardEntryTimeoutField;
        private string _pinEntryTimeoutField;
        private string _slipLangField;
        private string _possibleCreditTermsStringField;
        /// <summary>
        /// Backing store for the repeated PossibleCreditTerms elements. ClearEMV_Output sets it
        /// back to null rather than to an empty array. Code reading it must therefore handle null
        /// before indexing or looping.
        /// </summary>
        private EmvOutputPossibleCreditTerms[] _possibleCreditTermsField;

        /// <summary>
        /// Like every string property in this class, this one stores whatever it is given,
        /// including null, without trimming or checking. Under XmlSerializer defaults, its exact
        /// name is the element name in the XML. It is also the member name COM clients see, so
        /// renaming it changes both.
        /// </summary>
        public string Command
        {
            get => this._commandField;
            set => this._commandField = value;
        }

        public string RequestId
        {
            get => this._requestIdField;
            set => this._requestIdField = value;
        }

        public string TerminalId
        {
            get => this._terminalIdField;
            set => this._terminalIdField = value;
        }

        public string EvtetecInternalError
        {
            get => this._evtetecInternalErrorField;
            set => this._evtetecInternalErrorField = value;
        }

        /// <summary>
        /// ClearEMV_Output resets this to "777", not to empty. A test such as
        /// string.IsNullOrEmpty(Status) is therefore false on a freshly built or freshly cleared
        /// instance. Code that must tell an untouched record from a filled one has to compare
        /// against that literal.
        /// </summary>
        public string Status
        {
            get => this._statusField;
            set => this._statusField = value;
        }

        /// <summary>
        /// Shares the "777" reset value with Status. Its companion AshStatusDes, by contrast, is
        /// reset to empty, so after a clear the two disagree in emptiness.
        /// </summary>
        public string AshStatus
        {
            get => this._ashStatusField;
            set => this._ashStatusField = value;
        }

        public string AshStatusDes
        {
            get => this._ashStatusDesField;
            set => this._ashStatusDesField = value;
        }

        public string PanEntryMode
        {
            get => this._panEntryModeField;
            set => this._panEntryModeField = value;
        }

        public string CardName
        {
            get => this._cardNameField;
            set => this._cardNameField = value;
        }

        public string ExpirationDate
        {
            get => this._expirationDateField;
            set => this._expirationDateField = value;
        }

        public string Manpik
        {
            get => this._manpikField;
            set => this._manpikField = value;
        }

        public string Brand
        {
            get => this._brandField;
            set => this._brandField = value;
        }

        public string Solek
        {
            get => this._solekField;
            set => this._solekField = value;
        }

        public string CardType
        {
            get => this._cardTypeField;
            set => this._cardTypeField = value;
        }

        /// <summary>
        /// The lower-case first letter is part of the serialized name. XmlSerializer writes and
        /// expects an element named spType exactly, because XML names are case-sensitive. Changing
        /// the casing here changes the element it reads and writes.
        /// </summary>
        public string spType
        {
            get => this._spTypeField;
            set => this._spTypeField = value;
        }

        public string Amount
        {
            get => this._amountField;
            set => this._amountField = value;
        }

        public string TranType
        {
            get => this._tranTypeField;
            set => this._tranTypeField = value;
        }

        public string CreditTerms
        {
            get => this._creditTermsField;
            set => this._creditTermsField = value;
        }

        public string Currency
        {
            get => this._currencyField;
            set => this._currencyField = value;
        }

        public string CurrencyName
        {
            get => this._currencyNameField;
            set => this._currencyNameField = value;
        }

        public string FileNo
        {
            get => this._fileNoField;
            set => this._fileNoField = value;
        }

        public string TermNo
        {
            get => this._termNoField;
            set => this._termNoField = value;
        }

        public string TermSeq
        {
            get => this._termSeqField;
            set => this._termSeqField = value;
        }

        public string TerminalName
        {
            get => this._terminalNameField;
            set => this._terminalNameField = value;
        }

        public string Retailer
        {
            get => this._retailerField;
            set => this._retailerField = value;
        }

        public string ComRetailerNum
        {
            get => this._comRetailerNumField;
            set => this._comRetailerNumField = value;
        }

        public string HostVersion
        {
            get => this._hostVersionField;
            set => this._hostVersionField = value;
        }

        /// <summary>
        /// Inside this class, the simple name DateTime in an expression binds to this string
        /// property, not to the System type. Code added to the class that needs the framework type
        /// must write System.DateTime.
        /// </summary>
        public string DateTime
        {
            get => this._dateTimeField;
            set => this._dateTimeField = value;
        }

        public string ResponseId
        {
            get => this._responseIdField;
            set => this._responseIdField = value;
        }

        public string ResponseCvv2
        {
            get => this._responseCvv2Field;
            set => this._responseCvv2Field = value;
        }

        public string ResponseAvs
        {
            get => this._responseAvsField;
            set => this._responseAvsField = value;
        }

        public string AuthManpikNo
        {
            get => this._authManpikNoField;
            set => this._authManpikNoField = value;
        }

        public string AuthCodeManpik
        {
            get => this._authCodeManpikField;
            set => this._authCodeManpikField = value;
        }

        public string AuthSolekNo
        {
            get => this._authSolekNoField;
            set => this._authSolekNoField = value;
        }

        public string AuthCodeSolek
        {
            get => this._authCodeSolekField;
            set => this._authCodeSolekField = value;
        }

        public string FirstPayment
        {
            get => this._firstPaymentField;
            set => this._firstPaymentField = value;
        }

        public string NotFirstPayment
        {
            get => this._notFirstPaymentField;
            set => this._notFirstPaymentField = value;
        }

        public string NoPayment
        {
            get => this._noPaymentField;
            set => this._noPaymentField = value;
        }

        public string Uid
        {
            get => this._uidField;
            set => this._uidField = value;
        }

        public string Rrn
        {
            get => this._rrnField;
            set => this._rrnField = value;
        }

        public string Tip
        {
            get => this._tipField;
            set => this._tipField = value;
        }

        public string IpayAmount
        {
            get => this._ipayAmountField;
            set => this._ipayAmountField = value;
        }

        public string IpayNumber
        {
            get => this._ipayNumberField;
            set => this._ipayNumberField = value;
        }

        public string IpayPercent
        {
            get => this._ipayPercentField;
            set => this._ipayPercentField = value;
        }

        public string CashbackAmount
        {
            get => this._cashbackAmountField;
            set => this._cashbackAmountField = value;
        }

        public string Addendum1Settl
        {
            get => this._addendum1SettlField;
            set => this._addendum1SettlField = value;
        }

        /// <summary>
        /// Named in lower case, unlike Addendum2 and the AddendumNSettl properties. The serialized
        /// element is therefore addendum1, and input spelled Addendum1 would not bind to it.
        /// </summary>
        public string addendum1
        {
            get => this._addendum1Field;
            set => this._addendum1Field = value;
        }

        public string ParameterJ
        {
            get => this._parameterJField;
            set => this._parameterJField = value;
        }

        /// <summary>
        /// Lower-case name, serialized as the element appVersion exactly. SWVersion and HostVersion
        /// are separate properties with no link to this one.
        /// </summary>
        public string appVersion
        {
            get => this._appVersionField;
            set => this._appVersionField = value;
        }

        public string AddDspBalance
        {
            get => this._addDspBalanceField;
            set => this._addDspBalanceField = value;
        }

        public string DspBalance
        {
            get => this._dspBalanceField;
            set => this._dspBalanceField = value;
        }

        public string AddDspF111
        {
            get => this._addDspF111Field;
            set => this._addDspF111Field = value;
        }

        public string TVR
        {
            get => this._tvrField;
            set => this._tvrField = value;
        }

        public string Addendum2Settl
        {
            get => this._addendum2SettlField;
            set => this._addendum2SettlField = value;
        }

        public string Addendum3Settl
        {
            get => this._addendum3SettlField;
            set => this._addendum3SettlField = value;
        }

        public string Addendum4Settl
        {
            get => this._addendum4SettlField;
            set => this._addendum4SettlField = value;
        }

        public string Addendum5Settl
        {
            get => this._addendum5SettlField;
            set => this._addendum5SettlField = value;
        }

        public string F39Response
        {
            get => this._f39ResponseField;
            set => this._f39ResponseField = value;
        }

        public string IndxPayment
        {
            get => this._indxPaymentField;
            set => this._indxPaymentField = value;
        }

        public string PhaseRequest2
        {
            get => this._phaseRequest2Field;
            set => this._phaseRequest2Field = value;
        }

        public string AuthorizedAmount
        {
            get => this._authorizedAmountField;
            set => this._authorizedAmountField = value;
        }

        public string Addendum2
        {
            get => this._addendum2Field;
            set => this._addendum2Field = value;
        }

        public string ZData
        {
            get => this._zDataField;
            set => this._zDataField = value;
        }

        public string ATC
        {
            get => this._atcField;
            set => this._atcField = value;
        }

        public string CardSeqNumber
        {
            get => this._cardSeqNumberField;
            set => this._cardSeqNumberField = value;
        }

        public string Track2
        {
            get => this._track2Field;
            set => this._track2Field = value;
        }

        public string TranRecord
        {
            get => this._tranRecordField;
            set => this._tranRecordField = value;
        }

        public string TSI
        {
            get => this._tsiField;
            set => this._tsiField = value;
        }

        public string ARC
        {
            get => this._arcField;
            set => this._arcField = value;
        }

        public string VerifiedByPIN
        {
            get => this._verifiedByPinField;
            set => this._verifiedByPinField = value;
        }

        public string AID
        {
            get => this._aidField;
            set => this._aidField = value;
        }

        public string CavvUcafResult
        {
            get => this._cavvUcafResultField;
            set => this._cavvUcafResultField = value;
        }

        public string TelNoCom
        {
            get => this._telNoComField;
            set => this._telNoComField = value;
        }

        public string Deferred
        {
            get => this._deferredField;
            set => this._deferredField = value;
        }

        public string DueDate
        {
            get => this._dueDateField;
            set => this._dueDateField = value;
        }

        public string Xfield
        {
            get => this._xfieldField;
            set => this._xfieldField = value;
        }

        public string ReceiptMerchant
        {
            get => this._receiptMerchantField;
            set => this._receiptMerchantField = value;
        }

        public string ReceiptCustomer
        {
            get => this._receiptCustomerField;
            set => this._receiptCustomerField = value;
        }

        public string DepositReport
        {
            get => this._depositReportField;
            set => this._depositReportField = value;
        }

        /// <summary>
        /// BlockNumber, BlockSize, MoreBlocks and BlockData are independent strings. Nothing in
        /// this class checks that they agree with each other or with Base64, and ClearEMV_Output
        /// resets all five to empty together.
        /// </summary>
        public string BlockNumber
        {
            get => this._blockNumberField;
            set => this._blockNumberField = value;
        }

        public string BlockSize
        {
            get => this._blockSizeField;
            set => this._blockSizeField = value;
        }

        public string MoreBlocks
        {
            get => this._moreBlocksField;
            set => this._moreBlocksField = value;
        }

        public string BlockData
        {
            get => this._blockDataField;
            set => this._blockDataField = value;
        }

        public string Base64
        {
            get => this._base64Field;
            set => this._base64Field = value;
        }

        public string ResultCode
        {
            get => this._resultCodeField;
            set => this._resultCodeField = value;
        }

        public string Mti
        {
            get => this._mtiField;
            set => this._mtiField = value;
        }

        public string SkipDoubleTranCheck
        {
            get => this._skipDoubleTranCheckField;
            set => this._skipDoubleTranCheckField = value;
        }

        public string PinpadStep
        {
            get => this._pinpadStepField;
            set => this._pinpadStepField = value;
        }

        public string SWVersion
        {
            get => this._swVersionField;
            set => this._swVersionField = value;
        }

        public string BusinessNumber
        {
            get => this._businessNumberField;
            set => this._businessNumberField = value;
        }

        public string TranDateTime
        {
            get => this._tranDateTimeField;
            set => this._tranDateTimeField = value;
        }

        public string Pan
        {
            get => this._panField;
            set => this._panField = value;
        }

        public string AddendumSettl
        {
            get => this._addendumSettlField;
            set => this._addendumSettlField = value;
        }

        public string CardInside
        {
            get => this._cardInsideField;
            set => this._cardInsideField = value;
        }

        public string CardHash
        {
            get => this._cardHashField;
            set => this._cardHashField = value;
        }

        public string ExtraInfo
        {
            get => this._extraInfoField;
            set => this._extraInfoField = value;
        }

        public string SwitchEnabled
        {
            get => this._switchEnabledField;
            set => this._switchEnabledField = value;
        }

        public string SwitchName
        {
            get => this._switchNameField;
            set => this._switchNameField = value;
        }

        public string SwitchStatus
        {
            get => this._switchStatusField;
            set => this._switchStatusField = value;
        }

        public string SwitchId
        {
            get => this._switchIdField;
            set => this._switchIdField = value;
        }

        public string CardEntryTimeout
        {
            get => this._cardEntryTimeoutField;
            set => this._cardEntryTimeoutField = value;
        }

        public string PinEntryTimeout
        {
            get => this._pinEntryTimeoutField;
            set => this._pinEntryTimeoutField = value;
        }

        public string SlipLang
        {
            get => this._slipLangField;
            set => this._slipLangField = value;
        }

        /// <summary>
        /// A plain string element kept separately from the PossibleCreditTerms array below. Nothing
        /// in this class builds one from the other. Setting only one of them leaves the other at
        /// its reset value (empty string or null), so callers must keep the pair consistent
        /// themselves.
        /// </summary>
        public string PossibleCreditTermsString
        {
            get => this._possibleCreditTermsStringField;
            set => this._possibleCreditTermsStringField = value;
        }

        /// <summary>
        /// With XmlElement on an array and no XmlArray attribute, XmlSerializer writes no wrapper
        /// element. Each array item becomes its own PossibleCreditTerms element directly under the
        /// root, with Unqualified form. For example, a two-item array yields two sibling
        /// PossibleCreditTerms elements, and a null array yields none.
        /// </summary>
        [XmlElement("PossibleCreditTerms", Form = XmlSchemaForm.Unqualified)]
        public EmvOutputPossibleCreditTerms[] PossibleCreditTerms
        {
            get => this._possibleCreditTermsField;
            set => this._possibleCreditTermsField = value;
        }

        /// <summary>
        /// Runs the full reset so no property starts as null. XmlSerializer also uses this
        /// parameterless constructor when it reads XML. Elements missing from the input therefore
        /// keep the reset values: empty strings, "777" for Status and AshStatus, and null for the
        /// array.
        /// </summary>
        public EMV_Output() => this.ClearEMV_Output();

        /// <summary>
        /// Returns this instance to the same state the constructor produces, so one object can be
        /// filled again without leftovers from an earlier use. Each assignment is independent, so
        /// their order has no effect. The assignment order differs from the field order, which
        /// makes it easy to miss a property when adding one.
        /// </summary>
        public void ClearEMV_Output()
        {
            // Each of these lines goes through the property setter rather than the field. The
            // result is the same here, because every setter is a direct field store.
            this.BlockNumber = string.Empty;
            this.BlockSize = string.Empty;
            this.MoreBlocks = string.Empty;
            this.BlockData = string.Empty;
            this.Base64 = string.Empty;
            this.Command = string.Empty;
            this.RequestId = string.Empty;
            this.TerminalId = string.Empty;
            this.EvtetecInternalError = string.Empty;
            // Status and AshStatus are the only two strings given a non-empty reset value. Under
            // XmlSerializer, a cleared instance is written with empty elements for all other
            // strings and "777" in these two.
            this.Status = "777";
            this.AshStatus = "777";
            this.AshStatusDes = string.Empty;
            this.PanEntryMode = string.Empty;
            this.CardName = string.Empty;
            this.ExpirationDate = string.Empty;
            this.Manpik = string.Empty;
            this.Brand = string.Empty;
            this.Solek = string.Empty;
            this.CardType = string.Empty;
            this.spType = string.Empty;
            this.Amount = string.Empty;
            this.TranType = string.Empty;
            this.CreditTerms = string.Empty;
            this.Currency = string.Empty;
            this.CurrencyName = string.Empty;
            this.FileNo = string.Empty;
            this.TermNo = string.Empty;
            this.TermSeq = string.Empty;
            this.TerminalName = string.Empty;
            this.Retailer = string.Empty;
            this.HostVersion = string.Empty;
            this.DateTime = string.Empty;
            this.ResponseId = string.Empty;
            this.ResponseCvv2 = string.Empty;
            this.CavvUcafResult = string.Empty;
            this.ResponseAvs = string.Empty;
            this.AuthManpikNo = string.Empty;
            this.AuthCodeManpik = string.Empty;
            this.AuthSolekNo = string.Empty;
            this.AuthCodeSolek = string.Empty;
            this.FirstPayment = string.Empty;
            this.NotFirstPayment = string.Empty;
            this.NoPayment = string.Empty;
            this.Uid = string.Empty;
            this.Rrn = string.Empty;
            this.TelNoCom = string.Empty;
            this.Deferred = string.Empty;
            this.DueDate = string.Empty;
            this.Tip = string.Empty;
            this.IpayAmount = string.Empty;
            this.IpayNumber = string.Empty;
            this.IpayPercent = string.Empty;
            this.CashbackAmount = string.Empty;
            this.Addendum1Settl = string.Empty;
            this.Addendum2Settl = string.Empty;
            this.Addendum3Settl = string.Empty;
            this.Addendum4Settl = string.Empty;
            this.Addendum5Settl = string.Empty;
            this.F39Response = string.Empty;
            this.IndxPayment = string.Empty;
            this.PhaseRequest2 = string.Empty;
            this.AuthorizedAmount = string.Empty;
            // Resets the lower-case addendum1 property; Addendum2 two lines below is a different
            // member with different casing.
            this.addendum1 = string.Empty;
            this.Addendum2 = string.Empty;
            this.ParameterJ = string.Empty;
            this.AddDspBalance = string.Empty;
            this.DspBalance = string.Empty;
            this.AddDspF111 = string.Empty;
            this.ZData = string.Empty;
            this.Track2 = string.Empty;
            this.TranRecord = string.Empty;
            this.ATC = string.Empty;
            this.CardSeqNumber = string.Empty;
            this.AID = string.Empty;
            this.TSI = string.Empty;
            this.ARC = string.Empty;
            this.VerifiedByPIN = string.Empty;
            this.appVersion = string.Empty;
            this.Xfield = string.Empty;
            this.ReceiptMerchant = string.Empty;
            this.ReceiptCustomer = string.Empty;
            this.DepositReport = string.Empty;
            this.ResultCode = string.Empty;
            this.ComRetailerNum = string.Empty;
            this.Mti = string.Empty;
            this.TVR = string.Empty;
            this.SkipDoubleTranCheck = string.Empty;
            this.PinpadStep = string.Empty;
            this.SWVersion = string.Empty;
            this.BusinessNumber = string.Empty;
            this.TranDateTime = string.Empty;
            this.Pan = string.Empty;
            this.AddendumSettl = string.Empty;
            this.CardInside = string.Empty;
            this.CardHash = string.Empty;
            this.ExtraInfo = string.Empty;
            this.SwitchEnabled = string.Empty;
            this.SwitchName = string.Empty;
            this.SwitchStatus = string.Empty;
            this.SwitchId = string.Empty;
            this.CardEntryTimeout = string.Empty;
            this.PinEntryTimeout = string.Empty;
            this.SlipLang = string.Empty;
            this.PossibleCreditTermsString = string.Empty;
            // The array becomes null rather than empty. XmlSerializer writes no
            // PossibleCreditTerms element for it, and any earlier CreditTerm objects are dropped
            // from this instance. The nested objects themselves are not cleared, so another
            // reference to that old array still sees its data.
            this.PossibleCreditTerms = null;
        }

        /// <summary>
        /// Returns whatever ToXml produces for this instance and adds no handling of its own. As a
        /// public method, it is also a member of the COM interface, giving COM clients the XML form
        /// without reaching ToXml directly.
        /// </summary>
        public string GetXml() => this.ToXml();

        /// <summary>
        /// One PossibleCreditTerms element in the XML. AnonymousType keeps XmlSerializer from
        /// giving it a named schema type. DesignerCategory only affects design-time tools, not
        /// serialization. The class is nested and public, so its full name is
        /// EMV_Output.EmvOutputPossibleCreditTerms.
        /// </summary>
        [XmlType(AnonymousType = true)]
        [DesignerCategory("code")]
        public class EmvOutputPossibleCreditTerms
        {
            /// <summary>
            /// Holds the CreditTerm entries of one PossibleCreditTerms element; it stays null until
            /// set, since no constructor here fills it.
            /// </summary>
            private EmvOutputPossibleCreditTermsCreditTerm[] _creditTermField;

            /// <summary>
            /// Each array item is written as a CreditTerm child element with no wrapper element. An
            /// instance holding two items serializes as a PossibleCreditTerms element with two
            /// CreditTerm children. Each child carries its values as attributes, for example Code,
            /// Avail, MinPayments and MaxPayments. A null array produces an empty
            /// PossibleCreditTerms element.
            /// </summary>
            [XmlElement("CreditTerm", Form = XmlSchemaForm.Unqualified)]
            public EmvOutputPossibleCreditTermsCreditTerm[] CreditTerm
            {
                get => this._creditTermField;
                set => this._creditTermField = value;
            }
        }

        /// <summary>
        /// One CreditTerm entry. Its data lives entirely in XML attributes, not child elements.
        /// Serializable matters only to runtime serializers and has no effect on XmlSerializer.
        /// DebuggerStepThrough makes the debugger step over these accessors instead of into them.
        /// </summary>
        [XmlType(AnonymousType = true)]
        [Serializable]
        [DebuggerStepThrough]
        [DesignerCategory("code")]
        public class EmvOutputPossibleCreditTermsCreditTerm
        {
            /// <summary>
            /// These four fields are never reset by ClearEMV_Output and start as null. Under
            /// XmlSerializer, an attribute whose string is null is left out of the element, while
            /// an empty string is written as an empty attribute.
            /// </summary>
            private string _codeField;
            private string _availField;
            private string _minPaymentsField;
            private string _maxPaymentsField;

            /// <summary>
            /// Written as the Code attribute of its CreditTerm element. It is kept as text exactly
            /// as given, with no format or range check.
            /// </summary>
            [XmlAttribute]
            public string Code
            {
                get => this._codeField;
                set => this._codeField = value;
            }

            /// <summary>
            /// Written as the Avail attribute. It is stored as a string, so any meaning such as a
            /// yes/no flag is left to the code that reads it.
            /// </summary>
            [XmlAttribute]
            public string Avail
            {
                get => this._availField;
                set => this._availField = value;
            }

            /// <summary>
            /// Written as the MinPayments attribute. It is text, not a number, so nothing here
            /// checks it is numeric or compares it with MaxPayments.
            /// </summary>
            [XmlAttribute]
            public string MinPayments
            {
                get => this._minPaymentsField;
                set => this._minPaymentsField = value;
            }

            /// <summary>
            /// Written as the MaxPayments attribute. Callers that do arithmetic with it must parse
            /// it themselves and handle null, empty or non-numeric values.
            /// </summary>
            [XmlAttribute]
            public string MaxPayments
            {
                get => this._maxPaymentsField;
                set => this._maxPaymentsField = value;
            }
        }
    }
}
