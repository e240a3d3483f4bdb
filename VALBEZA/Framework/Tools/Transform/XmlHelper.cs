/*
 * Converts objects to and from XML text with XmlSerializer. Both directions catch every exception
 * and return an empty string or default(T) instead, so callers see a failure the same way as empty
 * input.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace VALBEZA.Framework.Tools.Transform
{
    public static class XmlHelper
    {
        public static string ObjectToXml(Object obj)
        {
            try
            {
                // obj.GetType() throws on a null argument, which the catch turns into an empty
                // string.
                var xmlSerializer = new XmlSerializer(obj.GetType());
                var settings = new XmlWriterSettings
                        {
                            Encoding = Encoding.UTF8,
                            Indent = false,
                            OmitXmlDeclaration = false
                        };

                using (var textWriter = new StringWriter())
                {
                    using (XmlWriter xmlWriter = XmlWriter.Create(textWriter, settings))
                    {
                        xmlSerializer.Serialize(xmlWriter, obj);
                    }
                    // The text is read only after the XmlWriter is disposed, which flushes it. The
                    // declaration says utf-16, because a writer over a StringWriter takes its
                    // encoding from the StringWriter, not from the UTF8 setting.
                    return textWriter.ToString();
                }
            }
            catch (Exception )
            {
                return string.Empty;
            }

        }
                                                     
        public static T Deserialize<T>(string xml)
        {
            try
            {
                if(string.IsNullOrEmpty(xml))
                    return default(T);

                var xmlSerializer = new XmlSerializer(typeof(T));
                using (var textReader = new StringReader(xml))
                {
                    using (var xmlReader = new XmlTextReader(textReader))
                    {
                        // A null resolver stops the reader from fetching external DTDs or
                        // entities.
                        xmlReader.XmlResolver = null;
                        return (T)xmlSerializer.Deserialize(xmlReader);
                    }
                }
            }
            catch (Exception )
            {
                return default(T);
            }
        }
    }
}
