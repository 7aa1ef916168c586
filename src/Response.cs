/*
 * Models a reply to an XML service request as one flat object of string properties that
 * XmlSerializer can fill from XML or write back out. The constructor runs ClearResponse. Because
 * of that, any element missing from parsed XML keeps its reset value: "000" for Command, "0" for
 * ResultCode and GetToken, null for Record, and an empty string for every other property. One
 * instance can be reused across replies by calling ClearResponse between them, so values from an
 * earlier reply do not carry into the next. Nothing here parses or validates a value; numbers,
 * dates, flags and addresses stay as raw text.
 */
namespace AlvaVo
{
    /// <summary>
    /// Holds a response to XML service request
    /// </summary>
    public class Response
    {
        /// <summary>
        /// Returned XML command number
        /// </summary>
        public string Command { get; set; }

        /// <summary>
        /// TerminalId
        /// </summary>
        public string TerminalId { get; set; }

        /// <summary>
        /// Returned XML train number
        /// </summary>
        public string TermNo { get; set; }

        /// <summary>
        /// Returned XML file number
        /// </summary>
        public string FileNo { get; set; }

        /// <summary>
        /// Returned XML current record number
        /// </summary>
        public string CurrentRecord { get; set; }

        /// <summary>
        /// Returned XML total number of records
        /// </summary>
        public string TotalNumberOfRecords { get; set; }

        /// <summary>
        /// Returned XML array of records
        /// </summary>
        [System.Xml.Serialization.XmlElement("Record")]
        public string[] Record { get; set; }

        /// <summary>
        /// Returned XML original request id
        /// </summary>
        public string RequestId { get; set; }

        /// <summary>
        /// Field 5 for monitor (0103) request
        /// </summary>
        public string JENR { get; set; }

        /// <summary>
        /// Field 6 for monitor (0103) request
        /// </summary>
        public string DATA { get; set; }

        /// <summary>
        /// The properties from here on carry no summaries. Each is a plain string auto-property, so
        /// any conversion to numbers, dates or booleans is left to the code that reads it.
        /// </summary>
        public string SerialNumber { get; set; }

        public string SmartRetailVersion { get; set; }

        /// <summary>
        /// These version properties share one block. XmlSerializer maps each of them, like every
        /// property without an XmlElement attribute, to an element of the same name. Renaming a
        /// property therefore changes the XML element it reads and writes, unless an attribute like
        /// the one on Record keeps the old name.
        /// </summary>
        public string AshraitEMVVersion { get; set; }
        public string EPAVersion { get; set; }
        public string CPAVersion { get; set; }
        public string RouterVersion { get; set; }

        public string ShvaCommStatus { get; set; }

        public string SwitchCommStatus { get; set; }

        public string EvtetecCommStatus { get; set; }

        public string TMSCommStatus { get; set; }

        public string CertServerStatus { get; set; }

        public string ReportServerStatus { get; set; }

        public string ContactStatus { get; set; }

        public string ContactlessStatus { get; set; }

        public string PartNumber { get; set; }

        public string ShvaTime { get; set; }

        public string ShvaTimerType { get; set; }

        public string CommType { get; set; }

        public string ShvaAddress { get; set; }

        public string SwitchAddress1 { get; set; }

        public string SwitchAddress2 { get; set; }

        public string EvtetecAddress { get; set; }

        public string TMSAddress { get; set; }

        public string ReportServerAddress { get; set; }

        public string CertServerAddress { get; set; }

        public string LogServerAddress { get; set; }

        /// <summary>
        /// Inside this class the name DateTime refers to this string property, not to
        /// System.DateTime. Any code added here that needs the framework type must write
        /// System.DateTime in full, or it will bind to the string.
        /// </summary>
        public string DateTime { get; set; }

        public string EnableIdleSwipe { get; set; }

        public string ShvaBusinessName { get; set; }

        public string ShvaVersion { get; set; }

        public string EnableSmartSwipe { get; set; }

        public string BlockDoubleTrans { get; set; }

        public string SetupDateTime { get; set; }

        public string LastTranDateTime { get; set; }

        public string LastShvaDateTime { get; set; }

