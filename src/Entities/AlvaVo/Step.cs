/*
 * Maps a Step XML element with StepCode, AP and repeated Line children to an object and back. The
 * two loading methods deserialize a string the same way; on failure they log the error together
 * with the input text and return null. ToXml writes the object back without an XML declaration or
 * namespace attributes, and returns null on failure.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using UtilsLib;

namespace AlvaVo.Entities.AlvaVo
{
    public class Step
    {
        #region Свойства
        public string StepCode { get; set; }
        public string AP { get; set; }
        /// <summary>
        /// Each array item becomes its own Line element directly under Step, with no wrapping
        /// element around the array.
        /// </summary>
        [XmlElement("Line")]
        public string[] Line { get; set; }
        #endregion
        #region Методы
        public static Step GetInstance(string data)
        {
            try
            {
                var sr = new StringReader(data);
                var xs = new XmlSerializer(typeof(Step));
                return (Step)xs.Deserialize(sr);
            }
            catch (Exception e)
            {
                if (GlobalObject.Log != null) GlobalObject.Log.Error(e.Message + "\r\n" + data, "GetInstance:", true);
                return null;
            }
        }

        public string ToXml()
        {
            try
            {
                var savedXmlNamespaces = new XmlSerializerNamespaces();
                // Mapping an empty prefix to nothing keeps the serializer from adding the default
                // xsi and xsd namespace declarations to the root.
                savedXmlNamespaces.Add(string.Empty, null);

                var xmlSerializer = new XmlSerializer(GetType());
                var xmlWriterSettings = new System.Xml.XmlWriterSettings { Indent = true, OmitXmlDeclaration = true };
                using (var memStm = new MemoryStream())
                using (var textWriter = System.Xml.XmlWriter.Create(memStm, xmlWriterSettings))
                {
                    xmlSerializer.Serialize(textWriter, this, savedXmlNamespaces);
                    memStm.Flush();
                    // The stream is rewound so the reader starts at the serialized text rather
                    // than at its end.
                    memStm.Seek(0, SeekOrigin.Begin);
                    StreamReader reader = new StreamReader(memStm);
                    return reader.ReadToEnd();
                }
                
            }
            catch (Exception err)
            {
                if (GlobalObject.Log != null) GlobalObject.Log.Error(err.Message, "ToXml()", true);
                return null;
            }
        }
 
        public static Step LoadFromXmlString(string xmlText)
        {
            try
            {
                var sr = new StringReader(xmlText);
                var xs = new XmlSerializer(typeof(Step));
                return xs.Deserialize(sr) as Step;
            }
            catch (Exception e)
            {
                if (GlobalObject.Log != null) GlobalObject.Log.Error(e.Message + "\r\n" + xmlText, "LoadFromXmlString:", true);
                return null;
            }

        }
        #endregion
    }
}
