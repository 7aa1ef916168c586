/*
 * Gives the program's numeric codes names, each set in its own enum nested in one holder class:
 * operations to run, sub-operations, result and message codes, fallback kinds, ISO 8583 element
 * numbers, receipt recipients and timer kinds. Nothing here runs; the enums only fix which int
 * stands for which name. Every value is set explicitly and declaration order does not follow value
 * order, so reordering members changes nothing while renumbering one changes the meaning of every
 * stored or received int. The DescriptionAttribute texts on Command, ErrorCode, Fallback and
 * ReceiptCategory members are reachable only through reflection, because Enum.ToString returns the
 * member name, not the description.
 */
namespace AlvaVo
{ 
    /// <summary>
    /// Acts as a container for nested enums, so callers write Enums.Command, Enums.ErrorCode and so
    /// on. The enums are nested types, so reaching them needs no instance of this class.
    /// </summary>
    public class Enums
    {
        /// <summary>
        /// Names a requested operation as an int. Defined values cover 0 through 16 with no gap,
        /// plus 23. BalanceInquiry (4), KeepaliveRequest (9) and RaiseTimeout (11) are declared
        /// last but fill holes in that run. Casting any other int, such as 17, compiles and does
        /// not throw; it yields an unnamed value whose ToString is "17", so Enum.IsDefined is the
        /// check for an int that comes from outside.
        /// </summary>
        public enum Command
        {
            /// <summary>
            /// Zero, so default(Command) and an unassigned Command field read as None and not as a
            /// real operation.
            /// </summary>
            [System.ComponentModel.DescriptionAttribute("None")]
            None = 0,
            [System.ComponentModel.DescriptionAttribute("Performing Transactions")]
            PerformTransaction = 1,
            [System.ComponentModel.DescriptionAttribute("retrieve Jenr File")]
            JenrFile = 2,
            [System.ComponentModel.DescriptionAttribute("Communication Test")]
            CommunicationTest = 3,
            /// <summary>
            /// The description is separate from the name. For TotalFile, ToString gives
            /// "TotalFile", while reading the DescriptionAttribute from the field of that name
            /// through reflection gives "Retrieve Total File".
            /// </summary>
            [System.ComponentModel.DescriptionAttribute("Retrieve Total File")]
            TotalFile = 5,
            [System.ComponentModel.DescriptionAttribute("Transmit Transaction to Shva")]
            TransmitTransactions = 6,
            [System.ComponentModel.DescriptionAttribute("Retrieve Tran File")]
            TranFile = 7,
            [System.ComponentModel.DescriptionAttribute("Retrieve Data File")]
            DataFile = 8,
            [System.ComponentModel.DescriptionAttribute("Generic Command")]
            GenericCommand = 10,
            [System.ComponentModel.DescriptionAttribute("Transaction Query")]
            TransactionQuery = 12,
            [System.ComponentModel.DescriptionAttribute("Pinpad Configuration")]
            PinpadConfig = 13,
            [System.ComponentModel.DescriptionAttribute("Retrieve Statis File")]
            StatisFile = 14,
            /// <summary>
            /// Description strings are free text and need not echo the member name: DepositReport's
            /// is "FetchStatisFile", and RetrieveFile's below is "RetrieveFiles". Code that maps a
            /// description back to a member has to match these exact texts.
            /// </summary>
            [System.ComponentModel.DescriptionAttribute("FetchStatisFile")]
            DepositReport = 15,
            [System.ComponentModel.DescriptionAttribute("RetrieveFiles")]
            RetrieveFile = 16,
            /// <summary>
            /// 23 stands apart from the 0–16 run. Enum.GetValues still returns Swipe after
            /// RetrieveFile (16), because that method orders members by value, not by declaration.
            /// </summary>
            [System.ComponentModel.DescriptionAttribute("Swipe")]
            Swipe = 23,
            /// <summary>
            /// Declared out of numeric order. Its value 4 sits between CommunicationTest (3) and
            /// TotalFile (5), which is where sorted lists such as Enum.GetValues place it.
            /// </summary>
            [System.ComponentModel.DescriptionAttribute("Balance Inquiry")]
            BalanceInquiry = 4,
            [System.ComponentModel.DescriptionAttribute("Keepalive Request")]
            KeepaliveRequest = 9,
            [System.ComponentModel.DescriptionAttribute("Raise Timeout")]
            RaiseTimeout = 11,
        }