        public string LastSwitchDateTime { get; set; }

        public string LastEvtetecDateTime { get; set; }

        public string LastTMSDateTime { get; set; }

        public string AccessControl { get; set; }

        public string EnableTransSteps { get; set; }

        public string TransStepsAddress { get; set; }

        public string MustTransSteps { get; set; }

        public string EnableFullPan { get; set; }

        public string AshraitSSL { get; set; }

        /// <summary>
        /// The XML element name follows this property name exactly as spelled, so the two can only
        /// change together.
        /// </summary>
        public string SubComand { get; set; }

        public string Track2 { get; set; }

        public string Track1 { get; set; }

        public string Track3 { get; set; }

        public string RecordFrom { get; set; }

        public string RecordTo { get; set; }

        public string Base64 { get; set; }
        public string Token { get; set; }

        public string BlockNumber { get; set; }

        public string BlockSize { get; set; }

        public string MoreBlocks { get; set; }

        public string BlockData { get; set; }

        public string Pan4 { get; set; }

        public string ResultCode { get; set; }

        public string Mti { get; set; }

        public string PanEntryMode { get; set; }

        public string EntryMode { get; set; }

        public string TVR { get; set; }

        public string SkipDoubleTranCheck { get; set; }

        public string PinpadStep { get; set; }

        public string SWVersion { get; set; }

        public string BusinessNumber { get; set; }

        public string TranDateTime { get; set; }

        public string Pan { get; set; }

        public string AddendumSettl { get; set; }

        public string CardInside { get; set; }

        public string ContinueJ2 { get; set; }

        public string BlockAutoSwitchBatchDelete { get; set; }

        public string PinpadLock { get; set; }

        public string SwitchSend { get; set; }

        public string CardHash { get; set; }

        public string ExtraInfo { get; set; }

        public string SwitchEnabled { get; set; }
        public string SwitchName { get; set; }
        public string SwitchStatus { get; set; }
        public string SwitchId { get; set; }
        public string CardEntryTimeout { get; set; }

        public string PinEntryTimeout { get; set; }

        public string SlipLang { get; set; }

        public string PossibleCreditTermsString { get; set; }

        public string GetToken { get; set; }

        public string ISO32 { get; set; }

        public string ISO41 { get; set; }

        public string ISO43 { get; set; }

        /// <summary>
        /// ISO127_2 through ISO127_31 form one consecutive run, and ISO127_38 follows it. Each is
        /// reset on its own line in ClearResponse, so adding another member here needs a matching
        /// reset line there.
        /// </summary>
        public string ISO127_2 { get; set; }

        public string ISO127_3 { get; set; }

        public string ISO127_4 { get; set; }

        public string ISO127_5 { get; set; }

        public string ISO127_6 { get; set; }
        public string ISO127_7 { get; set; }
        public string ISO127_8 { get; set; }
        public string ISO127_9 { get; set; }
        public string ISO127_10 { get; set; }

        public string ISO127_11 { get; set; }

        public string ISO127_12 { get; set; }

        public string ISO127_13 { get; set; }

        public string ISO127_14 { get; set; }

        public string ISO127_15 { get; set; }

        public string ISO127_16 { get; set; }

        public string ISO127_17 { get; set; }

        public string ISO127_18 { get; set; }
        public string ISO127_19 { get; set; }
        public string ISO127_20 { get; set; }
        public string ISO127_21 { get; set; }
        public string ISO127_22 { get; set; }

        public string ISO127_23 { get; set; }

        public string ISO127_24 { get; set; }

        public string ISO127_25 { get; set; }

        public string ISO127_26 { get; set; }

        public string ISO127_27 { get; set; }

        public string ISO127_28 { get; set; }

        public string ISO127_29 { get; set; }

        public string ISO127_30 { get; set; }

        public string ISO127_31 { get; set; }
        public string ISO127_38 { get; set; }

        public string Surcharge { get; set; }

        public string Input { get; set; }

        public string TranDate { get; set; }

        public string TranTime { get; set; }

        public string TranSeqId { get; set; }

        public string TerminalTranId { get; set; }

        public string SwitchTranId { get; set; }

