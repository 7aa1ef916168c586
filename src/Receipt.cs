/*
 * Holds one receipt's fields as named, pre-built ReceiptField objects, plus three free-form string
 * slots. The constructor builds each of the 56 ReceiptField properties. Each call passes a key
 * string equal to the property's own name, a display label, a distinct integer and a
 * ReceiptCategory. Callers get a fully populated object from construction and can then read or
 * replace individual fields through the public setters. The ReceiptCategory import is what lets
 * the constructor write Both, Client and Seller without qualifying them.
 */
using System;

using static AlvaVo.Enums;

namespace AlvaVo
{
    /// <summary>
    /// Runtime serialization walks the auto-property backing fields, so every ReceiptField instance
    /// stored here must itself be serializable for the object graph to serialize.
    /// </summary>
    [Serializable]
    public class Receipt
    {
        public ReceiptField terminalName { get; set; }
        public ReceiptField terminalNumber { get; set; }
        public ReceiptField appVersion { get; set; }
        public ReceiptField comRetailerNum { get; set; }
        public ReceiptField transDateTime { get; set; }
        public ReceiptField cardName { get; set; }
        /// <summary>
        /// cardNumber and clientCardNumber are built with the same label text but opposite
        /// categories, Seller and Client. Which one a caller reads decides which side's card number
        /// it gets.
        /// </summary>
        public ReceiptField cardNumber { get; set; }
        public ReceiptField clientCardNumber { get; set; }
        public ReceiptField voucherNumber { get; set; }
        public ReceiptField uid { get; set; }
        public ReceiptField rrn { get; set; }
        public ReceiptField atc { get; set; }
        public ReceiptField cardSeqNumber { get; set; }
        public ReceiptField tsi { get; set; }
        public ReceiptField arc { get; set; }
        public ReceiptField tvr { get; set; }
        public ReceiptField tranType { get; set; }
        public ReceiptField authNo { get; set; }
        public ReceiptField authCodeManpik { get; set; }
        public ReceiptField panEntryMode { get; set; }
        public ReceiptField aid { get; set; }
        public ReceiptField creditTerms { get; set; }
        public ReceiptField transAmount { get; set; }
        public ReceiptField currency { get; set; }
        public ReceiptField conversionAmount { get; set; }
        public ReceiptField conversionCurrency { get; set; }
        public ReceiptField conversionRate { get; set; }
        public ReceiptField conversionProvider { get; set; }
        public ReceiptField noPayments { get; set; }
        public ReceiptField firstPayment { get; set; }
        public ReceiptField notFirstPayment { get; set; }
        public ReceiptField deferMonths { get; set; }
        public ReceiptField dueDate { get; set; }
        public ReceiptField tip { get; set; }
        public ReceiptField ipayAmount { get; set; }
        public ReceiptField ipayNumber { get; set; }
        public ReceiptField netAmount { get; set; }
        public ReceiptField cashbackAmount { get; set; }
        public ReceiptField dspBalance { get; set; }
        public ReceiptField dspF111 { get; set; }
        public ReceiptField lumpSum { get; set; }
        public ReceiptField clientSignature { get; set; }
        public ReceiptField clientPhone { get; set; }
        public ReceiptField constMsg { get; set; }
        public ReceiptField Pan { get; set; }
        public ReceiptField AddendumSettl { get; set; }
        public ReceiptField CardInside { get; set; }
        public ReceiptField CardHash { get; set; }
        public ReceiptField ExtraInfo { get; set; }
        public ReceiptField SwitchEnabled { get; set; }
        public ReceiptField SwitchName { get; set; }
        public ReceiptField SwitchStatus { get; set; }
        public ReceiptField SwitchId { get; set; }
        public ReceiptField CardEntryTimeout { get; set; }
        public ReceiptField PinEntryTimeout { get; set; }
        public ReceiptField SlipLang { get; set; }
        /// <summary>
        /// The three string properties sit outside the ReceiptField scheme and have no key, label,
        /// number or category.
        /// </summary>
        public string FreeXml { get; set; }
        public string ReceiptMerchantXML { get; set; }
        public string ReceiptCustomerXML { get; set; }

