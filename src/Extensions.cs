/*
 * Serializes objects to indented XML without a declaration and offers small string helpers. The
 * Request serializer walks every property through TypeDescriptor and turns each value into text.
 * It then runs the text through a chain of filters: empty and "-1" values are dropped, "0" is
 * dropped except for listed names, and many names are written only for certain Command codes or
 * values. The EMV_Output serializer writes every property with non-empty text. Failures are
 * reported through GlobalObject.Log once it exists, TryParseXml checks well-formedness, and
 * SplitInParts cuts a string into fixed-length pieces.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace AlvaVo
{
    public static class Extensions
    {
        /// <summary>
        /// Builds a Request element with one child per property that passes the filters below. Only
        /// string properties can be written, plus BlockNumber and BlockSize, which are written as
        /// invariant-culture integers.
        /// </summary>
        public static string ToXml(this Request request)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            StringBuilder sb = new StringBuilder();
            settings.OmitXmlDeclaration = settings.Indent = true;
            settings.IndentChars = "\t";

            using (XmlWriter writer = XmlWriter.Create(sb, settings))
            {
                writer.WriteStartElement("Request");
                foreach (PropertyDescriptor item in TypeDescriptor.GetProperties(request))
                {
                    // Any exception while reading or converting one property, such as a non-string
                    // value hitting the string cast, skips that property only, and the loop
                    // continues with the next one.
                    try
                    {
                        // SessionNumber is written under its DisplayName, which TypeDescriptor
                        // takes from a DisplayNameAttribute when one is present; every other
                        // element uses the property name.
                        string name = item.Name == "SessionNumber" ? item.DisplayName : item.Name;
                        object value = item.GetValue(request);
                        string requestValue = "";

                        if (value != null)
                        {
                            if (name == "BlockNumber" || name == "BlockSize")
                            {
                                requestValue = ((int)value).ToString(CultureInfo.InvariantCulture);
                            }
                            else if (name == "PossibleCreditTerms")
                            {
                                // PossibleCreditTerms is written as fixed text rather than as its
                                // records.
                                requestValue = "PossibleCreditTerms Records";
                            }
                            else
                            {
                                requestValue = (string)value;
                                requestValue = requestValue.Trim();

                                // For a Command containing "001", SkipDoubleTranCheck is kept only
                                // when it is "1"; any other value becomes empty and is dropped at
                                // the next check.
                                if (name == "SkipDoubleTranCheck" && request.Command.Contains("001") && requestValue != "1")
                                    requestValue = "";
                            }
                        }

                        // Empty text, a missing name or "-1" means the property is not sent; for
                        // example, a Pan of "  " trims to "" and is skipped.
                        bool skip = requestValue == "" || string.IsNullOrEmpty(name)
                                  || (requestValue == "-1");

                        if (skip) continue;

                        // A "0" value is dropped unless the name contains one of these substrings
                        // or is exactly Surcharge. For example, "0" in EnableFullPAN is kept
                        // because the name contains "Enable", while "0" in BlockNumber matches
                        // none of them and is dropped.
                        skip = requestValue == "0"
                            && !name.Contains("BlockIdleSwipe")
                            && !name.Contains("Enable")
                            && !name.Contains("BlockDoubleTrans")
                            && !name.Contains("AccessControl")
                            && !name.Contains("CardInside")
                            && !name.Contains("MustTranSteps")
                            && !name.Contains("BlockAutoSwitchBatchDelete")
                            && !name.Contains("PinpadLock")
                            && !name.Contains("SkipDoubleTranCheck")
                            && !name.Contains("ShvaTimerType")
                            && !name.Contains("EntryMode")
                            && !name.Contains("Button")
                            && !name.Contains("gFileName")
                            && !name.Contains("Line")
                            && name != "Surcharge";

                        // A PanEntryMode of "100" is sent as "0", and skip is cleared so the
                        // rewritten value is written even though "0" is normally dropped.
                        if (name == "PanEntryMode" && requestValue == "100")
                        {
                            requestValue = "0";
                            skip = false;
                        }

                        // For commands 005 to 008, FileNo and CurrentRecord are sent even when
                        // they are "0".
                        if (skip && (request.Command == "005" || request.Command == "006" || request.Command == "007" || request.Command == "008")
                            && (name == "FileNo" || name == "CurrentRecord"))
                            skip = false;

                        // Final gate: most listed configuration names are sent only when Command
                        // contains "013". SkipDoubleTranCheck is also allowed for "001", and
                        // AddendumSettl, Pan and CardHash are allowed only for "001". The Check
                        // and AllowCardInside flags are sent only when "1", and ContinueJ2 only
                        // when "1" or "2". Contains is a substring test, so a Command such as
                        // "0013" matches both "001" and "013".
                        if (!skip
                            && (name == "EntryMode" || name != "" || request.Command.Contains("001"))
                            && (name != "AddendumSettl" || request.Command.Contains("001"))
                            && (name != "Pan" || request.Command.Contains("001"))
                            && (name != "CardHash" || request.Command.Contains("001"))
                            && (name != "SwitchEnabled" || request.Command.Contains("013"))
                            && (name != "SwitchName" || request.Command.Contains("013"))
                            && (name != "SwitchId" || request.Command.Contains("013"))
                            && (name != "CardEntryTimeout" || request.Command.Contains("013"))
                            && (name != "PinEntryTimeout" || request.Command.Contains("013"))
                            && (name != "EnableIdleSwipe" || request.Command.Contains("013"))
                            && (name != "EnableSmartSwipe" || request.Command.Contains("013"))
                            && (name != "IdleSwipeAddress" || request.Command.Contains("013"))
                            && (name != "BlockDoubleTrans" || request.Command.Contains("013"))
                            && (name != "AccessControl" || request.Command.Contains("013"))
                            && (name != "EnableFullPAN" || request.Command.Contains("013"))
                            && (name != "CardInside" || request.Command.Contains("013"))
                            && (name != "EnableTranSteps" || request.Command.Contains("013"))
                            && (name != "EnableTransSteps" || request.Command.Contains("013"))
                            && (name != "MustTranSteps" || request.Command.Contains("013"))
                            && (name != "BlockAutoSwitchBatchDelete" || request.Command.Contains("013"))
                            && (name != "PinpadLock" || request.Command.Contains("013"))
                            && (name != "SkipDoubleTranCheck"
                                || request.Command.Contains("013") || request.Command.Contains("001"))
                            && (name != "ShvaTime" || request.Command.Contains("013"))
                            && (name != "ShvaTimerType" || request.Command.Contains("013"))
                            && (name != "CheckShva" || requestValue == "1")
                            && (name != "CheckSwitch" || requestValue == "1")
                            && (name != "CheckTMS" || requestValue == "1")
                            && (name != "CheckEvtetecHost" || requestValue == "1")
                            && (name != "CheckReportServer" || requestValue == "1")
                            && (name != "CheckCertServer" || requestValue == "1")
                            && (name != "AllowCardInsideBefore" || requestValue == "1")
                            && (name != "AllowCardInsideAfter" || requestValue == "1")
                            && (name != "ContinueJ2" || requestValue == "1" || requestValue == "2"))
                            writer.WriteElementString(name, requestValue);
                    }
                    catch
                    {
                    }
                }

                writer.WriteEndElement();
            }

            return sb.ToString();
        }

        /// <summary>
        /// Writes each property whose value is non-null with non-empty ToString text as a child of
        /// EMV_Output; any exception is logged and yields an empty string instead of partial XML.
        /// </summary>
        public static string ToXml(this EMV_Output output)
        {
            try
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                StringBuilder sb = new StringBuilder();
                settings.OmitXmlDeclaration = true;
                settings.Indent = true;
                settings.IndentChars = "\t";

                using (XmlWriter writer = XmlWriter.Create(sb, settings))
                {
                    writer.WriteStartElement("EMV_Output");
                    foreach (PropertyDescriptor item in TypeDescriptor.GetProperties(output))
                    {
                        string name = item.Name;
                        object objvalue = item.GetValue(output);

                        if (objvalue != null && !string.IsNullOrEmpty(objvalue.ToString()))
                            writer.WriteElementString(name, objvalue.ToString());
                    }

                    writer.WriteEndElement();
                }

                return sb.ToString();
            }
            catch (Exception ex)
            {
                if (GlobalObject.Log != null) GlobalObject.Log.Error(ex.Message, "ToXml(this EMV_Output output)", true);
                return "";
            }
        }

        /// <summary>
        /// Returns true when the text loads as a well-formed XML document. Otherwise it logs the
        /// parser message and returns false; the parsed document is discarded either way.
        /// </summary>
        public static bool TryParseXml(this string xml)
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.LoadXml(xml);
                return true;
            }
            catch (Exception ex)
            {
                if (GlobalObject.Log != null) GlobalObject.Log.Error(ex.Message, "TryParseXml(this string xml)", true);
                return false;
            }
        }

        /// <summary>
        /// Because this is an iterator, the null and length checks run only when enumeration
        /// starts, not at the call. Pieces are partLength long except the last: "abcdefg" with 3
        /// gives "abc", "def", "g", and an empty string yields nothing.
        /// </summary>
        public static IEnumerable<string> SplitInParts(string s, int partLength)
        {
            if (s == null)
            {
                if (GlobalObject.Log != null) GlobalObject.Log.Error("s == null", "SplitInParts", true);
                throw new ArgumentNullException("s");
            }
            if (partLength <= 0)
            {
                if (GlobalObject.Log != null) GlobalObject.Log.Error("Part length has to be positive.\n" + partLength, "SplitInParts", true);
                throw new ArgumentException("Part length has to be positive.", "partLength");
            }

            for (int i = 0; i < s.Length; i += partLength)
                yield return s.Substring(i, Math.Min(partLength, s.Length - i));
        }
    }
}