        public string IsTourist0 { get; set; }

        public string ServiceId { get; set; }

        public string Language { get; set; }

        public string CaspoMiniVersion { get; set; }

        public string SDKVersion { get; set; }

        /// <summary>
        /// This is the last block of declarations. A property added anywhere must also be added to
        /// ClearResponse. Otherwise a reused instance keeps the old value, and a fresh one starts
        /// at null instead of empty. XmlSerializer then omits that element on output instead of
        /// writing it empty.
        /// </summary>
        public string Action { get; set; }
        public string SecondsBeforeTouch { get; set; }
        public string SecondsUntilFinish { get; set; }
        public string SoftwareVersion { get; set; }
        public string Model { get; set; }
        public string FullJpegFileName { get; set; }
        public string FullSigFileName { get; set; }

        /// <summary>
        /// Initializes a new instance of the Response class
        /// </summary>
        public Response()
        {
            // Calling the reset here gives a new instance the same defaults as a cleared one.
            // XmlSerializer creates objects through this parameterless constructor before
            // assigning the elements it finds, so elements absent from the XML keep these
            // defaults.
            ClearResponse();
        }
        
        /// <summary>
        /// Clears all values
        /// </summary>
        public void ClearResponse()
        {
            // No assignment in this method reads another property, so the order of the lines does
            // not matter. The values fall into three cases: a padded number for Command, "0" for
            // ResultCode and GetToken, null for Record, and an empty string for the rest.
            BlockNumber = string.Empty;
            BlockSize = string.Empty;
            MoreBlocks = string.Empty;
            BlockData = string.Empty;
            // The "D3" format pads an integer with leading zeros to at least three digits, so 0
            // becomes "000". A command of 7 formatted the same way would read "007", and 1234
            // would stay "1234".
            Command = 0.ToString("D3");
            TerminalId = string.Empty;
            TermNo = string.Empty;
            RequestId = string.Empty;
            FileNo = string.Empty;
            CurrentRecord = string.Empty;
            TotalNumberOfRecords = string.Empty;
            // Record is the only member reset to null rather than empty. For a null array
            // XmlSerializer writes no Record element at all. An empty string in any other property
            // still produces an empty element.
            Record = null;
            JENR = string.Empty;
            DATA = string.Empty;
            SerialNumber = string.Empty;
            SmartRetailVersion = string.Empty;
            AshraitEMVVersion = string.Empty;
            EPAVersion = string.Empty;
            CPAVersion = string.Empty;
            RouterVersion = string.Empty;
            ShvaCommStatus = string.Empty;
            SwitchCommStatus = string.Empty;
            EvtetecCommStatus = string.Empty;
            TMSCommStatus = string.Empty;
            CertServerStatus = string.Empty;
            ReportServerStatus = string.Empty;
            ContactStatus = string.Empty;
            ContactlessStatus = string.Empty;
            PartNumber = string.Empty;
            ShvaTime = string.Empty;
            ShvaTimerType = string.Empty;
            CommType = string.Empty;
            ShvaAddress = string.Empty;
            SwitchAddress1 = string.Empty;
            SwitchAddress2 = string.Empty;
            EvtetecAddress = string.Empty;
            TMSAddress = string.Empty;
            ReportServerAddress = string.Empty;
            CertServerAddress = string.Empty;
            LogServerAddress = string.Empty;
            DateTime = string.Empty;
            EnableIdleSwipe = string.Empty;
            ShvaBusinessName = string.Empty;
            ShvaVersion = string.Empty;
            EnableSmartSwipe = string.Empty;
            BlockDoubleTrans = string.Empty;
            SetupDateTime = string.Empty;
            LastTranDateTime = string.Empty;
            LastShvaDateTime = string.Empty;
            LastSwitchDateTime = string.Empty;
            LastEvtetecDateTime = string.Empty;
            LastTMSDateTime = string.Empty;
            AccessControl = string.Empty;
            EnableTransSteps = string.Empty;
            TransStepsAddress = string.Empty;
            MustTransSteps = string.Empty;
            EnableFullPan = string.Empty;
            AshraitSSL = string.Empty;
            SubComand = string.Empty;
            Track2 = string.Empty;
            Track1 = string.Empty;
            Track3 = string.Empty;
            RecordFrom = string.Empty;
            RecordTo = string.Empty;
            Base64 = string.Empty;
            Pan4 = string.Empty;
            // ResultCode resets to "0", not to an empty string. A reply whose XML lacks this
            // element, or a cleared instance, therefore still reads as "0" and never as blank.
            ResultCode = "0";
            Mti = string.Empty;
            EntryMode = string.Empty;
            PanEntryMode = string.Empty;
            TVR = string.Empty;
            SkipDoubleTranCheck = string.Empty;
            PinpadStep = string.Empty;
            SWVersion = string.Empty;
            BusinessNumber = string.Empty;
            TranDateTime = string.Empty;
            Pan = string.Empty;
            AddendumSettl = string.Empty;
            ContinueJ2 = string.Empty;
            BlockAutoSwitchBatchDelete = string.Empty;
            PinpadLock = string.Empty;
            SwitchSend = string.Empty;
            // GetToken also resets to "0". It, ResultCode and Command are the only properties
            // given a non-empty default here.
            GetToken = "0";
            CardInside = string.Empty;
            CardHash = string.Empty;
            ExtraInfo = string.Empty;
            SwitchEnabled = string.Empty;
            SwitchName = string.Empty;
            SwitchStatus = string.Empty;
            SwitchId = string.Empty;
            CardEntryTimeout = string.Empty;
            PinEntryTimeout = string.Empty;
            SlipLang = string.Empty;
            PossibleCreditTermsString = string.Empty;
            ISO32 = string.Empty;
            ISO41 = string.Empty;
            ISO43 = string.Empty;
            ISO127_2 = string.Empty;
            ISO127_3 = string.Empty;
            ISO127_4 = string.Empty;
            ISO127_5 = string.Empty;
            ISO127_6 = string.Empty;
            ISO127_7 = string.Empty;
            ISO127_8 = string.Empty;
            ISO127_9 = string.Empty;
            ISO127_10 = string.Empty;
            ISO127_11 = string.Empty;
            ISO127_12 = string.Empty;
            ISO127_13 = string.Empty;
            ISO127_14 = string.Empty;
            ISO127_15 = string.Empty;
            ISO127_16 = string.Empty;
            ISO127_17 = string.Empty;
            ISO127_18 = string.Empty;
            ISO127_19 = string.Empty;
            ISO127_20 = string.Empty;
            ISO127_21 = string.Empty;
            ISO127_22 = string.Empty;
            ISO127_23 = string.Empty;
            ISO127_24 = string.Empty;
            ISO127_25 = string.Empty;
            ISO127_26 = string.Empty;
            ISO127_27 = string.Empty;
            ISO127_28 = string.Empty;
            ISO127_29 = string.Empty;
            ISO127_30 = string.Empty;
            ISO127_31 = string.Empty;
            // ISO127_38 is reset right after ISO127_31, matching the declarations, which have no
            // members numbered 32 to 37.
            ISO127_38 = string.Empty;
            Input = string.Empty;
            ServiceId = string.Empty;
            Surcharge = string.Empty;
            TranDate = string.Empty;
            TranTime = string.Empty;
            TranSeqId = string.Empty;
            TerminalTranId = string.Empty;
            SwitchTranId = string.Empty;
            IsTourist0 = string.Empty;
            Language = string.Empty;
            CaspoMiniVersion = string.Empty;
            SDKVersion = string.Empty;
            Action = string.Empty;
            SecondsBeforeTouch = string.Empty;
            SecondsUntilFinish = string.Empty;
            SoftwareVersion = string.Empty;
            Model = string.Empty;
            // Token is reset near the end, far from Base64, which it sits beside in the
            // declarations. The reset list follows no fixed order, so check it by name, not by
            // position, when adding or removing a property.
            Token = string.Empty;
            FullJpegFileName = string.Empty;
            // FullSigFileName is the last property reset. After this line a cleared instance holds
            // no value from any earlier reply.
            FullSigFileName = string.Empty;
        }
    }
}
