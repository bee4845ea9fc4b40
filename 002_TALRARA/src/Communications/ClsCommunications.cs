using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Xml;
using TALRARA.Common;
using log4net;

namespace TALRARA.Communications
{
    /// <summary>
    /// Both entry points share these static fields, so two calls running at once would see each
    /// other's file paths and credentials.
    /// </summary>
    static class ClsCommunications
    {
        private static string _userName = string.Empty;
        private static string _password = string.Empty;

        static private string _outFile = string.Empty;
        static private string _inFile = string.Empty;

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Sends the input XML as a proxy message of the given type and writes the reply, or the
        /// error body, to outputFile. Returns false when inputFile or the cached credentials are
        /// empty, or on failure.
        /// </summary>
        internal static bool Communications(string inputFile, string outputFile, string messageType)
        {
            //used to make a generic message
            try
            {
                _inFile = inputFile;
                _outFile = outputFile;
                _userName = CacheManager.Username;
                _password = CacheManager.Password;
                // The cache is cleared after the credentials are copied, so each entered username
                // and password serves one call only; a second call returns false until they are
                // entered again.
                CacheManager.Username = string.Empty;
                CacheManager.Password = string.Empty;
                // Only the input path and the credentials are checked; outputFile is used as
                // given.
                if (inputFile != "" && _userName != "" && _password != "")
                {
                    return SendMessage(messageType);
                }
            }
            catch (Exception e)
            {
                modComm.HandleException(e, "Communications", true);
            }
            return false;
        }

        /// <summary>
        /// Same credential handling as the generic overload, but it builds an attachment message
        /// from attachPath and attachName.
        /// </summary>
        internal static bool Communications(string inputFile, string outputFile, string attachPath, string attachName)
        {
            //used for attachments
            try
            {
                _inFile = inputFile;
                _outFile = outputFile;
                _userName = CacheManager.Username;
                _password = CacheManager.Password;
                CacheManager.Username = string.Empty;
                CacheManager.Password = string.Empty;
                if (inputFile != "" && _userName != "" && _password != "")
                {
                    return ProcessAttachment(attachPath, attachName);
                }
            }
            catch (Exception e)
            {
                modComm.HandleException(e, "Communications", true);
            }
            return false;
        }

