using System;
using UtilsLib;

namespace AlvaVo
{
    class SigServerConnectionFile
    {
        public static void TransactionDetailsFile(string r)
        {
            if (UtilsL.ConfigIniValue(UtilsL.ConfigIniType.Shva_Simulate_Transaction, "") == "1" &&
                UtilsL.GetStringBetweenTwoStrings(r, "<ResultCode>", "</") == "0" &&
                UtilsL.GetStringBetweenTwoStrings(r, "<Status>", "</") == "0" &&
                UtilsL.GetStringBetweenTwoStrings(r, "<AshStatus>", "</") == "0")
            {
                #region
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

                var startOfVoucher = r.IndexOf("\"Voucher\">", StringComparison.Ordinal);
                if(startOfVoucher >0)
                {
                    string responseout = UtilsL.ReplaceAll(r.Substring(startOfVoucher), "  ", " ");
                    var resVoucher = responseout.Split(' ');
                    
                    if (resVoucher.Length > 1 && resVoucher[1] != "")
                    {
                        // if voucher is not empty
                        sPinpadTerminalNo = resVoucher[1];
                    }

                }

                if (UtilsL.GetStringBetweenTwoStrings(r, "<TerminalId>", "</") != "")
                    sShvaTerminalId =
                        UtilsL.GetStringBetweenTwoStrings(r, "<TerminalId>", "</").PadLeft(8, '0');

                if (UtilsL.GetStringBetweenTwoStrings(r, "<TermNo>", "</") != "")
                    sPosNumber = UtilsL.GetStringBetweenTwoStrings(r, "<TermNo>", "</").PadLeft(3, '0');

                if (UtilsL.GetStringBetweenTwoStrings(r, "<CardSeqNumber>", "</") != "")
                    sCardSeqNumber =
                        UtilsL.GetStringBetweenTwoStrings(r, "<CardSeqNumber>", "</").PadLeft(3, '0');

                if (UtilsL.GetStringBetweenTwoStrings(r, "<Pan>", "</") != "")
                {
                    sPan = UtilsL.GetStringBetweenTwoStrings(r, "<Pan>", "</");
                    if (sPan.Length > 4)
                        sPan = sPan.Substring(sPan.Length - 4);
                }

                if (UtilsL.GetStringBetweenTwoStrings(r, "<Amount>", "</") != "")
                {
                    sAmount = UtilsL.GetStringBetweenTwoStrings(r, "<Amount>", "</");
                    sAmount = sAmount.PadLeft(8, '0');
                }

                if (UtilsL.GetStringBetweenTwoStrings(r, "<TranType>", "</") != "")
                    sTranType = UtilsL.GetStringBetweenTwoStrings(r, "<TranType>", "</").PadLeft(2, '0');

                if (UtilsL.GetStringBetweenTwoStrings(r, "<CreditTerms>", "</") != "")
                    sCreditTerms = UtilsL.GetStringBetweenTwoStrings(r, "<CreditTerms>", "</");
                if (UtilsL.GetStringBetweenTwoStrings(r, "<Currency>", "</") != "")
                {
                    sCurrency = UtilsL.GetStringBetweenTwoStrings(r, "<Currency>", "</");
                    // currency 376 maps to 1, any other currency to 2
                    sCurrency = sCurrency == "376" ? "1" : "2";
                }

                if (UtilsL.GetStringBetweenTwoStrings(r, "<AuthManpikNo>", "</") != "")
                    sAuthManpikNo = UtilsL.GetStringBetweenTwoStrings(r, "<AuthManpikNo>", "</");

                if (UtilsL.GetStringBetweenTwoStrings(r, "<AuthCodeManpik>", "</") != "")
                    sAuthCodeManpik = UtilsL.GetStringBetweenTwoStrings(r, "<AuthCodeManpik>", "</").PadLeft(2, '0');

                if (UtilsL.GetStringBetweenTwoStrings(r, "<Brand>", "</") != "")
                    sBrand = UtilsL.GetStringBetweenTwoStrings(r, "<Brand>", "</");

                if (UtilsL.GetStringBetweenTwoStrings(r, "<Solek>", "</") != "")
                    sSolek = UtilsL.GetStringBetweenTwoStrings(r, "<Solek>", "</");
                #endregion



                var ret = sPinpadTerminalNo + ";"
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


               

                System.IO.File.WriteAllText(UtilsL.ConfigIniValue(UtilsL.ConfigIniType.SigServerTransactionDetails, "CardoTransactionDetails.TXT"),
                    ret);
            }
        }
    }
}