        /// <summary>
        /// Assignment order here does not follow declaration order; for example clientCardNumber is
        /// built before cardNumber. Nothing in this class depends on either order.
        /// </summary>
        public Receipt()
        {
            // The first argument is always the exact property name. A renamed property would leave
            // its key string stale unless both are changed together.
            terminalName            = new ReceiptField("terminalName", "שם מסוף", 1, ReceiptCategory.Both);
            terminalNumber          = new ReceiptField("terminalNumber", "מספר מסוף", 2, ReceiptCategory.Both);
            appVersion              = new ReceiptField("appVersion", "גרסת תוכנה", 3, ReceiptCategory.Both);
            comRetailerNum          = new ReceiptField("comRetailerNum", "מספר עסק בחברת האשראי", 4, ReceiptCategory.Both);
            transDateTime           = new ReceiptField("transDateTime", "תאריך ושעת העסקה", 5, ReceiptCategory.Both);
            cardName                = new ReceiptField("cardName", "שם כרטיס", 6, ReceiptCategory.Both);
            // This is the only field created with ReceiptCategory.Client; the card number's Seller
            // counterpart follows on the next line.
            clientCardNumber        = new ReceiptField("clientCardNumber", "מספר כרטיס", 7, ReceiptCategory.Client);
            cardNumber              = new ReceiptField("cardNumber", "מספר כרטיס", 8, ReceiptCategory.Seller);
            voucherNumber           = new ReceiptField("voucherNumber", "מספר שובר", 9, ReceiptCategory.Both);
            uid                     = new ReceiptField("uid", "UID", 10, ReceiptCategory.Both);
            rrn                     = new ReceiptField("rrn", "RRN", 11, ReceiptCategory.Both);
            atc                     = new ReceiptField("atc", "סידורי ש", 12, ReceiptCategory.Both);
            cardSeqNumber           = new ReceiptField("cardSeqNumber", "סידורי כ", 13, ReceiptCategory.Both);
            // tsi, arc and tvr are the only consecutive run marked Seller. Together with
            // cardNumber, clientSignature and clientPhone, that makes six Seller fields.
            tsi                     = new ReceiptField("tsi", "TSI", 14, ReceiptCategory.Seller);
            arc                     = new ReceiptField("arc", "ARC", 15, ReceiptCategory.Seller);
            tvr                     = new ReceiptField("tvr", "TVR", 16, ReceiptCategory.Seller);
            tranType                = new ReceiptField("tranType", "סוג עסקה", 17, ReceiptCategory.Both);
            authNo                  = new ReceiptField("authNo", "מספר אישור", 18, ReceiptCategory.Both);
            authCodeManpik          = new ReceiptField("authCodeManpik", "גורם מאשר", 19, ReceiptCategory.Both);
            panEntryMode            = new ReceiptField("panEntryMode", "אופן ביצוע העסקה", 20, ReceiptCategory.Both);
            aid                     = new ReceiptField("aid", "זיהוי יישום בשבב", 21, ReceiptCategory.Both);
            creditTerms             = new ReceiptField("creditTerms", "סוג אשראי", 22, ReceiptCategory.Both);
            transAmount             = new ReceiptField("transAmount", "סכום העסקה", 23, ReceiptCategory.Both);
            currency                = new ReceiptField("currency", "מטבע", 24, ReceiptCategory.Both);
            conversionAmount        = new ReceiptField("conversionAmount", "סכום העסקה לאחר המרה", 25, ReceiptCategory.Both);
            conversionCurrency      = new ReceiptField("conversionCurrency", "מטבע ההמרה", 26, ReceiptCategory.Both);
            conversionRate          = new ReceiptField("conversionRate", "שער המרה", 27, ReceiptCategory.Both);
            conversionProvider      = new ReceiptField("conversionProvider", "גורם המרה", 28, ReceiptCategory.Both);
            // noPayments is given 30 while firstPayment on the next line gets 29, so the integers
            // here do not increase in assignment order. Sorting by the integer puts firstPayment
            // ahead of noPayments.
            noPayments              = new ReceiptField("noPayments", "מספר תשלומים", 30, ReceiptCategory.Both);
            firstPayment            = new ReceiptField("firstPayment", "תשלום ראשון", 29, ReceiptCategory.Both);
            notFirstPayment         = new ReceiptField("notFirstPayment", "תשלום נוסף", 31, ReceiptCategory.Both);
            deferMonths             = new ReceiptField("deferMonths", "דחוי", 32, ReceiptCategory.Both);
            dueDate                 = new ReceiptField("dueDate", "חיוב במועד", 33, ReceiptCategory.Both);
            tip                     = new ReceiptField("tip", "תשר", 34, ReceiptCategory.Both);
            // netAmount receives 35 although it is declared after ipayAmount and ipayNumber. The
            // integer, not the declaration order, separates it from ipayAmount at 36.
            netAmount               = new ReceiptField("netAmount", "סכום נטו", 35, ReceiptCategory.Both);
            ipayAmount              = new ReceiptField("ipayAmount", "סכום הנחה בקניה", 36, ReceiptCategory.Both);
            ipayNumber              = new ReceiptField("ipayNumber", "מספר יחידות הטבה", 37, ReceiptCategory.Both);
            cashbackAmount          = new ReceiptField("cashbackAmount", "סכום במזומן", 38, ReceiptCategory.Both);
            lumpSum                 = new ReceiptField("lumpSum", "סה''כ", 39, ReceiptCategory.Both);
            // constMsg, dspBalance and dspF111 are passed an empty label string and still get
            // their own integers and the Both category.
            constMsg                = new ReceiptField("constMsg", "", 40, ReceiptCategory.Both);
            // clientSignature and clientPhone are both marked Seller, so only code filtering for
            // Seller or taking every field sees them.
            clientSignature         = new ReceiptField("clientSignature", "חתימת לקוח", 41, ReceiptCategory.Seller);
            clientPhone             = new ReceiptField("clientPhone", "מספר טלפון של לקוח", 42, ReceiptCategory.Seller);
            dspBalance              = new ReceiptField("dspBalance", "", 43, ReceiptCategory.Both);
            dspF111                 = new ReceiptField("dspF111", "", 44, ReceiptCategory.Both);
            // Pan is a separate field from cardNumber and clientCardNumber, with its own key and
            // number, and is marked Both.
            Pan                     = new ReceiptField("Pan", "Pan מספר כרטיס", 45, ReceiptCategory.Both);
            AddendumSettl           = new ReceiptField("AddendumSettl", "Addendum Settl", 46, ReceiptCategory.Both);
            // The numbering skips 47 between AddendumSettl at 46 and CardInside at 48. No two
            // fields share an integer.
            CardInside              = new ReceiptField("CardInside", "Card Inside", 48, ReceiptCategory.Both);
            CardHash                = new ReceiptField("CardHash", "Card Hash", 49, ReceiptCategory.Both);
            ExtraInfo               = new ReceiptField("ExtraInfo", "ExtraInfo", 50, ReceiptCategory.Both);
            // The numbering skips 51 between ExtraInfo at 50 and SwitchEnabled at 52. The last
            // value used is 58, on SlipLang.
            SwitchEnabled           = new ReceiptField("SwitchEnabled", "Switch Enabled", 52, ReceiptCategory.Both);
            SwitchName              = new ReceiptField("SwitchName", "Switch Name", 53, ReceiptCategory.Both);
            SwitchStatus            = new ReceiptField("SwitchStatus", "Switch Status", 54, ReceiptCategory.Both);
            SwitchId                = new ReceiptField("SwitchId", "Switch Id", 55, ReceiptCategory.Both);
            CardEntryTimeout        = new ReceiptField("CardEntryTimeout", "CardEntry Timeout", 56, ReceiptCategory.Both);
            PinEntryTimeout         = new ReceiptField("PinEntryTimeout", "PinEntry Timeout", 57, ReceiptCategory.Both);
            SlipLang                = new ReceiptField("SlipLang", "Slip Language", 58, ReceiptCategory.Both);
            // The string properties start as string.Empty rather than null, so a freshly
            // constructed Receipt can have them read or concatenated without a null check. The
            // public setters still allow null to be assigned later.
            FreeXml                 = string.Empty;
            ReceiptMerchantXML      = string.Empty;
            ReceiptCustomerXML      = string.Empty;
        }
    }
}