        /// <summary>
        /// Holds all result and message codes in one int enum. They are grouped into numeric bands
        /// whose names mostly share a prefix: low response codes 0–26, entry codes 41–193, ERR_WS_
        /// 250–299, authorization and terminal checks 300–385, validation 401–512, three negatives,
        /// response checks 551–567, pinpad results 700–731, two lone values, and ASH_MESSAGE_
        /// 1001–2000. Bands have gaps, so a value inside a band's range is not always defined. A
        /// cast from an int never throws, so check received ints with Enum.IsDefined.
        /// </summary>
        public enum ErrorCode
        {
            /// <summary>
            /// OK and RESPONSE_CODE_00 share the value 0, so they compare equal and a 0 cannot tell
            /// them apart. For 0, Enum.ToString and Enum.GetName return one of the two names with
            /// no guaranteed choice. A description looked up through that name can therefore come
            /// back as "OK" or as "CODE_00". Enum.Parse accepts either name.
            /// </summary>
            [System.ComponentModel.DescriptionAttribute("OK")]
            OK = 0,
            [System.ComponentModel.DescriptionAttribute("CODE_00")]
            RESPONSE_CODE_00 = 0, //Ok
            /// <summary>
            /// From here to RESPONSE_CODE_17 the values 0–17 are all defined. Each name's digits
            /// match its value except at 9 and 15, covered below.
            /// </summary>
            [System.ComponentModel.DescriptionAttribute("CODE_01")]
            RESPONSE_CODE_01 = 1, //An error occurred while calling a function that accessing the PCI
            [System.ComponentModel.DescriptionAttribute("CODE_02")]
            RESPONSE_CODE_02 = 2, //Terminal into initialization
            [System.ComponentModel.DescriptionAttribute("CODE_03")]
            RESPONSE_CODE_03 = 3, //The terminal is configured incorrectly
            [System.ComponentModel.DescriptionAttribute("CODE_04")]
            RESPONSE_CODE_04 = 4, //A function that attempted to separate transaction fields (file JTRN) failed
            [System.ComponentModel.DescriptionAttribute("CODE_05")]
            RESPONSE_CODE_05 = 5, // The connection to the host computer is temporarily unavailable. Please try again later.
            [System.ComponentModel.DescriptionAttribute("CODE_06")]
            RESPONSE_CODE_06 = 6, // Communication with the server failure
            [System.ComponentModel.DescriptionAttribute("CODE_07")]
            RESPONSE_CODE_07 = 7, // Store is activated for the first time. Contact Shva.
            [System.ComponentModel.DescriptionAttribute("CODE_08")]
            RESPONSE_CODE_08 = 8, // Software does not match the hardware .\n Contact Shva.
            /// <summary>
            /// The suffix and the value differ here: RESPONSE_CODE_09 holds 15, and 9 belongs to
            /// ERR_COMMUNICATION further down. Casting a received 15 gives RESPONSE_CODE_09, whose
            /// ToString is "RESPONSE_CODE_09", and casting 9 gives ERR_COMMUNICATION. Match codes
            /// by value, not by reading digits out of a name.
            /// </summary>
            [System.ComponentModel.DescriptionAttribute("CODE_09")]
            RESPONSE_CODE_09 = 15, // Download .\n Termination phase.Please wait
            [System.ComponentModel.DescriptionAttribute("CODE_10")]
            RESPONSE_CODE_10 = 10, // Terminal Initialization
            [System.ComponentModel.DescriptionAttribute("CODE_11")]
            RESPONSE_CODE_11 = 11, // JTRN file not exist
            [System.ComponentModel.DescriptionAttribute("CODE_12")]
            RESPONSE_CODE_12 = 12, // Request for repetition
            [System.ComponentModel.DescriptionAttribute("CODE_13")]
            RESPONSE_CODE_13 = 13, // A physical error while reading the magnetic stripe or chip.
            [System.ComponentModel.DescriptionAttribute("CODE_14")]
            RESPONSE_CODE_14 = 14, // EMV reading error.
            /// <summary>
            /// Fills value 9 of the 0–17 run although it is declared after 14. Its description
            /// names a different number than its value, so read the code from the value, not from
            /// the description text.
            /// </summary>
            [System.ComponentModel.DescriptionAttribute("RESPONSE_CODE_CODE_15 = ERR_COMMUNICATION")]
            ERR_COMMUNICATION = 9, // ERR_COMMUNICATION.\n  Will again be correctly record normal Please contact Shva to verify cancellation note
            [System.ComponentModel.DescriptionAttribute("CODE_16")]
            RESPONSE_CODE_16 = 16, // Make successful perform Gym.
            [System.ComponentModel.DescriptionAttribute("CODE_17")]
            RESPONSE_CODE_17 = 17, // make successful perform Reports (WSMSG_RETFILE: stNUM file has progressed successfully)
            /// <summary>
            /// Last member of the low band. 18–25 are undefined, so a cast of 20 yields an unnamed
            /// value whose ToString is just "20".
            /// </summary>
            [System.ComponentModel.DescriptionAttribute("CODE_26")]
            RESPONSE_CODE_26 = 26, // Login account expired. Contact Shva
            /// <summary>
            /// Stands alone at 41; 27–40 and 42–50 are undefined.
            /// </summary>
            [System.ComponentModel.DescriptionAttribute("ERR_MUST_EXIT_TO_TANDEM_J2")]
            ERR_MUST_EXIT_TO_TANDEM_J2 = 41,
            /// <summary>
            /// VECTOR_ members run 51–71 in declaration order, with 54 skipped between VECTOR_6 and
            /// VECTOR_11. The digits in each name are not its value: VECTOR_11 is 55 and VECTOR_93
            /// is 71. Turning a number n into one of these members has to go through Enum.Parse on
            /// the name built from n, not a cast of n.
            /// </summary>
            [System.ComponentModel.DescriptionAttribute("VECTOR_1")]
            VECTOR_1 = 51,
            [System.ComponentModel.DescriptionAttribute("VECTOR_4")]
            VECTOR_4 = 52,
            [System.ComponentModel.DescriptionAttribute("VECTOR_6")]
            VECTOR_6 = 53,
            [System.ComponentModel.DescriptionAttribute("VECTOR_11")]
            VECTOR_11 = 55,
            [System.ComponentModel.DescriptionAttribute("VECTOR_12")]
            VECTOR_12 = 56,
            [System.ComponentModel.DescriptionAttribute("VECTOR_15")]
            VECTOR_15 = 57,
            [System.ComponentModel.DescriptionAttribute("VECTOR_18")]
            VECTOR_18 = 58,
            [System.ComponentModel.DescriptionAttribute("VECTOR_31")]
            VECTOR_31 = 59,
            [System.ComponentModel.DescriptionAttribute("VECTOR_34")]
            VECTOR_34 = 60,
            [System.ComponentModel.DescriptionAttribute("VECTOR_41")]
            VECTOR_41 = 61,
            [System.ComponentModel.DescriptionAttribute("VECTOR_44")]
            VECTOR_44 = 62,
            [System.ComponentModel.DescriptionAttribute("VECTOR_64")]
            VECTOR_64 = 63,
            [System.ComponentModel.DescriptionAttribute("VECTOR_80")]
            VECTOR_80 = 64,
            [System.ComponentModel.DescriptionAttribute("VECTOR_81")]
            VECTOR_81 = 65,
            [System.ComponentModel.DescriptionAttribute("VECTOR_82")]
            VECTOR_82 = 66,
            [System.ComponentModel.DescriptionAttribute("VECTOR_83")]
            VECTOR_83 = 67,
            [System.ComponentModel.DescriptionAttribute("VECTOR_90")]
            VECTOR_90 = 68,
            [System.ComponentModel.DescriptionAttribute("VECTOR_91")]
            VECTOR_91 = 69,
            [System.ComponentModel.DescriptionAttribute("VECTOR_92")]
            VECTOR_92 = 70,
            [System.ComponentModel.DescriptionAttribute("VECTOR_93")]
            VECTOR_93 = 71,
            /// <summary>
            /// 73–90 form one unbroken run across the PARAM_ and CEIL_ members and the four
            /// one-word members that close it. 72 is undefined.
            /// </summary>
            [System.ComponentModel.DescriptionAttribute("PARAM_3_1")]
            PARAM_3_1 = 73,
            [System.ComponentModel.DescriptionAttribute("PARAM_3_2")]
            PARAM_3_2 = 74,
            [System.ComponentModel.DescriptionAttribute("PARAM_3_3")]
            PARAM_3_3 = 75,
            [System.ComponentModel.DescriptionAttribute("PARAM_3_4")]
            PARAM_3_4 = 76,
            [System.ComponentModel.DescriptionAttribute("PARAM_361")]
            PARAM_361 = 77,
            [System.ComponentModel.DescriptionAttribute("PARAM_363")]
            PARAM_363 = 78,
            [System.ComponentModel.DescriptionAttribute("PARAM_364")]
            PARAM_364 = 79,
            [System.ComponentModel.DescriptionAttribute("PARAM_61")]
            PARAM_61 = 80,
            [System.ComponentModel.DescriptionAttribute("PARAM_62")]
            PARAM_62 = 81,
            [System.ComponentModel.DescriptionAttribute("PARAM_63")]
            PARAM_63 = 82,
            [System.ComponentModel.DescriptionAttribute("CEIL_41")]
            CEIL_41 = 83,
            [System.ComponentModel.DescriptionAttribute("CEIL_42")]
            CEIL_42 = 84,
            [System.ComponentModel.DescriptionAttribute("CEIL_43")]
            CEIL_43 = 85,
            [System.ComponentModel.DescriptionAttribute("CEIL_44")]
            CEIL_44 = 86,
            /// <summary>
            /// DATA, JENR, START and NEG take 87–90 and end the run that began at 73. After them
            /// the enum jumps to 101.
            /// </summary>
            [System.ComponentModel.DescriptionAttribute("DATA")]
            DATA = 87,
            [System.ComponentModel.DescriptionAttribute("JENR")]
            JENR = 88,
            [System.ComponentModel.DescriptionAttribute("START")]
            START = 89,
            [System.ComponentModel.DescriptionAttribute("NEG")]
            NEG = 90,
            /// <summary>
            /// Mirrors the VECTOR_ block name for name, but no fixed offset links the two. VECTOR_1
            /// is 51 and MISSING_ENTRY_VECTOR_1 is 101, a difference of 50, while VECTOR_4 is 52
            /// and MISSING_ENTRY_VECTOR_4 is 103, a difference of 51. VECTOR_80 has no
            /// MISSING_ENTRY_ partner, and 102, 105, 109 and 115 are unused. Map between the two
            /// sets by name, not by arithmetic.
            /// </summary>
            [System.ComponentModel.DescriptionAttribute("MISSING_ENTRY_VECTOR_1")]
            MISSING_ENTRY_VECTOR_1 = 101,
            [System.ComponentModel.DescriptionAttribute("MISSING_ENTRY_VECTOR_4")]
            MISSING_ENTRY_VECTOR_4 = 103,
            [System.ComponentModel.DescriptionAttribute("MISSING_ENTRY_VECTOR_6")]
            MISSING_ENTRY_VECTOR_6 = 104,
            [System.ComponentModel.DescriptionAttribute("MISSING_ENTRY_VECTOR_11")]
            MISSING_ENTRY_VECTOR_11 = 106,
            [System.ComponentModel.DescriptionAttribute("MISSING_ENTRY_VECTOR_12")]
            MISSING_ENTRY_VECTOR_12 = 107,
            [System.ComponentModel.DescriptionAttribute("MISSING_ENTRY_VECTOR_15")]
            MISSING_ENTRY_VECTOR_15 = 108,
            [System.ComponentModel.DescriptionAttribute("MISSING_ENTRY_VECTOR_18")]
            MISSING_ENTRY_VECTOR_18 = 110,
            [System.ComponentModel.DescriptionAttribute("MISSING_ENTRY_VECTOR_31")]
            MISSING_ENTRY_VECTOR_31 = 111,
            [System.ComponentModel.DescriptionAttribute("MISSING_ENTRY_VECTOR_34")]
            MISSING_ENTRY_VECTOR_34 = 112,
            [System.ComponentModel.DescriptionAttribute("MISSING_ENTRY_VECTOR_41")]
            MISSING_ENTRY_VECTOR_41 = 113,
            [System.ComponentModel.DescriptionAttribute("MISSING_ENTRY_VECTOR_44")]
            MISSING_ENTRY_VECTOR_44 = 114,
            [System.ComponentModel.DescriptionAttribute("MISSING_ENTRY_VECTOR_64")]
            MISSING_ENTRY_VECTOR_64 = 116,
            [System.ComponentModel.DescriptionAttribute("MISSING_ENTRY_VECTOR_81")]
            MISSING_ENTRY_VECTOR_81 = 117,
            [System.ComponentModel.DescriptionAttribute("MISSING_ENTRY_VECTOR_82")]
            MISSING_ENTRY_VECTOR_82 = 118,
            [System.ComponentModel.DescriptionAttribute("MISSING_ENTRY_VECTOR_83")]
            MISSING_ENTRY_VECTOR_83 = 119,
            [System.ComponentModel.DescriptionAttribute("MISSING_ENTRY_VECTOR_90")]
            MISSING_ENTRY_VECTOR_90 = 120,
            [System.ComponentModel.DescriptionAttribute("MISSING_ENTRY_VECTOR_91")]
            MISSING_ENTRY_VECTOR_91 = 121,
            [System.ComponentModel.DescriptionAttribute("MISSING_ENTRY_VECTOR_92")]
            MISSING_ENTRY_VECTOR_92 = 122,
            [System.ComponentModel.DescriptionAttribute("MISSING_ENTRY_VECTOR_93")]
            MISSING_ENTRY_VECTOR_93 = 123,
            /// <summary>
            /// Closes the 101–124 band. It is the only NO_MORE_ member in the enum.
            /// </summary>
            [System.ComponentModel.DescriptionAttribute("NO_MORE_ENTRY_VECTOR_83")]
            NO_MORE_ENTRY_VECTOR_83 = 124,
            /// <summary>
            /// Runs 141–152 without gaps, but has no entries for PARAM_3_1 or PARAM_3_4. It spells
            /// CEILING where the 83–86 members use CEIL. The CEILING members (146–149) fall between
            /// PARAM_364 and PARAM_61 in value, so this band's order differs from the PARAM_ and
            /// CEIL_ order at 73–86.
            /// </summary>
            [System.ComponentModel.DescriptionAttribute("MISSING_ENTRY_PARAM_3_2")]
            MISSING_ENTRY_PARAM_3_2 = 141,
            [System.ComponentModel.DescriptionAttribute("MISSING_ENTRY_PARAM_3_3")]
            MISSING_ENTRY_PARAM_3_3 = 142,
            [System.ComponentModel.DescriptionAttribute("MISSING_ENTRY_PARAM_361")]
            MISSING_ENTRY_PARAM_361 = 143,
            [System.ComponentModel.DescriptionAttribute("MISSING_ENTRY_PARAM_363")]
            MISSING_ENTRY_PARAM_363 = 144,
            [System.ComponentModel.DescriptionAttribute("MISSING_ENTRY_PARAM_364")]
            MISSING_ENTRY_PARAM_364 = 145,
            [System.ComponentModel.DescriptionAttribute("MISSING_ENTRY_CEILING_41")]
            MISSING_ENTRY_CEILING_41 = 146,
            [System.ComponentModel.DescriptionAttribute("MISSING_ENTRY_CEILING_42")]
            MISSING_ENTRY_CEILING_42 = 147,
            [System.ComponentModel.DescriptionAttribute("MISSING_ENTRY_CEILING_43")]
            MISSING_ENTRY_CEILING_43 = 148,
            [System.ComponentModel.DescriptionAttribute("MISSING_ENTRY_CEILING_44")]
            MISSING_ENTRY_CEILING_44 = 149,
            [System.ComponentModel.DescriptionAttribute("MISSING_ENTRY_PARAM_61")]
            MISSING_ENTRY_PARAM_61 = 150,
            [System.ComponentModel.DescriptionAttribute("MISSING_ENTRY_PARAM_62")]
            MISSING_ENTRY_PARAM_62 = 151,
            [System.ComponentModel.DescriptionAttribute("MISSING_ENTRY_PARAM_63")]
            MISSING_ENTRY_PARAM_63 = 152,
            /// <summary>
            /// Covers only some of the entries named above; 184, 185 and 189 are unused.
            /// ERR_VALUE_VECTOR_6_OR_12 is one code for two vectors, so the code alone does not say
            /// which of the two it came from.
            /// </summary>
            [System.ComponentModel.DescriptionAttribute("ERR_VALUE_VECTOR_4")]
            ERR_VALUE_VECTOR_4 = 182,
            [System.ComponentModel.DescriptionAttribute("ERR_VALUE_VECTOR_6_OR_12")]
            ERR_VALUE_VECTOR_6_OR_12 = 183,
            [System.ComponentModel.DescriptionAttribute("ERR_VALUE_VECTOR_18")]
            ERR_VALUE_VECTOR_18 = 186,
            [System.ComponentModel.DescriptionAttribute("ERR_VALUE_VECTOR_34")]
            ERR_VALUE_VECTOR_34 = 187,
            [System.ComponentModel.DescriptionAttribute("ERR_VALUE_VECTOR_64")]
            ERR_VALUE_VECTOR_64 = 188,
            [System.ComponentModel.DescriptionAttribute("ERR_VALUE_VECTOR_90")]
            ERR_VALUE_VECTOR_90 = 190,
            [System.ComponentModel.DescriptionAttribute("ERR_VALUE_AUTH_VECTOR")]
            ERR_VALUE_AUTH_VECTOR = 191,
            [System.ComponentModel.DescriptionAttribute("ERR_VALUE_PARAM_3_2")]
            ERR_VALUE_PARAM_3_2 = 192,
            [System.ComponentModel.DescriptionAttribute("ERR_VALUE_PARAM_3_4")]
            ERR_VALUE_PARAM_3_4 = 193,
            /// <summary>
            /// ERR_WS_ members occupy 250–299. 250–263 are contiguous, then the band thins out:
            /// 264, 268–269, 271–279, 283–289 and 293–297 are unused. A range test on 250–299 picks
            /// out this group, but a single value still needs Enum.IsDefined.
            /// </summary>
            [System.ComponentModel.DescriptionAttribute("ERR_WS_NameOrPasswordWrong")]
            ERR_WS_NameOrPasswordWrong = 250,
            [System.ComponentModel.DescriptionAttribute("ERR_WS_BuildAuthIsWrong")]
            ERR_WS_BuildAuthIsWrong = 251,
            [System.ComponentModel.DescriptionAttribute("ERR_WS_ConnectIsWrong")]
            ERR_WS_ConnectIsWrong = 252,
            [System.ComponentModel.DescriptionAttribute("ERR_WS_StartProtocolIsWrong")]
            ERR_WS_StartProtocolIsWrong = 253,
            [System.ComponentModel.DescriptionAttribute("ERR_WS_SocketExceptionError")]
            ERR_WS_SocketExceptionError = 254,
            [System.ComponentModel.DescriptionAttribute("ERR_WS_ExceptionError")]
            ERR_WS_ExceptionError = 255,
            [System.ComponentModel.DescriptionAttribute("ERR_WS_UniqueNumberWrong")]
            ERR_WS_UniqueNumberWrong = 256,
            [System.ComponentModel.DescriptionAttribute("ERR_WS_RecordNotFound")]
            ERR_WS_RecordNotFound = 257,
            [System.ComponentModel.DescriptionAttribute("ERR_WS_CancelTransactionStatus")]
            ERR_WS_CancelTransactionStatus = 258,
            [System.ComponentModel.DescriptionAttribute("ERR_WS_DBLoginError")]
            ERR_WS_DBLoginError = 259,
            [System.ComponentModel.DescriptionAttribute("ERR_WS_ParameterError")]
            ERR_WS_ParameterError = 260,
            [System.ComponentModel.DescriptionAttribute("ERR_WS_LocalCheckingExecuteError")]
            ERR_WS_LocalCheckingExecuteError = 261,
            [System.ComponentModel.DescriptionAttribute("ERR_WS_DepositedContainErrorRecord")]
            ERR_WS_DepositedContainErrorRecord = 262,
            [System.ComponentModel.DescriptionAttribute("ERR_WS_UsingPinPadIsRejected")]
            ERR_WS_UsingPinPadIsRejected = 263,
            [System.ComponentModel.DescriptionAttribute("ERR_WS_ExceptionErrorRedirectPage")]
            ERR_WS_ExceptionErrorRedirectPage = 265,
            [System.ComponentModel.DescriptionAttribute("ERR_WS_PendingDealForRedirectPage")]
            ERR_WS_PendingDealForRedirectPage = 266,
            [System.ComponentModel.DescriptionAttribute("ERR_WS_DealStatusForRedirectPage")]
            ERR_WS_DealStatusForRedirectPage = 267,
            [System.ComponentModel.DescriptionAttribute("ERR_WS_ParameterErrorForRedirectPage")]
            ERR_WS_ParameterErrorForRedirectPage = 270,
            /// <summary>
            /// The InServer and OutServer triples differ by exactly 10 pair by pair: AppError is
            /// 280 and 290, ConnectFailure 281 and 291, NameFailure 282 and 292.
            /// </summary>
            [System.ComponentModel.DescriptionAttribute("ERR_WS_InServerAppError")]
            ERR_WS_InServerAppError = 280,
            [System.ComponentModel.DescriptionAttribute("ERR_WS_InServerConnectFailure")]
            ERR_WS_InServerConnectFailure = 281,
            [System.ComponentModel.DescriptionAttribute("ERR_WS_InServerNameFailure")]
            ERR_WS_InServerNameFailure = 282,
            [System.ComponentModel.DescriptionAttribute("ERR_WS_OutServerAppError")]
            ERR_WS_OutServerAppError = 290,
            [System.ComponentModel.DescriptionAttribute("ERR_WS_OutServerConnectFailure")]
            ERR_WS_OutServerConnectFailure = 291,
            [System.ComponentModel.DescriptionAttribute("ERR_WS_OutServerNameFailure")]
            ERR_WS_OutServerNameFailure = 292,
            [System.ComponentModel.DescriptionAttribute("ERR_WS_RetailerNotBelong")]
            ERR_WS_RetailerNotBelong = 298,
            [System.ComponentModel.DescriptionAttribute("ERR_WS_DepositedTransaction")]
            ERR_WS_DepositedTransaction = 299,
            /// <summary>
            /// ERR_SOLEK_AUTH_ members span 300–320, with 302 and 305–307 unused.
            /// </summary>
            [System.ComponentModel.DescriptionAttribute("ERR_SOLEK_AUTH_TRAN_TYPE")]
            ERR_SOLEK_AUTH_TRAN_TYPE = 300,
            [System.ComponentModel.DescriptionAttribute("ERR_SOLEK_AUTH_CURRENCY")]
            ERR_SOLEK_AUTH_CURRENCY = 301,
            [System.ComponentModel.DescriptionAttribute("ERR_SOLEK_AUTH_PHONE")]
            ERR_SOLEK_AUTH_PHONE = 303,
            [System.ComponentModel.DescriptionAttribute("ERR_SOLEK_AUTH_CREDIT")]
            ERR_SOLEK_AUTH_CREDIT = 304,
            [System.ComponentModel.DescriptionAttribute("ERR_SOLEK_AUTH_FOREIGN")]
            ERR_SOLEK_AUTH_FOREIGN = 308,
            [System.ComponentModel.DescriptionAttribute("ERR_SOLEK_AUTH_DUE_DATE")]
            ERR_SOLEK_AUTH_DUE_DATE = 309,
            [System.ComponentModel.DescriptionAttribute("ERR_SOLEK_AUTH_KEYED_AUTH")]
            ERR_SOLEK_AUTH_KEYED_AUTH = 310,
            [System.ComponentModel.DescriptionAttribute("ERR_SOLEK_AUTH_SERVICE_CODE_587")]
            ERR_SOLEK_AUTH_SERVICE_CODE_587 = 311,
            [System.ComponentModel.DescriptionAttribute("ERR_SOLEK_AUTH_DEFERRED")]
            ERR_SOLEK_AUTH_DEFERRED = 312,
            [System.ComponentModel.DescriptionAttribute("ERR_SOLEK_AUTH_IPAY")]
            ERR_SOLEK_AUTH_IPAY = 313,
            [System.ComponentModel.DescriptionAttribute("ERR_SOLEK_AUTH_OFFER")]
            ERR_SOLEK_AUTH_OFFER = 314,
            [System.ComponentModel.DescriptionAttribute("ERR_SOLEK_AUTH_OFFER_CODE")]
            ERR_SOLEK_AUTH_OFFER_CODE = 315,
            [System.ComponentModel.DescriptionAttribute("ERR_SOLEK_AUTH_TOP_UP")]
            ERR_SOLEK_AUTH_TOP_UP = 316,
            [System.ComponentModel.DescriptionAttribute("ERR_SOLEK_AUTH_TOP_UP_UNITS")]
            ERR_SOLEK_AUTH_TOP_UP_UNITS = 317,
            [System.ComponentModel.DescriptionAttribute("ERR_SOLEK_AUTH_CURRENCY_CREDIT")]
            ERR_SOLEK_AUTH_CURRENCY_CREDIT = 318,
            [System.ComponentModel.DescriptionAttribute("ERR_SOLEK_AUTH_TIP")]
            ERR_SOLEK_AUTH_TIP = 319,
            [System.ComponentModel.DescriptionAttribute("ERR_SOLEK_AUTH_TOP_UP_UNITS_SPECIAL")]
            ERR_SOLEK_AUTH_TOP_UP_UNITS_SPECIAL = 320,
            /// <summary>
            /// ERR_MANPIK_AUTH_ members span 341–355, with 345–347 unused. Many names repeat
            /// ERR_SOLEK_AUTH_ endings, but the offset varies: TRAN_TYPE goes 300 to 341, a
            /// difference of 41, while PHONE goes 303 to 343, a difference of 40. PARAMETER_J6 and
            /// PARAMETER_J5 have no SOLEK partner. Pair the two groups by name only.
            /// </summary>
            [System.ComponentModel.DescriptionAttribute("ERR_MANPIK_AUTH_TRAN_TYPE")]
            ERR_MANPIK_AUTH_TRAN_TYPE = 341,
            [System.ComponentModel.DescriptionAttribute("ERR_MANPIK_AUTH_CURRENCY")]
            ERR_MANPIK_AUTH_CURRENCY = 342,
            [System.ComponentModel.DescriptionAttribute("ERR_MANPIK_AUTH_PHONE")]
            ERR_MANPIK_AUTH_PHONE = 343,
            [System.ComponentModel.DescriptionAttribute("ERR_MANPIK_AUTH_CREDIT")]
            ERR_MANPIK_AUTH_CREDIT = 344,
            [System.ComponentModel.DescriptionAttribute("ERR_MANPIK_AUTH_PARAMETER_J6")]
            ERR_MANPIK_AUTH_PARAMETER_J6 = 348,
            [System.ComponentModel.DescriptionAttribute("ERR_MANPIK_AUTH_PARAMETER_J5")]
            ERR_MANPIK_AUTH_PARAMETER_J5 = 349,
            [System.ComponentModel.DescriptionAttribute("ERR_MANPIK_AUTH_IPAY")]
            ERR_MANPIK_AUTH_IPAY = 350,
            [System.ComponentModel.DescriptionAttribute("ERR_MANPIK_AUTH_DEFERRED")]
            ERR_MANPIK_AUTH_DEFERRED = 351,
            [System.ComponentModel.DescriptionAttribute("ERR_MANPIK_AUTH_TOP_UP")]
            ERR_MANPIK_AUTH_TOP_UP = 352,
            [System.ComponentModel.DescriptionAttribute("ERR_MANPIK_AUTH_TOP_UP_UNITS")]
            ERR_MANPIK_AUTH_TOP_UP_UNITS = 353,
            [System.ComponentModel.DescriptionAttribute("ERR_MANPIK_AUTH_CURRENCY_CREDIT")]
            ERR_MANPIK_AUTH_CURRENCY_CREDIT = 354,
            [System.ComponentModel.DescriptionAttribute("ERR_MANPIK_AUTH_TOP_UP_UNITS_SPECIAL")]
            ERR_MANPIK_AUTH_TOP_UP_UNITS_SPECIAL = 355,
            /// <summary>
            /// The ERR_TERMINAL_ members take 381–385, with 383 unused.
            /// </summary>
            [System.ComponentModel.DescriptionAttribute("ERR_TERMINAL_MAX_COLTACTLESS")]
            ERR_TERMINAL_MAX_COLTACTLESS = 381,
            [System.ComponentModel.DescriptionAttribute("ERR_TERMINAL_CAT_LEVEL_SELF_SERVICE")]
            ERR_TERMINAL_CAT_LEVEL_SELF_SERVICE = 382,
            [System.ComponentModel.DescriptionAttribute("ERR_TERMINAL_IS_RAV_SAPAK_MUTAV")]
            ERR_TERMINAL_IS_RAV_SAPAK_MUTAV = 384,
            [System.ComponentModel.DescriptionAttribute("ERR_TERMINAL_IS_ELECTRONIC_TRAFFIC_MUST_ECI")]
            ERR_TERMINAL_IS_ELECTRONIC_TRAFFIC_MUST_ECI = 385,
            /// <summary>
            /// The largest band, 401–512, mixes prefixes (ERR_, MUST_, MISSING_, INVALID_ and names
            /// with none), so a name prefix does not identify it; the numeric range does. Unused
            /// values inside it include 407, 411–413, 419, 426–427, 430, 437–438, 442, 444, 446,
            /// 454, 459–471, 499 and 501–502.
            /// </summary>
            [System.ComponentModel.DescriptionAttribute("ERR_CREDIT_MAX_NO_PAY")]
            ERR_CREDIT_MAX_NO_PAY = 401,
            [System.ComponentModel.DescriptionAttribute("ERR_CREDIT_MIN_NO_PAY")]
            ERR_CREDIT_MIN_NO_PAY = 402,
            [System.ComponentModel.DescriptionAttribute("ERR_MIN_AMOUNT")]
            ERR_MIN_AMOUNT = 403,
            [System.ComponentModel.DescriptionAttribute("ERR_NO_PAY_NOT_ENTER")]
            ERR_NO_PAY_NOT_ENTER = 404,
            [System.ComponentModel.DescriptionAttribute("ERR_FIRST_PAYMENT_OR_NOT_FIRST_PAYMENT_MISSING")]
            ERR_FIRST_PAYMENT_OR_NOT_FIRST_PAYMENT_MISSING = 405,
            [System.ComponentModel.DescriptionAttribute("ERR_IN_CALCULATE_SUM")]
            ERR_IN_CALCULATE_SUM = 406,
            [System.ComponentModel.DescriptionAttribute("ERR_SHORT_TRACK2")]
            ERR_SHORT_TRACK2 = 408,
            [System.ComponentModel.DescriptionAttribute("ERR_DCODE_SERVICE_CODE")]
            ERR_DCODE_SERVICE_CODE = 409,
            [System.ComponentModel.DescriptionAttribute("ERR_DCODE")]
            ERR_DCODE = 410,
            [System.ComponentModel.DescriptionAttribute("ERR_DUE_DATE_LARGE_MORE_ONE_YEAR")]
            ERR_DUE_DATE_LARGE_MORE_ONE_YEAR = 414,
            [System.ComponentModel.DescriptionAttribute("ERR_INPUT_DATA")]
            ERR_INPUT_DATA = 415,
            [System.ComponentModel.DescriptionAttribute("ERR_EXPIRATION_DATE")]
            ERR_EXPIRATION_DATE = 416,
            [System.ComponentModel.DescriptionAttribute("ERR_RETAILER_NUMBER")]
            ERR_RETAILER_NUMBER = 417,
            [System.ComponentModel.DescriptionAttribute("ERR_NECESSARY_FIELD_MISSING")]
            ERR_NECESSARY_FIELD_MISSING = 418,
            [System.ComponentModel.DescriptionAttribute("ERR_INVALID_CARD_NUMBER")]
            ERR_INVALID_CARD_NUMBER = 420,
            [System.ComponentModel.DescriptionAttribute("ERR_INVALID_DATA")]
            ERR_INVALID_DATA = 421,
            [System.ComponentModel.DescriptionAttribute("ERR_IN_BUILD_ISO_MESER")]
            ERR_IN_BUILD_ISO_MESER = 422,
            [System.ComponentModel.DescriptionAttribute("ERR_IN_BUILD_STRING_TO_TRANSFER")]
            ERR_IN_BUILD_STRING_TO_TRANSFER = 423,
            [System.ComponentModel.DescriptionAttribute("ERR_VALUE_NOT_NUMERIC")]
            ERR_VALUE_NOT_NUMERIC = 424,
            [System.ComponentModel.DescriptionAttribute("ERR_DUPLICATE_RECORD")]
            ERR_DUPLICATE_RECORD = 425,
            [System.ComponentModel.DescriptionAttribute("ERR_MISSING_SERVICE_CODE")]
            ERR_MISSING_SERVICE_CODE = 428,
            [System.ComponentModel.DescriptionAttribute("CARD_NOT_VALID_TKEFIM_FILE")]
            CARD_NOT_VALID_TKEFIM_FILE = 429,
            [System.ComponentModel.DescriptionAttribute("ERR_VALUE")]
            ERR_VALUE = 431,
            [System.ComponentModel.DescriptionAttribute("ERR_MISSING_AUTH_MAGNET_IN_PP_STATUS")]
            ERR_MISSING_AUTH_MAGNET_IN_PP_STATUS = 432,
            [System.ComponentModel.DescriptionAttribute("ERR_MUST_TRANSFER_IN_PINPAD_PP_STATUS")]
            ERR_MUST_TRANSFER_IN_PINPAD_PP_STATUS = 433,
            [System.ComponentModel.DescriptionAttribute("ERR_FORBID_TRANSFER_IN_PINPAD_PP_STATUS")]
            ERR_FORBID_TRANSFER_IN_PINPAD_PP_STATUS = 434,
            [System.ComponentModel.DescriptionAttribute("ERR_FORBID_TRANSFER_IN_CTL_MAGNET_PP_STATUS")]
            ERR_FORBID_TRANSFER_IN_CTL_MAGNET_PP_STATUS = 435,
            [System.ComponentModel.DescriptionAttribute("ERR_FORBID_TRANSFER_IN_CTL_EMV_PP_STATUS")]
            ERR_FORBID_TRANSFER_IN_CTL_EMV_PP_STATUS = 436,
            [System.ComponentModel.DescriptionAttribute("ERR_TRAN_TYPE_AUTH_CREDIT")]
            ERR_TRAN_TYPE_AUTH_CREDIT = 439,
            [System.ComponentModel.DescriptionAttribute("ERR_TOURIST_CARD_AUTH_CREDIT")]
            ERR_TOURIST_CARD_AUTH_CREDIT = 440,
            [System.ComponentModel.DescriptionAttribute("ERR_CARD_EXIST_IN_VECTOR_80")]
            ERR_CARD_EXIST_IN_VECTOR_80 = 441,
            [System.ComponentModel.DescriptionAttribute("ERR_RECORD_NOT_EXIT_IN_TRAN_FILE")]
            ERR_RECORD_NOT_EXIT_IN_TRAN_FILE = 443,
            [System.ComponentModel.DescriptionAttribute("DEBIT_CARD_ONLY_CREDIT_TERMS_3")]
            DEBIT_CARD_ONLY_CREDIT_TERMS_3 = 445,
            /// <summary>
            /// Its description "INVALID_CARD_NUMBER" is also the description of
            /// ASH_MESSAGE_INVALID_CARD_NUMBER (1018). ERR_INVALID_CARD_NUMBER (420) is a third
            /// code with a similar name. Looking up a member from this description cannot pick one,
            /// so convert by value.
            /// </summary>
            [System.ComponentModel.DescriptionAttribute("INVALID_CARD_NUMBER")]
            INVALID_CARD_NUMBER = 447,
            [System.ComponentModel.DescriptionAttribute("MUST_ENTER_ADDRESS")]
            MUST_ENTER_ADDRESS = 448,
            [System.ComponentModel.DescriptionAttribute("MUST_ENTER_ZIP")]
            MUST_ENTER_ZIP = 449,
            [System.ComponentModel.DescriptionAttribute("ERR_OFFER_CODE_OUT_OF_LIMIT")]
            ERR_OFFER_CODE_OUT_OF_LIMIT = 450,
            [System.ComponentModel.DescriptionAttribute("ERR_DURING_CREATION_TRAN_RECORD")]
            ERR_DURING_CREATION_TRAN_RECORD = 451,
            [System.ComponentModel.DescriptionAttribute("ERR_MISSING_IPAY_CODE_IN_TRAN_TYPE_55_30")]
            ERR_MISSING_IPAY_CODE_IN_TRAN_TYPE_55_30 = 452,
            [System.ComponentModel.DescriptionAttribute("ERR_CANT_DELETE_TRAN_TYPE_02")]
            ERR_CANT_DELETE_TRAN_TYPE_02 = 453,
            [System.ComponentModel.DescriptionAttribute("ERR_TRAN_TYPE_03_WITH_ASH_REASON")]
            ERR_TRAN_TYPE_03_WITH_ASH_REASON = 455,
            [System.ComponentModel.DescriptionAttribute("ERR_PRE_RECORD_WITH_RESPONSE_CODE_BLOCK")]
            ERR_PRE_RECORD_WITH_RESPONSE_CODE_BLOCK = 456,
            [System.ComponentModel.DescriptionAttribute("DEBIT_CARD_ALLOWED_FOR_TRANSACTION")]
            DEBIT_CARD_ALLOWED_FOR_TRANSACTION = 457,
            /// <summary>
            /// Shares the description "CLUB_CODE_OUT_OF_RANGE" with
            /// ASH_MESSAGE_CLUB_CODE_OUT_OF_RANGE (1022). The same reverse-lookup ambiguity
            /// applies.
            /// </summary>
            [System.ComponentModel.DescriptionAttribute("CLUB_CODE_OUT_OF_RANGE")]
            CLUB_CODE_OUT_OF_RANGE = 458,
            [System.ComponentModel.DescriptionAttribute("MUST_HAVE_CASHBACK_AMOUNT_IN_TRAN_TYPE_06")]
            MUST_HAVE_CASHBACK_AMOUNT_IN_TRAN_TYPE_06 = 472,
            [System.ComponentModel.DescriptionAttribute("CASHBACK_AMOUNT_LARG_THEN_TRANS_AMOUNT_TRAN_TYPE_06")]
            CASHBACK_AMOUNT_LARG_THEN_TRANS_AMOUNT_TRAN_TYPE_06 = 473,
            [System.ComponentModel.DescriptionAttribute("ERR_INITIALIZATION_TRAN_TYPE_11_MUST_HAVE_J5")]
            ERR_INITIALIZATION_TRAN_TYPE_11_MUST_HAVE_J5 = 474,
            [System.ComponentModel.DescriptionAttribute("ERR_MISSING_STND_ORDER_TOTAL_NO_OR_SUM")]
            ERR_MISSING_STND_ORDER_TOTAL_NO_OR_SUM = 475,
            [System.ComponentModel.DescriptionAttribute("MISSING_STND_ORDER_NO_IN_TRAN_TYPE_11")]
            MISSING_STND_ORDER_NO_IN_TRAN_TYPE_11 = 476,
            [System.ComponentModel.DescriptionAttribute("MISSING_ORIGINAL_UID_IN_TRAN_TYPE_11")]
            MISSING_ORIGINAL_UID_IN_TRAN_TYPE_11 = 477,
            [System.ComponentModel.DescriptionAttribute("MISSING_ORIGINAL_AUTH_NUM_IN_TRAN_TYPE_11")]
            MISSING_ORIGINAL_AUTH_NUM_IN_TRAN_TYPE_11 = 478,
            [System.ComponentModel.DescriptionAttribute("MISSING_ORIGINAL_DATE_TIME_IN_TRAN_TYPE_11")]
            MISSING_ORIGINAL_DATE_TIME_IN_TRAN_TYPE_11 = 479,
            [System.ComponentModel.DescriptionAttribute("MISSING_ORIGINAL_AUTH_CODE_INT_TRAN_11")]
            MISSING_ORIGINAL_AUTH_CODE_INT_TRAN_11 = 480,
            /// <summary>
            /// 472–498 is the longest unbroken stretch of the 401–512 band. Every value from
            /// MUST_HAVE_CASHBACK_AMOUNT_IN_TRAN_TYPE_06 through
            /// LOCAL_ISR_CARD_SEPERATOR_NOT_IN_18_POS is defined.
            /// </summary>
            [System.ComponentModel.DescriptionAttribute("MISSING_IPAY_NUMBER_TRAN_TYPE_55_02")]
            MISSING_IPAY_NUMBER_TRAN_TYPE_55_02 = 481,
            [System.ComponentModel.DescriptionAttribute("PREPAID_CARD_ALLOWED_FOR_TRANSACTION")]
            PREPAID_CARD_ALLOWED_FOR_TRANSACTION = 482,
            [System.ComponentModel.DescriptionAttribute("MISSIMG_CAR_NUMBER")]
            MISSIMG_CAR_NUMBER = 483,
            [System.ComponentModel.DescriptionAttribute("INVALID_CAR_NUMBER")]
            INVALID_CAR_NUMBER = 484,
            [System.ComponentModel.DescriptionAttribute("LEUMICARD_INVALID_CAR_NUMBER")]
            LEUMICARD_INVALID_CAR_NUMBER = 485,
            [System.ComponentModel.DescriptionAttribute("MISSING_SPEEDOMETER")]
            MISSING_SPEEDOMETER = 486,
            [System.ComponentModel.DescriptionAttribute("J49_JUST_IN_ASH_TERM_TYPE_2")]
            J49_JUST_IN_ASH_TERM_TYPE_2 = 487,
            [System.ComponentModel.DescriptionAttribute("PHASE_REQUEST_2_MUST_HAVE_ORIGIN_DETAILS")]
            PHASE_REQUEST_2_MUST_HAVE_ORIGIN_DETAILS = 488,
            [System.ComponentModel.DescriptionAttribute("DALKAN_CARD_ALLOWED_FOR_TRANSACTION")]
            DALKAN_CARD_ALLOWED_FOR_TRANSACTION = 489,
            [System.ComponentModel.DescriptionAttribute("DALKAN_DELEK_CLUB_DELEK_CARD_ALLOWED_IN_DELEK_TERMINAL")]
            DALKAN_DELEK_CLUB_DELEK_CARD_ALLOWED_IN_DELEK_TERMINAL = 490,
            [System.ComponentModel.DescriptionAttribute("CONVERSION_TRANSACTION_MUST_HAVE_FIELDS_06_09_51")]
            CONVERSION_TRANSACTION_MUST_HAVE_FIELDS_06_09_51 = 491,
            [System.ComponentModel.DescriptionAttribute("CONVERSION_TRANSACTION_RELATION_CURRENCY")]
            CONVERSION_TRANSACTION_RELATION_CURRENCY = 492,
            [System.ComponentModel.DescriptionAttribute("ERR_IMPROVEMENT_TRANSACTION")]
            ERR_IMPROVEMENT_TRANSACTION = 493,
            [System.ComponentModel.DescriptionAttribute("ERR_RETAILER_NUMBER_CHANGE")]
            ERR_RETAILER_NUMBER_CHANGE = 494,
            [System.ComponentModel.DescriptionAttribute("MISSING_FALLBACK_AUTH")]
            MISSING_FALLBACK_AUTH = 495,
            [System.ComponentModel.DescriptionAttribute("ERR_FOREIGN_FOR_CREDIT_CODE")]
            ERR_FOREIGN_FOR_CREDIT_CODE = 496,
            [System.ComponentModel.DescriptionAttribute("ERR_INDX_PAYMENT_DIFFRENT_FORM_CURRENCY_376")]
            ERR_INDX_PAYMENT_DIFFRENT_FORM_CURRENCY_376 = 497,
            [System.ComponentModel.DescriptionAttribute("LOCAL_ISR_CARD_SEPERATOR_NOT_IN_18_POS")]
            LOCAL_ISR_CARD_SEPERATOR_NOT_IN_18_POS = 498,
            /// <summary>
            /// Separate from ERR_PINPAD_UserCancelled (705) and ERR_PINPAD_TransactionCancelled
            /// (704). A test for cancellation that compares against one of these values does not
            /// match the others.
            /// </summary>
            [System.ComponentModel.DescriptionAttribute("ERR_CANCLE_BY_USER")]
            ERR_CANCLE_BY_USER = 500,
            [System.ComponentModel.DescriptionAttribute("FORCE_REVESAL")]
            FORCE_REVESAL = 503,
            [System.ComponentModel.DescriptionAttribute("MISMATCH_BETWEEN_PANENTRYMODE_AND_PAN")]
            MISMATCH_BETWEEN_PANENTRYMODE_AND_PAN = 504,
            [System.ComponentModel.DescriptionAttribute("ERROR_IN_TRAN_TYPE_FIELD")]
            ERROR_IN_TRAN_TYPE_FIELD = 505,
            [System.ComponentModel.DescriptionAttribute("ERROR_IN_ECI_FIELD")]
            ERROR_IN_ECI_FIELD = 506,
            [System.ComponentModel.DescriptionAttribute("AMOUNT_LARG_FROM_AUTH_AMOUNT")]
            AMOUNT_LARG_FROM_AUTH_AMOUNT = 507,
            [System.ComponentModel.DescriptionAttribute("IPAY_AMOUNT_LARG_THEN_TRANS_AMOUNT")]
            IPAY_AMOUNT_LARG_THEN_TRANS_AMOUNT = 508,
            [System.ComponentModel.DescriptionAttribute("ERR_DURING_ADD_RECORD_TO_TRAN_FILE")]
            ERR_DURING_ADD_RECORD_TO_TRAN_FILE = 509,
            [System.ComponentModel.DescriptionAttribute("ERR_START_FILE_IS_NOT_CORRECT")]
            ERR_START_FILE_IS_NOT_CORRECT = 510,
            [System.ComponentModel.DescriptionAttribute("ERR_DURING_READ_RECORD_FROM_TRAN_FILE")]
            ERR_DURING_READ_RECORD_FROM_TRAN_FILE = 511,
            [System.ComponentModel.DescriptionAttribute("ERR_NO_PERMIT_TO_ENTER_AUTH_NUMNER")]
            ERR_NO_PERMIT_TO_ENTER_AUTH_NUMNER = 512,
            /// <summary>
            /// The three negatives, -100, -99 and -98, are declared after 512 but sort apart from
            /// it. Enum.GetValues orders by unsigned magnitude, and -99 as a bit pattern is
            /// 0xFFFFFF9D, larger than 2000. So these three come last there, in the order -100,
            /// -99, -98. A signed test such as code &lt; 0 picks them out.
            /// </summary>
            [System.ComponentModel.DescriptionAttribute("ERR_EXCEPTION")]
            ERR_EXCEPTION = -99,
            [System.ComponentModel.DescriptionAttribute("DORIT_OPEN_QUESTION")]
            DORIT_OPEN_QUESTION = -100,
            [System.ComponentModel.DescriptionAttribute("ERROR_IN_NEG_FILE")]
            ERROR_IN_NEG_FILE = -98,
            /// <summary>
            /// 551–567 are all defined, with ERR_INCORRECT_FIELD55 and ERR_TANDEM among the
            /// ERR_RESPONSE_NOT_SUIT_ members. The digits in these names are not the values:
            /// ERR_RESPONSE_NOT_SUIT_MISSING_FIELD18 is 554.
            /// </summary>
            [System.ComponentModel.DescriptionAttribute("ERR_RESPONSE_NOT_SUIT")]
            ERR_RESPONSE_NOT_SUIT = 551,
            [System.ComponentModel.DescriptionAttribute("ERR_INCORRECT_FIELD55")]
            ERR_INCORRECT_FIELD55 = 552,
            [System.ComponentModel.DescriptionAttribute("ERR_TANDEM")]
            ERR_TANDEM = 553,
            [System.ComponentModel.DescriptionAttribute("ERR_RESPONSE_NOT_SUIT_MISSING_FIELD18")]
            ERR_RESPONSE_NOT_SUIT_MISSING_FIELD18 = 554,
            [System.ComponentModel.DescriptionAttribute("ERR_RESPONSE_NOT_SUIT_MISSING_FIELD25")]
            ERR_RESPONSE_NOT_SUIT_MISSING_FIELD25 = 555,
            [System.ComponentModel.DescriptionAttribute("ERR_RESPONSE_NOT_SUIT_MISSING_FIELD37")]
            ERR_RESPONSE_NOT_SUIT_MISSING_FIELD37 = 556,
            [System.ComponentModel.DescriptionAttribute("ERR_RESPONSE_NOT_SUIT_MISSING_FIELD42")]
            ERR_RESPONSE_NOT_SUIT_MISSING_FIELD42 = 557,
            [System.ComponentModel.DescriptionAttribute("ERR_RESPONSE_NOT_SUIT_MISSING_FIELD43")]
            ERR_RESPONSE_NOT_SUIT_MISSING_FIELD43 = 558,
            [System.ComponentModel.DescriptionAttribute("ERR_RESPONSE_NOT_SUIT_MISSING_FIELD39")]
            ERR_RESPONSE_NOT_SUIT_MISSING_FIELD39 = 559,
            [System.ComponentModel.DescriptionAttribute("ERR_RESPONSE_NOT_SUIT_MISSING_FIELD38")]
            ERR_RESPONSE_NOT_SUIT_MISSING_FIELD38 = 560,
            [System.ComponentModel.DescriptionAttribute("ERR_RESPONSE_NOT_SUIT_MISSING_FIELD48")]
            ERR_RESPONSE_NOT_SUIT_MISSING_FIELD48 = 561,
            [System.ComponentModel.DescriptionAttribute("ERR_RESPONSE_NOT_SUIT_MISSING_FIELD06_09_51")]
            ERR_RESPONSE_NOT_SUIT_MISSING_FIELD06_09_51 = 562,
            [System.ComponentModel.DescriptionAttribute("ERR_RESPONSE_NOT_SUIT_FIELD43")]
            ERR_RESPONSE_NOT_SUIT_FIELD43 = 563,
            [System.ComponentModel.DescriptionAttribute("ERR_RESPONSE_NOT_SUIT_MISSING_FIELD54")]
            ERR_RESPONSE_NOT_SUIT_MISSING_FIELD54 = 564,
            [System.ComponentModel.DescriptionAttribute("ERR_RESPONSE_NOT_SUIT_FIELD25")]
            ERR_RESPONSE_NOT_SUIT_FIELD25 = 565,
            [System.ComponentModel.DescriptionAttribute("ERR_RESPONSE_NOT_SUIT_MISSING_FIELD90_119")]
            ERR_RESPONSE_NOT_SUIT_MISSING_FIELD90_119 = 566,
            [System.ComponentModel.DescriptionAttribute("ERR_RESPONSE_NOT_SUIT_2_PHASE_REQUEST")]
            ERR_RESPONSE_NOT_SUIT_2_PHASE_REQUEST = 567,
            /// <summary>
            /// Pinpad codes span 700–731, with 727 and 728 unused. Not every value here is a
            /// failure: PINPAD_APPROVED (729) and PINPAD_APPROVED_AGAINST_ASH_DECISION (730) sit
            /// inside the range. A rule that treats any 700–731 code as an error would misreport
            /// those two.
            /// </summary>
            [System.ComponentModel.DescriptionAttribute("ERR_PINPAD_DECLINE")]
            ERR_PINPAD_DECLINE = 700,
            [System.ComponentModel.DescriptionAttribute("ERR_IN_PINPAD")]
            ERR_IN_PINPAD = 701,
            [System.ComponentModel.DescriptionAttribute("ERR_PIN_PAD_COM")]
            ERR_PIN_PAD_COM = 702,
            [System.ComponentModel.DescriptionAttribute("ERR_PINPAD_TransactionError")]
            ERR_PINPAD_TransactionError = 703,
            [System.ComponentModel.DescriptionAttribute("ERR_PINPAD_TransactionCancelled")]
            ERR_PINPAD_TransactionCancelled = 704,
            [System.ComponentModel.DescriptionAttribute("ERR_PINPAD_UserCancelled")]
            ERR_PINPAD_UserCancelled = 705,
            [System.ComponentModel.DescriptionAttribute("ERR_PINPAD_UserTimeout")]
            ERR_PINPAD_UserTimeout = 706,
            [System.ComponentModel.DescriptionAttribute("ERR_PINPAD_UserCardRemoved")]
            ERR_PINPAD_UserCardRemoved = 707,
            [System.ComponentModel.DescriptionAttribute("ERR_PINPAD_UserRetriesExceeded")]
            ERR_PINPAD_UserRetriesExceeded = 708,
            [System.ComponentModel.DescriptionAttribute("ERR_PINPAD_PINPadTimeout")]
            ERR_PINPAD_PINPadTimeout = 709,
            [System.ComponentModel.DescriptionAttribute("ERR_PINPAD_PINPadCommsError")]
            ERR_PINPAD_PINPadCommsError = 710,
            [System.ComponentModel.DescriptionAttribute("ERR_PINPAD_PINPadMessageError")]
            ERR_PINPAD_PINPadMessageError = 711,
            [System.ComponentModel.DescriptionAttribute("ERR_PINPAD_PINPadNotInitialized")]
            ERR_PINPAD_PINPadNotInitialized = 712,
            [System.ComponentModel.DescriptionAttribute("ERR_PINPAD_PINPadCardReadError")]
            ERR_PINPAD_PINPadCardReadError = 713,
            [System.ComponentModel.DescriptionAttribute("ERR_PINPAD_ReaderTimeout")]
            ERR_PINPAD_ReaderTimeout = 714,
            [System.ComponentModel.DescriptionAttribute("ERR_PINPAD_ReaderCommsError")]
            ERR_PINPAD_ReaderCommsError = 715,
            [System.ComponentModel.DescriptionAttribute("ERR_PINPAD_ReaderMessageError")]
            ERR_PINPAD_ReaderMessageError = 716,
            [System.ComponentModel.DescriptionAttribute("ERR_PINPAD_HostMessageError")]
            ERR_PINPAD_HostMessageError = 717,
            [System.ComponentModel.DescriptionAttribute("ERR_PINPAD_HostConfigError")]
            ERR_PINPAD_HostConfigError = 718,
            [System.ComponentModel.DescriptionAttribute("ERR_PINPAD_HostKeyError")]
            ERR_PINPAD_HostKeyError = 719,
            [System.ComponentModel.DescriptionAttribute("ERR_PINPAD_HostConnectError")]
            ERR_PINPAD_HostConnectError = 720,
            [System.ComponentModel.DescriptionAttribute("ERR_PINPAD_HostTransmitError")]
            ERR_PINPAD_HostTransmitError = 721,
            [System.ComponentModel.DescriptionAttribute("ERR_PINPAD_HostReceiveError")]
            ERR_PINPAD_HostReceiveError = 722,
            [System.ComponentModel.DescriptionAttribute("ERR_PINPAD_HostTimeout")]
            ERR_PINPAD_HostTimeout = 723,
            [System.ComponentModel.DescriptionAttribute("ERR_PINPAD_PINVerificationNotSupportedByCard")]
            ERR_PINPAD_PINVerificationNotSupportedByCard = 724,
            [System.ComponentModel.DescriptionAttribute("ERR_PINPAD_PINVerificationFailed")]
            ERR_PINPAD_PINVerificationFailed = 725,
            [System.ComponentModel.DescriptionAttribute("ERR_PINPAD_SetConfiguration")]
            ERR_PINPAD_SetConfiguration = 726,
            [System.ComponentModel.DescriptionAttribute("PINPAD_APPROVED")]
            PINPAD_APPROVED = 729,
            [System.ComponentModel.DescriptionAttribute("PINPAD_APPROVED_AGAINST_ASH_DECISION")]
            PINPAD_APPROVED_AGAINST_ASH_DECISION = 730,
            [System.ComponentModel.DescriptionAttribute("ERR_PINPAD_CardNotEntered")]
            ERR_PINPAD_CardNotEntered = 731,
            /// <summary>
            /// DEFAULT (777) and GENERAL_ERROR (999) stand outside every band. Despite its name,
            /// DEFAULT is not default(ErrorCode): that is 0, which reads as OK or RESPONSE_CODE_00.
            /// </summary>
            [System.ComponentModel.DescriptionAttribute("DEFAULT")]
            DEFAULT = 777,
            [System.ComponentModel.DescriptionAttribute("GENERAL_ERROR")]
            GENERAL_ERROR = 999,
           