        /// <summary>
        /// Flow: load _inFile, ask DMS for the account number, post the SOAP message, write the
        /// reply to _outFile.
        /// </summary>
        private static bool SendMessage(string messageType)
        {
            var inputMessage = new XmlDocument();
            inputMessage.Load(_inFile);
            var tmp = new clsMessageTemp();

            //Read DMS accountnum and Merge Account
            //GM nows requires that the account number be an authorized number from XPERS
            //we now look for the account number in DMS rather than using the account number
            //from the GMWBA.xml file.  this allows for dealers to change DMS systems without
            //calling IT everytime.

            //create a new domain so as to not have an already loaded dll for the DMS instance.
            AppDomain domain = AppDomain.CreateDomain("Read DMS Files");
            //runs the call to the DMS to fetch the account number in a seperate domain to prevent dll locking
            TALRARA.DMS.DMSAccess proxy2 = (TALRARA.DMS.DMSAccess)domain.CreateInstanceAndUnwrap(System.Reflection.Assembly.GetExecutingAssembly().FullName, typeof(TALRARA.DMS.DMSAccess).FullName);
            String ACCT_Num = proxy2.Get_ACCT_Num();
            // Unloading releases the DMS assemblies loaded for this lookup. ACCT_Num is a string,
            // so it is marshaled by value and stays usable after the unload.
            AppDomain.Unload(domain);
            // Null means DMS gave no account number; the user sees an error and no request is
            // sent.
            if (ACCT_Num == null)
            {
                String sCaption = "Error finding account number";
                String sMessage = "Failed to find account number in data directory";
                FormManager.ShowErrorDialog(sCaption, sMessage, null);
                return false;
            }

            // Only this exact declaration (lowercase utf-8, double quotes) is removed before the
            // document is embedded; any other form stays in the payload.
            string message = tmp.CreateProxyMessage(ACCT_Num, GWMConfigManager.Settings.BACCode, _userName, _password, messageType,
                                                     inputMessage.InnerXml.Replace("<?xml version=\"1.0\" encoding=\"utf-8\"?>", ""));
            HttpWebRequest request;
            //To determine the environment of the application, we look at a key value pair in the config file
            //that is only set in the Prodution GWM.exe.config file.  If the configuration value is not there
            //or is not true then we consider the environment to be pre-prod.
            bool prodEnvironment;
            // A missing or unparsable value leaves pre-prod. bool.TryParse accepts "true" in any
            // case, but "1" or "yes" still mean pre-prod.
            if (!bool.TryParse(ConfigurationManager.AppSettings["ProdEnvironment"], out prodEnvironment))
            {
                prodEnvironment = false;
            }
            if (prodEnvironment)
            {
                // When OemProxyUrl is set, it overrides both defaults and the environment flag has
                // no effect.
                request = (HttpWebRequest)WebRequest.Create(ConfigurationManager.AppSettings["OemProxyUrl"] ?? "https://prod.proxyhost.example/Services/GmProxy/AsiGmProxyService.svc");
            }
            else
            {
                request = (HttpWebRequest)WebRequest.Create(ConfigurationManager.AppSettings["OemProxyUrl"] ?? "https://preprod.proxyhost.example/Services/GmProxy/AsiGmProxyService.svc");
            }
            // ContentLength must be the UTF-8 byte count, not the string length: "é" is 1 char but
            // 2 bytes.
            byte[] buffer = Encoding.UTF8.GetBytes(message);
            request.ContentType = "text/xml";
            request.Method = "Post";
            request.Headers.Add("SOAPAction",
                                "http://tempuri.org/IAsiGmProxyService/GetVehicleServiceHistory");
            request.ContentLength = buffer.Length;
            // The whole body is written before GetResponse. The write must match ContentLength
            // exactly.
            Stream stream = request.GetRequestStream();
            stream.Write(buffer, 0, buffer.Length);
            stream.Close();
            WebResponse resp = null;
            try
            {
                resp = request.GetResponse();
                //GET Reply Text
                var receiveStream = resp.GetResponseStream();
                if (receiveStream != null)
                {
                    using (var reader = new StreamReader(receiveStream))
                    {
                        TextWriter tw = new StreamWriter(_outFile);
                        using (tw)
                        {
                            // Entities are turned back into characters. Because &amp; is replaced
                            // first, "&amp;lt;" ends up as "<".
                            tw.Write(reader.ReadToEnd().Replace("&amp;", "&").Replace("&lt;", "<").Replace("&gt;", ">"));
                        }
                    }
                }
            }
            catch (WebException ex)
            {
                try
                {
                    using (WebResponse response = ex.Response)
                    {
                        Stream errorStream = response.GetResponseStream();
                        if (errorStream != null)
                        {
                            StringBuilder sb = new StringBuilder();
                            string text = null;
                            using (StreamReader streamreader = new StreamReader(errorStream))
                            {
                                text = streamreader.ReadToEnd();
                            }
                            TextWriter tw = new StreamWriter(_outFile);
                            using (tw)
                            {
                                // The escaped XML declaration is dropped and &lt;/&gt; are
                                // unescaped; &amp; is left as it is here.
                                tw.Write(text.Replace("&lt;?xml version=\"1.0\" encoding=\"UTF-8\"?&gt;", "").Replace("&lt;", "<").Replace("&gt;", ">").Trim());
                            }
                            // This fault text is taken as a credential rejection. The prompt asks
                            // the user to retry, and the credentials must be entered again because
                            // the cache was cleared.
                            if (text.Contains("{100} Forbidden."))
                            {
                                FormManager.ShowMessageDialog("Username/Password Error", false, false, "The username or password was entered incorrectly.  Click OK to try again.", null);
                                return false;
                            }
                            sb.AppendLine("GWM Communcations Error");
                            sb.AppendLine("Acount Num = " + GWMConfigManager.Settings.BACCode);
                            sb.AppendLine(text);
                            log.Error(sb.ToString());
                            // Thrown so the catch below hands it to HandleException with the text
                            // in the message.
                            throw new SystemException(text);
                        }
                    }
                }
                catch (Exception ex2)
                {
                    // The last argument is false when the exception text contains "Fault>", so
                    // SOAP faults are handled with false and other errors with true.
                    modComm.HandleException(ex2, "Communications",
                                                               !ex2.ToString().Contains("Fault>"));
                }
                // Every WebException that does not hit the Forbidden branch ends here with true.
                return true;

            }
            catch (Exception exc)
            {
                modComm.HandleException(exc, "Communications", true);
                return false;
            }
            // Reached only after GetResponse succeeded.
            resp.Close();

            return true;
        }

