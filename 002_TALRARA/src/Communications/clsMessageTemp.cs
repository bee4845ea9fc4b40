using System;
using System.IO;
using System.Text;
using System.Xml;

namespace TALRARA.Communications
{
    /// <summary>
    /// Builds the SOAP requests posted to the OEM's proxy service.
    /// </summary>
    internal class clsMessageTemp
    {
        private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string ProxyNamespace = "http://tempuri.org/";

        /// <summary>
        /// The proxy request: a header with the DMS account number, BAC, user name, password and
        /// message type, and the STAR message as text in ProcessMessage/Message of the body.
        /// </summary>
        internal string CreateProxyMessage(string acctNum, string bac, string user, string pwd, string messageType, string bodyXml)
        {
            return CreateEnvelope(acctNum, bac, user, pwd, messageType, "Message", bodyXml);
        }

        /// <summary>
        /// The proxy request for an attachment: the same header, with the attachment message
        /// (CreateGMAttacmentMessage) in base64 in ProcessMessage/Payload of the body.
        /// </summary>
        internal string CreateAttachmentProxyMessage(string acctNum, string bac, string user, string pwd, string operation, byte[] payload)
        {
            return CreateEnvelope(acctNum, bac, user, pwd, operation, "Payload", Convert.ToBase64String(payload));
        }

        /// <summary>
        /// A multipart/related (XOP) message: first part a SOAP envelope with a WS-Security user
        /// name token and the STAR message, its "ReplaceMe" file content replaced by a reference
        /// to the second part, which holds the file in base64. attachPath is the file itself or
        /// the folder holding attachName.
        /// </summary>
        internal string CreateGMAttacmentMessage(string user, string pwd, string bodyXml, string attachName, string attachPath, string boundary)
        {
            string file = File.Exists(attachPath) ? attachPath : Path.Combine(attachPath, attachName);
            var xml = new StringBuilder();
            var settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = true;
            using (XmlWriter writer = XmlWriter.Create(xml, settings))
            {
                const string wsse = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
                writer.WriteStartElement("soap", "Envelope", SoapNamespace);
                writer.WriteStartElement("soap", "Header", SoapNamespace);
                writer.WriteStartElement("wsse", "Security", wsse);
                writer.WriteStartElement("UsernameToken", wsse);
                writer.WriteElementString("Username", wsse, user);
                writer.WriteElementString("Password", wsse, pwd);
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteStartElement("soap", "Body", SoapNamespace);
                writer.WriteRaw(bodyXml.Replace("ReplaceMe", "<xop:Include xmlns:xop=\"http://www.w3.org/2004/08/xop/include\" href=\"cid:attachment\"/>"));
                writer.WriteEndElement();
                writer.WriteEndElement();
            }

            var message = new StringBuilder();
            message.Append("MIME-Version: 1.0\r\n");
            message.Append("Content-Type: multipart/related; type=\"application/xop+xml\"; start=\"<message>\"; boundary=\"" + boundary + "\"\r\n\r\n");
            message.Append("--" + boundary + "\r\n");
            message.Append("Content-Type: application/xop+xml; charset=utf-8; type=\"text/xml\"\r\nContent-ID: <message>\r\n\r\n");
            message.Append(xml + "\r\n");
            message.Append("--" + boundary + "\r\n");
            message.Append("Content-Type: application/octet-stream\r\nContent-Transfer-Encoding: base64\r\nContent-ID: <attachment>\r\n");
            message.Append("Content-Disposition: attachment; filename=\"" + attachName + "\"\r\n\r\n");
            message.Append(Convert.ToBase64String(File.ReadAllBytes(file), Base64FormattingOptions.InsertLineBreaks) + "\r\n");
            message.Append("--" + boundary + "--\r\n");
            return message.ToString();
        }

        private static string CreateEnvelope(string acctNum, string bac, string user, string pwd, string messageType, string contentName, string content)
        {
            var xml = new StringBuilder();
            var settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = true;
            using (XmlWriter writer = XmlWriter.Create(xml, settings))
            {
                writer.WriteStartElement("soap", "Envelope", SoapNamespace);
                writer.WriteStartElement("soap", "Header", SoapNamespace);
                writer.WriteStartElement("ProxyHeader", ProxyNamespace);
                writer.WriteElementString("AccountNumber", ProxyNamespace, acctNum);
                writer.WriteElementString("BAC", ProxyNamespace, bac);
                writer.WriteElementString("UserName", ProxyNamespace, user);
                writer.WriteElementString("Password", ProxyNamespace, pwd);
                writer.WriteElementString("MessageType", ProxyNamespace, messageType);
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteStartElement("soap", "Body", SoapNamespace);
                writer.WriteStartElement("ProcessMessage", ProxyNamespace);
                writer.WriteElementString(contentName, ProxyNamespace, content);
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            return xml.ToString();
        }
    }
}
