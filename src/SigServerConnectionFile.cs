/*
 * Builds a semicolon-separated transaction-details line from a reply and writes it to a file. This
 * happens only when simulated transactions are enabled in the config and ResultCode, Status and
 * AshStatus all read "0". Each field starts from a fixed default and is replaced by the matching
 * tag's text when that tag is non-empty. Some values are then left-padded with zeros or shortened.
 */
using System;
using UtilsLib;

namespace AlvaVo
{
    class SigServerConnectionFile
    {
        public static void TransactionDetailsFile(string responseStr)
        {
            if (UtilsL.ConfigIniValue(UtilsL.ConfigIniType.Shva_Simulate_Transaction, "") == "1" &&
                UtilsL.GetStringBetweenTwoStrings(responseStr, "<ResultCode>", "</") == "0" &&
                UtilsL.GetStringBetweenTwoStrings(responseStr, "<Status>", "</") == "0" &&
                UtilsL.GetStringBetweenTwoStrings(responseStr, "<AshStatus>", "</") == "0")
            {
                #region
                // These defaults cover tags missing from the reply. The date and time always come
                // from the local clock, as yyyyMMdd and HHmm.
                var sPinpadTerminalNo = "A11223344";
                var sShvaTerminalId = "00960005";
                var sPosNumber = "001";
                var sCardSeqNumber = "004";
                var sTransDate = DateTime.Now.ToString("yyyyMMdd");
                var sTransTime = DateTime.Now.ToString("HHmm");
                var sPan = "4580";
                var sAmount = "00001000";
                var sTranType = "01";
                var sCreditTerms = "1";
                var sCurrency = "1";
                var sAuthManpikNo = "0000000";
                var sAuthCodeManpik = "00";
                var sBrand = "6";
                var sSolek = "2";

                // A match at index 0 is ignored, the same as no match. UtilsL.ReplaceAll swaps
                // double spaces for single ones, the text is split on spaces and the second token
                // becomes the terminal number. For example, "Voucher">Term  A55 x yields A55. An
                // empty second token keeps the default.
                var startOfVoucher = responseStr.IndexOf("\"Voucher\">", StringComparison.Ordinal);
                if(startOfVoucher >0)
                {
                    string responseout = UtilsL.ReplaceAll(responseStr.Substring(startOfVoucher), "  ", " ");
                    var resVoucher = responseout.Split(' ');
                    
                    if (resVoucher.Length > 1 && resVoucher[1] != "")
                    {
                        // if voucher is not empty
                        sPinpadTerminalNo = resVoucher[1];
                    }

                }

                // PadLeft only adds zeros and never truncates. TerminalId 1234 becomes 00001234,
                // while a value longer than eight characters is kept whole.
                if (UtilsL.GetStringBetweenTwoStrings(responseStr, "<TerminalId>", "</") != "")
                    sShvaTerminalId =
                        UtilsL.GetStringBetweenTwoStrings(responseStr, "<TerminalId>", "</").PadLeft(8, '0');

                // TermNo 7 becomes 007, and CardSeqNumber is padded to three characters the same
                // way.
                if (UtilsL.GetStringBetweenTwoStrings(responseStr, "<TermNo>", "</") != "")
                    sPosNumber = UtilsL.GetStringBetweenTwoStrings(responseStr, "<TermNo>", "</").PadLeft(3, '0');

                if (UtilsL.GetStringBetweenTwoStrings(responseStr, "<CardSeqNumber>", "</") != "")
                    sCardSeqNumber =
                        UtilsL.GetStringBetweenTwoStrings(responseStr, "<CardSeqNumber>", "</").PadLeft(3, '0');

                // Only the last four characters are kept, so 4580123412341234 becomes 1234. Four
                // or fewer characters stay as they are.
                if (UtilsL.GetStringBetweenTwoStrings(responseStr, "<Pan>", "</") != "")
                {
                    sPan = UtilsL.GetStringBetweenTwoStrings(responseStr, "<Pan>", "</");
                    if (sPan.Length > 4)
                        sPan = sPan.Substring(sPan.Length - 4);
                }

                // Amount 500 becomes 00000500.
                if (UtilsL.GetStringBetweenTwoStrings(responseStr, "<Amount>", "</") != "")
                {
                    sAmount = UtilsL.GetStringBetweenTwoStrings(responseStr, "<Amount>", "</");
                    sAmount = sAmount.PadLeft(8, '0');
                }

                if (UtilsL.GetStringBetweenTwoStrings(responseStr, "<TranType>", "</") != "")
                    sTranType = UtilsL.GetStringBetweenTwoStrings(responseStr, "<TranType>", "</").PadLeft(2, '0');

                if (UtilsL.GetStringBetweenTwoStrings(responseStr, "<CreditTerms>", "</") != "")
                    sCreditTerms = UtilsL.GetStringBetweenTwoStrings(responseStr, "<CreditTerms>", "</");
                // Without a Currency tag, the default 1 stays.
                if (UtilsL.GetStringBetweenTwoStrings(responseStr, "<Currency>", "</") != "")
                {
                    sCurrency = UtilsL.GetStringBetweenTwoStrings(responseStr, "<Currency>", "</");
                    // currency 376 maps to 1, any other currency to 2
                    sCurrency = sCurrency == "376" ? "1" : "2";
                }

                if (UtilsL.GetStringBetweenTwoStrings(responseStr, "<AuthManpikNo>", "</") != "")
                    sAuthManpikNo = UtilsL.GetStringBetweenTwoStrings(responseStr, "<AuthManpikNo>", "</");

                if (UtilsL.GetStringBetweenTwoStrings(responseStr, "<AuthCodeManpik>", "</") != "")
                    sAuthCodeManpik = UtilsL.GetStringBetweenTwoStrings(responseStr, "<AuthCodeManpik>", "</").PadLeft(2, '0');

                if (UtilsL.GetStringBetweenTwoStrings(responseStr, "<Brand>", "</") != "")
                    sBrand = UtilsL.GetStringBetweenTwoStrings(responseStr, "<Brand>", "</");

                if (UtilsL.GetStringBetweenTwoStrings(responseStr, "<Solek>", "</") != "")
                    sSolek = UtilsL.GetStringBetweenTwoStrings(responseStr, "<Solek>", "</");
                #endregion



                // Sixteen fields in a fixed order, including a literal 0 between AuthCodeManpik
                // and Brand.
                var transactionDetails = sPinpadTerminalNo + ";"
                          + sShvaTerminalId + ";"
                          + sPosNumber + ";"
                          + sCardSeqNumber + ";"
                          + sTransDate + ";"
                          + sTransTime + ";"
                          + sPan + ";"
                          + sAmount + ";"
                          + sTranType + ";"
                          + sCreditTerms + ";"
                          + sCurrency + ";"
                          + sAuthManpikNo + ";"
                          + sAuthCodeManpik + ";0;"
                          + sBrand + ";"
                          + sSolek;


               

                // WriteAllText replaces any existing content, so each qualifying reply overwrites
                // the previous line. The path comes from the SigServerTransactionDetails setting,
                // with CardoTransactionDetails.TXT passed as the second argument.
                System.IO.File.WriteAllText(UtilsL.ConfigIniValue(UtilsL.ConfigIniType.SigServerTransactionDetails, "CardoTransactionDetails.TXT"),
                    transactionDetails);
            }
        }
    }
}