            /// <summary>
            /// ASH_MESSAGE_ members run 1001–1063 with only 1058 unused. Their descriptions drop
            /// the ASH_MESSAGE_ prefix, so "INSERT_SWIPE_TAP" belongs to
            /// ASH_MESSAGE_INSERT_SWIPE_TAP. Strip or add the prefix when moving between names and
            /// descriptions.
            /// </summary>
            [System.ComponentModel.DescriptionAttribute("INSERT_SWIPE_TAP")]
            ASH_MESSAGE_INSERT_SWIPE_TAP = 1001,
            [System.ComponentModel.DescriptionAttribute("SWIPE_TAP")]
            ASH_MESSAGE_SWIPE_TAP = 1002,
            [System.ComponentModel.DescriptionAttribute("SWIPE_INSERT")]
            ASH_MESSAGE_SWIPE_INSERT = 1003,
            [System.ComponentModel.DescriptionAttribute("INSERT_CARD")]
            ASH_MESSAGE_INSERT_CARD = 1004,
            [System.ComponentModel.DescriptionAttribute("TAP_INSERT_CARD")]
            ASH_MESSAGE_TAP_INSERT_CARD = 1005,
            [System.ComponentModel.DescriptionAttribute("TAP")]
            ASH_MESSAGE_TAP = 1006,
            [System.ComponentModel.DescriptionAttribute("REMOVE_CRAD")]
            ASH_MESSAGE_REMOVE_CRAD = 1007,
            [System.ComponentModel.DescriptionAttribute("SWIPE_CARD_AGAIN")]
            ASH_MESSAGE_SWIPE_CARD_AGAIN = 1008,
            [System.ComponentModel.DescriptionAttribute("USE_MAGNETIC_READER")]
            ASH_MESSAGE_USE_MAGNETIC_READER = 1009,
            [System.ComponentModel.DescriptionAttribute("OPTION_NOT_ALLOWED_FOR_MERCHANT")]
            ASH_MESSAGE_OPTION_NOT_ALLOWED_FOR_MERCHANT = 1010,
            [System.ComponentModel.DescriptionAttribute("PLEASE_WAIT_DO_NOT_REMOVE_CARD")]
            ASH_MESSAGE_PLEASE_WAIT_DO_NOT_REMOVE_CARD = 1011,
            [System.ComponentModel.DescriptionAttribute("CARD_ERROR")]
            ASH_MESSAGE_CARD_ERROR = 1012,
            [System.ComponentModel.DescriptionAttribute("UNRECOGNIZED_CARD")]
            ASH_MESSAGE_UNRECOGNIZED_CARD = 1013,
            [System.ComponentModel.DescriptionAttribute("ACTIVATE_SESSION_TO_SHVA")]
            ASH_MESSAGE_ACTIVATE_SESSION_TO_SHVA = 1014,
            [System.ComponentModel.DescriptionAttribute("ACTIVATE_SESSION_TO_SHVA_NEG")]
            ASH_MESSAGE_ACTIVATE_SESSION_TO_SHVA_NEG = 1015,
            [System.ComponentModel.DescriptionAttribute("INVALID_CREDIT_TERMS_FOR_CARD")]
            ASH_MESSAGE_INVALID_CREDIT_TERMS_FOR_CARD = 1016,
            [System.ComponentModel.DescriptionAttribute("NO_AUTH_FOR_CURRENCY")]
            ASH_MESSAGE_NO_AUTH_FOR_CURRENCY = 1017,
            [System.ComponentModel.DescriptionAttribute("INVALID_CARD_NUMBER")]
            ASH_MESSAGE_INVALID_CARD_NUMBER = 1018,
            [System.ComponentModel.DescriptionAttribute("CARD_NOT_ALLOWED_FOR_TERMINAL")]
            ASH_MESSAGE_CARD_NOT_ALLOWED_FOR_TERMINAL = 1019,
            [System.ComponentModel.DescriptionAttribute("CARD_NOT_ALLOWED_FOR_TRANSACTION")]
            ASH_MESSAGE_CARD_NOT_ALLOWED_FOR_TRANSACTION = 1020,
            [System.ComponentModel.DescriptionAttribute("OUT_OF_RANGE_CARD_NUMBER")]
            ASH_MESSAGE_OUT_OF_RANGE_CARD_NUMBER = 1021,
            [System.ComponentModel.DescriptionAttribute("CLUB_CODE_OUT_OF_RANGE")]
            ASH_MESSAGE_CLUB_CODE_OUT_OF_RANGE = 1022,
            [System.ComponentModel.DescriptionAttribute("INVALID_ISSUER_CODE")]
            ASH_MESSAGE_INVALID_ISSUER_CODE = 1023,
            [System.ComponentModel.DescriptionAttribute("INVALID_BRAND_CODE")]
            ASH_MESSAGE_INVALID_BRAND_CODE = 1024,
            [System.ComponentModel.DescriptionAttribute("INVALID_VEHICLE_NUMBER")]
            ASH_MESSAGE_INVALID_VEHICLE_NUMBER = 1025,
            [System.ComponentModel.DescriptionAttribute("CARD_EXPIRED")]
            ASH_MESSAGE_CARD_EXPIRED = 1026,
            [System.ComponentModel.DescriptionAttribute("ENTER_ADD_ON_PARAM")]
            ASH_MESSAGE_ENTER_ADD_ON_PARAM = 1027,
            [System.ComponentModel.DescriptionAttribute("ENTER_LAST_3_DGTS_ON_CARD_BACK")]
            ASH_MESSAGE_ENTER_LAST_3_DGTS_ON_CARD_BACK = 1028,
            [System.ComponentModel.DescriptionAttribute("ENTER_LAST_4_DGTS_PRNTD_ON_CARD")]
            ASH_MESSAGE_ENTER_LAST_4_DGTS_PRNTD_ON_CARD = 1029,
            [System.ComponentModel.DescriptionAttribute("ENTER_ID_CHECK_DGTS")]
            ASH_MESSAGE_ENTER_ID_CHECK_DGTS = 1030,
            [System.ComponentModel.DescriptionAttribute("INVALID_ID")]
            ASH_MESSAGE_INVALID_ID = 1031,
            [System.ComponentModel.DescriptionAttribute("INVALID_ID_TRY_AGAIN")]
            ASH_MESSAGE_INVALID_ID_TRY_AGAIN = 1032,
            [System.ComponentModel.DescriptionAttribute("PLEASE_ENTER_COSTOMERS_ADDRESS")]
            ASH_MESSAGE_PLEASE_ENTER_COSTOMERS_ADDRESS = 1033,
            [System.ComponentModel.DescriptionAttribute("FORCE_OR_GO_ONLINE")]
            ASH_MESSAGE_FORCE_OR_GO_ONLINE = 1034,
            [System.ComponentModel.DescriptionAttribute("TYPE_F1_FOR_AUTHORIZATION_REQUEST")]
            ASH_MESSAGE_TYPE_F1_FOR_AUTHORIZATION_REQUEST = 1035,
            [System.ComponentModel.DescriptionAttribute("CALL")]
            ASH_MESSAGE_CALL = 1036,
            [System.ComponentModel.DescriptionAttribute("AUTHORIZATION_CODE")]
            ASH_MESSAGE_AUTHORIZATION_CODE = 1037,
            [System.ComponentModel.DescriptionAttribute("DECLINED")]
            ASH_MESSAGE_DECLINED = 1038,
            [System.ComponentModel.DescriptionAttribute("NO_COMMUNICATION")]
            ASH_MESSAGE_NO_COMMUNICATION = 1039,
            [System.ComponentModel.DescriptionAttribute("DECLINE_INVALID_CVV2_ID")]
            ASH_MESSAGE_DECLINE_INVALID_CVV2_ID = 1040,
            [System.ComponentModel.DescriptionAttribute("DECLINE_INVALID_CARD_FOR_CHAIN")]
            ASH_MESSAGE_DECLINE_INVALID_CARD_FOR_CHAIN = 1041,
            [System.ComponentModel.DescriptionAttribute("DECLINE_INVALID_CAVV_UCAF")]
            ASH_MESSAGE_DECLINE_INVALID_CAVV_UCAF = 1042,
            [System.ComponentModel.DescriptionAttribute("DECLINE_INVALID_AVS")]
            ASH_MESSAGE_DECLINE_INVALID_AVS = 1043,
            [System.ComponentModel.DescriptionAttribute("CARD_STOLEN_PICKUP")]
            ASH_MESSAGE_CARD_STOLEN_PICKUP = 1044,
            [System.ComponentModel.DescriptionAttribute("CARD_BLOCKED")]
            ASH_MESSAGE_CARD_BLOCKED = 1045,
            [System.ComponentModel.DescriptionAttribute("COUNTERFEIT_CARD_PICKUP")]
            ASH_MESSAGE_COUNTERFEIT_CARD_PICKUP = 1046,
            [System.ComponentModel.DescriptionAttribute("INVALID_BALANCE_CODE")]
            ASH_MESSAGE_INVALID_BALANCE_CODE = 1047,
            [System.ComponentModel.DescriptionAttribute("DECLINE_INSUFFICIENT_POINTS_OTHER_BENEFITS")]
            ASH_MESSAGE_DECLINE_INSUFFICIENT_POINTS_OTHER_BENEFITS = 1048,
            [System.ComponentModel.DescriptionAttribute("WAIT_FOR_AUTH")]
            ASH_MESSAGE_WAIT_FOR_AUTH = 1049,
            [System.ComponentModel.DescriptionAttribute("APPROVED_REMOVE_CARD")]
            ASH_MESSAGE_APPROVED_REMOVE_CARD = 1050,
            [System.ComponentModel.DescriptionAttribute("TYPE_CREDIT_CARD_AUTH_NUMBER")]
            ASH_MESSAGE_TYPE_CREDIT_CARD_AUTH_NUMBER = 1051,
            [System.ComponentModel.DescriptionAttribute("WRONGE_VARSION")]
            ASH_MESSAGE_WRONGE_VARSION = 1052,
            [System.ComponentModel.DescriptionAttribute("INVALID_TRANSACTION_DATA")]
            ASH_MESSAGE_INVALID_TRANSACTION_DATA = 1053,
            [System.ComponentModel.DescriptionAttribute("PLEASE_INITIATE_TERMINAL")]
            ASH_MESSAGE_PLEASE_INITIATE_TERMINAL = 1054,
            [System.ComponentModel.DescriptionAttribute("CARD_NOT_SUPPORTED_SVC")]
            ASH_MESSAGE_CARD_NOT_SUPPORTED_SVC = 1055,
            [System.ComponentModel.DescriptionAttribute("INVALID_ACQUIRER")]
            ASH_MESSAGE_INVALID_ACQUIRER = 1056,
            [System.ComponentModel.DescriptionAttribute("INVALID_PARAMETER_SET")]
            ASH_MESSAGE_INVALID_PARAMETER_SET = 1057,
            [System.ComponentModel.DescriptionAttribute("DECLINE_TOP_UP_CARD")]
            ASH_MESSAGE_DECLINE_TOP_UP_CARD = 1059,
            [System.ComponentModel.DescriptionAttribute("INVALID_IPAY_TRANSACTION_DATA")]
            ASH_MESSAGE_INVALID_IPAY_TRANSACTION_DATA = 1060,
            [System.ComponentModel.DescriptionAttribute("NO_AUTH_FOR_TRANS")]
            ASH_MESSAGE_NO_AUTH_FOR_TRANS = 1061,
            /// <summary>
            /// This member and the two after it end the enum. ASH_MESSAGE_INVALID_UID keeps the
            /// ASH_MESSAGE_ prefix in its description, unlike the rest of the band.
            /// ASH_MESSAGE_ERR_APPLICATIVE jumps to 2000, the largest positive code, with 1064–1999
            /// unused.
            /// </summary>
            [System.ComponentModel.DescriptionAttribute("PLEASE_ENTER_COSTOMERS_ZIP_CODE")]
            ASH_MESSAGE_PLEASE_ENTER_COSTOMERS_ZIP_CODE = 1062,
            //UID invalid UID
            [System.ComponentModel.DescriptionAttribute("ASH_MESSAGE_INVALID_UID")]
            ASH_MESSAGE_INVALID_UID = 1063,
            //Applicative err 2000
            [System.ComponentModel.DescriptionAttribute("ERR_APPLICATIVE")]
            ASH_MESSAGE_ERR_APPLICATIVE = 2000
        }

