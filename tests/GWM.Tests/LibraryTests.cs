/*
 * Exercises three library pieces directly, without a form. An error report is posted with Send and
 * checked through its reply text and through the report files written under the STANDIN_DIR
 * folder. Two WSE client filters are run over a hand-built SOAP envelope. Both filter tests share
 * Envelope, which wraps a header fragment and a fixed body, then pass the envelope to the filter's
 * ProcessMessage and inspect the header it leaves.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml;
using Microsoft.Web.Services3;
using Microsoft.Web.Services3.Design;
using Safe.Veltario.Common;
using TALRARA.CustomActionModifyAssertion;
using TALRARA.UsernameClientAssertion;
using Xunit;

namespace GWM.Tests
{
    public class LibraryTests
    {
        /// <summary>
        /// Builds the envelope text with the header fragment between the root tag and the body. The
        /// wsa prefix is declared on the root so a fragment may use it, and an empty fragment
        /// leaves the text with no header element.
        /// </summary>
        private static SoapEnvelope Envelope(string header)
        {
            SoapEnvelope envelope = new SoapEnvelope();
            envelope.LoadXml("<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:wsa=\"http://schemas.xmlsoap.org/ws/2004/08/addressing\">"
                + header + "<soap:Body><ProcessRepairOrder /></soap:Body></soap:Envelope>");
            return envelope;
        }

        [Fact]
        public void ErrorReportIsPostedToTheService()
        {
            // A fresh GUID makes the description unique, so the file search below can match only
            // the report this run sent, not one left by an earlier run.
            string description = "report " + Guid.NewGuid();
            ASIErrorSubmit submit = new ASIErrorSubmit { Acno = "123456", ERRORS = new Collection<ASIErrorItem>() };
            submit.ERRORS.Add(new ASIErrorItem { Code = -5, Description = description, Technicaldescription = "timeout" });

            submit.Send();

            Assert.Equal("Report received", submit.Responsetext);
            string reports = Path.Combine(Environment.GetEnvironmentVariable("STANDIN_DIR"), "oem", "errorreports");
            // Passes if any file in the folder holds the description between DESC tags. GetFiles
            // throws if the folder does not exist.
            Assert.Contains(Directory.GetFiles(reports), f => File.ReadAllText(f).Contains("<DESC>" + description + "</DESC>"));
        }

        [Fact]
        public void CustomActionFilterRewritesTheAction()
        {
            ClsCustomActionModifyAssertion assertion = new ClsCustomActionModifyAssertion();
            assertion.CustomActionModifyAssertion("ProcessRepairOrder");
            SoapEnvelope envelope = Envelope("<soap:Header><wsa:Action>ProcessMessage</wsa:Action></soap:Header>");

            assertion.CreateClientInputFilter(new FilterCreationContext()).ProcessMessage(envelope);

            // The header's first child is the wsa:Action element the fragment put there, so its
            // text shows what the input filter wrote.
            Assert.Equal("ProcessRepairOrder", envelope.Header.FirstChild.InnerText);
        }

        [Fact]
        public void UsernameFilterWritesTheToken()
        {
            ClsUsernameClientAssertion assertion = new ClsUsernameClientAssertion { Username = "dealer", Password = "secret" };
            SoapEnvelope envelope = Envelope("");

            assertion.CreateClientOutputFilter(new FilterCreationContext()).ProcessMessage(envelope);

            XmlNamespaceManager ns = new XmlNamespaceManager(envelope.NameTable);
            ns.AddNamespace("wsse", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd");
            XmlNode token = envelope.Header.SelectSingleNode("wsse:Security/wsse:UsernameToken", ns);
            Assert.Equal("dealer", token.SelectSingleNode("wsse:Username", ns).InnerText);
            Assert.Equal("secret", token.SelectSingleNode("wsse:Password", ns).InnerText);
        }
    }
}