        private static bool ProcessAttachment(string attachPath, string attachName)
        {
            try
            {
                var inputMessage = new XmlDocument();
                inputMessage.Load(_inFile);
                var tmp = new clsMessageTemp();
                //Read DMS accountnum and Merge Account
                //GM nows requires that the account number be an authorized number from XPERS
                //we now look for the account number in DMS rather than using the account number
                //from the GMWBA.xml file.  this allows for dealers to change DMS systems without
                //calling IT everytime.

                //create a new domain so as to not have an already loaded dll for the DMS instance.
                AppDomain domain = AppDomain.CreateDomain("Read DMS Files");
                //runs the call to the DMS to fetch the account number in a seperate domain to prevent dll locking
                TALRARA.DMS.DMSAccess proxy2 = (TALRARA.DMS.DMSAccess)domain.CreateInstanceAndUnwrap(System.Reflection.Assembly.GetExecutingAssembly().FullName, typeof(TALRARA.DMS.DMSAccess).FullName);
                String ACCT_Num = proxy2.Get_ACCT_Num();
                AppDomain.Unload(domain);

                // A fresh GUID per call gives a multipart boundary that will not collide with one
                // from an earlier message.
                string boundary = "----=" + Guid.NewGuid();

                //We need to get a new messageID so there is a loop link prevention between asiGM and BAC
                string newMessage = tmp.CreateGMAttacmentMessage(_userName, _password,
                    inputMessage.InnerXml.Replace("<?xml version=\"1.0\" encoding=\"utf-8\"?>", ""),
                    attachName, attachPath, boundary);

                // The same UTF-8 bytes, without a byte-order mark, that a StreamWriter would write.
                byte[] sentAttachment = Encoding.UTF8.GetBytes(newMessage);

                // The message type is fixed to "ProcessAttachment", and the attachment message
                // travels as its UTF-8 bytes.
                string message = tmp.CreateAttachmentProxyMessage(ACCT_Num,
                    GWMConfigManager.Settings.BACCode, _userName, _password,
                    "ProcessAttachment", sentAttachment);

                HttpWebRequest request;
                //To determine the environment of the application, we look at a key value pair in the config file
                //that is only set in the Prodution GWM.exe.config file.  If the configuration value is not there
                //or is not true then we consider the environment to be pre-prod.
                bool prodEnvironment;
                if (!bool.TryParse(ConfigurationManager.AppSettings["ProdEnvironment"], out prodEnvironment))
                {
                    prodEnvironment = false;
                }
                if (prodEnvironment)
                {
                    request = (HttpWebRequest)WebRequest.Create(ConfigurationManager.AppSettings["OemProxyUrl"] ?? "https://prod.proxyhost.example/Services/GmProxy/AsiGmProxyService.svc");
                }
                else
                {
                    request = (HttpWebRequest)WebRequest.Create(ConfigurationManager.AppSettings["OemProxyUrl"] ?? "https://preprod.proxyhost.example/Services/GmProxy/AsiGmProxyService.svc");
                }
                byte[] buffer = Encoding.UTF8.GetBytes(message);
                request.ContentType = "text/xml";
                request.Method = "Post";
                request.Headers.Add("SOAPAction",
                                    "http://tempuri.org/IAsiGmProxyService/GetVehicleServiceHistory");
                request.ContentLength = buffer.Length;
                Stream stream = request.GetRequestStream();
                stream.Write(buffer, 0, buffer.Length);
                stream.Close();
                WebResponse resp = null;
                try
                {
                    resp = request.GetResponse();
                    //GET Reply Text
                    var receiveStream = resp.GetResponseStream();
                    if (receiveStream != null)
                    {
                        using (var reader = new StreamReader(receiveStream))
                        {
                            TextWriter tw = new StreamWriter(_outFile);
                            using (tw)
                            {
                                // Unlike SendMessage, &amp; is kept in the stored reply.
                                tw.Write(reader.ReadToEnd().Replace("&lt;", "<").Replace("&gt;", ">"));
                            }
                        }
                    }
                }
                catch (WebException ex)
                {
                    try
                    {
                        using (WebResponse response = ex.Response)
                        {
                            Stream errorStream = response.GetResponseStream();
                            if (errorStream != null)
                            {
                                StringBuilder sb = new StringBuilder();
                                string text = null;
                                using (StreamReader streamreader = new StreamReader(errorStream))
                                {
                                    text = streamreader.ReadToEnd();
                                }
                                TextWriter tw = new StreamWriter(_outFile);
                                using (tw)
                                {
                                    tw.Write(text.Replace("&lt;?xml version=\"1.0\" encoding=\"UTF-8\"?&gt;", "").Replace("&lt;", "<").Replace("&gt;", ">").Trim());
                                }
                                if (text.Contains("{100} Forbidden."))
                                {
                                    FormManager.ShowMessageDialog("Username/Password Error", false, false, "The username or password was entered incorrectly.  Click OK to try again.", null);
                                    return false;
                                }
                                sb.AppendLine("GWM Communcations Error");
                                sb.AppendLine("Acount Num = " + GWMConfigManager.Settings.BACCode);
                                sb.AppendLine(text);
                                log.Error(sb.ToString());
                                throw new SystemException(text);
                            }
                        }
                    }
                    catch (Exception ex2)
                    {
                        modComm.HandleException(ex2, "Communications",
                                                                   !ex2.ToString().Contains("Fault>"));
                    }
                    return true;

                }
                catch (Exception exc)
                {
                    modComm.HandleException(exc, "Communications", true);
                    return false;
                }
                resp.Close();

                return true;
            }
            catch (Exception ex2)
            {
                // Covers failures before the request, such as loading _inFile, the DMS lookup or
                // building the messages.
                modComm.HandleException(ex2, "Communications", true);
                return false;
            }
        }
    }
}