        /// <summary>
        /// None is -1, so default(Fallback) and an unassigned Fallback field are 0, which is
        /// BrandNotPresent, not None. Code that means "no fallback" has to assign None explicitly.
        /// </summary>
        public enum Fallback
        {
            [System.ComponentModel.DescriptionAttribute("None")]
            None = -1,
            [System.ComponentModel.DescriptionAttribute("Brand Not Present")]
            BrandNotPresent = 0,
            [System.ComponentModel.DescriptionAttribute("Technical")]
            Technical = 1
        }

        /// <summary>
        /// Names ISO 8583 data elements by element number, so (int)Iso8583Fields.RRN is 37 and
        /// addresses element 37. Unlike the enums above, these members carry no descriptions. Only
        /// the elements listed here have names; numbers such as 5, 8 or 10 cast to unnamed values.
        /// </summary>
        public enum Iso8583Fields
        {
            /// <summary>
            /// 0 is not a bitmap position. It names the message type indicator that comes before
            /// the bitmap, so a walk over bitmap bits 1–128 does not reach MTI.
            /// </summary>
            MTI = 0,
            /// <summary>
            /// In ISO 8583, bit 1 of the primary bitmap signals that a secondary bitmap follows.
            /// Elements 65–128 can appear only when it does.
            /// </summary>
            Bitmap = 1,
            PAN = 2,
            tran_type = 3,
            trans_amount = 4,
            Conversion_amount = 6,
            Trans_date_time = 7,
            Conversion_date = 9,
            System_trace_no = 11,
            expiration_date = 14,
            MCC = 18,
            Pos_entry_mode = 22,
            card_seq_number = 23,
            /// <summary>
            /// Two members have response-like names: response_code is element 25 and F39_response
            /// is element 39. They are different elements, so the number, not the word, decides
            /// which one is read.
            /// </summary>
            response_code = 25,
            track_2_data = 35,
            RRN = 37,
            authorization_no = 38,
            F39_response = 39,
            retailer = 41,
            comp_retailer_num = 42,
            auth_code = 43,
            dsp_messages = 47,
            additional_data = 48,
            currency = 49,
            conversion_currency = 51,
            Security = 53,
            additional_amounts = 54,
            EMV_data = 55,
            Credit_terms_defs = 57,
            Special_payment_terms = 58,
            message_specs = 59,
            ashreason = 60,
            pos_data = 61,
            /// <summary>
            /// First member above 64. It and every later member (104, 111–127) need the secondary
            /// bitmap in the message.
            /// </summary>
            original_data = 90,
            addendum1_settl = 104,
            addendum1 = 111,
            Rav_sapak_mutav = 112,
            addendum2 = 113,
            Special_info = 114,
            Software_details = 115,
            Test_fiels = 116,
            special_pan_entry_desc = 117,
            addendum2_settl = 118,
            Two_phase_request = 119,
            AVS = 120,
            addendum_P2PE = 121,
            addendum3_settl = 122,
            addendum4_settl = 123,
            Ashrait_decision = 124,
            addendum6_settl = 126,
            /// <summary>
            /// 127 is the largest member. Element 128, the last slot a secondary bitmap can flag,
            /// has no name here.
            /// </summary>
            petrol = 127		//Field127|Full PAN|
        }

        /// <summary>
        /// These values are not bit flags: Both is 0, not Client | Seller (3).
        /// HasFlag(ReceiptCategory.Both) returns true for every value, since x &amp; 0 is always 0.
        /// A test for "client copy included" must compare against Both and Client directly.
        /// default(ReceiptCategory) is Both.
        /// </summary>
        public enum ReceiptCategory
        {
            [System.ComponentModel.DescriptionAttribute("Client & Seller")]
            Both = 0,

            [System.ComponentModel.DescriptionAttribute("Client")]
            Client = 1,

            [System.ComponentModel.DescriptionAttribute("Seller")]
            Seller = 2

        }

        /// <summary>
        /// None (-1) and NoTimer (0) are distinct values. default(ShvaTimerType) and an unassigned
        /// field are NoTimer, so only an explicit assignment yields None. ParameterFromShva (1) and
        /// ShvaTimeParameter (2) differ in value, so a switch must handle each one.
        /// </summary>
        public enum ShvaTimerType
        {
            None = -1,
            NoTimer = 0,
            ParameterFromShva = 1,              //TimerFromShvaParameter
            ShvaTimeParameter = 2,          //TimerFromShvaParameter
        }

        /// <summary>
        /// None is -1 and the first real member is 1. So 0, the value of default(SubCommand) and of
        /// any unassigned field, matches no member: Enum.IsDefined returns false for it and
        /// ToString gives "0". A test for "no sub-command" must accept both 0 and None, or code
        /// must assign None explicitly.
        /// </summary>
        public enum SubCommand
        {
            None = -1,
            CallSwitchParameters = 1,
            CallEvtetecTechnicianServer = 2,
            SendLogsToFtp = 3,
            CallCertificatesServer = 4,
            CallReportsServer = 5
        }

        /// <summary>
        /// Creates an instance with no state. Nothing needs one, because every nested enum is
        /// reached through the type name.
        /// </summary>
        public Enums()
        {
        }
    }
}
