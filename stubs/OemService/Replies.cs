// Stand-in for the OEM's proxy web service: the replies, STAR documents built from templates with the
// request's values, sent as text inside the SOAP response (the program un-escapes it into its reply file).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace OemService
{
    internal static class Replies
    {
        private const string Soap = "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>{0}</s:Body></s:Envelope>";
        private const string Response = "<ProcessMessageResponse xmlns=\"http://tempuri.org/\"><ProcessMessageResult>{0}</ProcessMessageResult></ProcessMessageResponse>";
        private const string FaultBody = "<s:Fault><faultcode>s:Client</faultcode><faultstring>{{{0}}} {1}</faultstring><detail><GmProxyFault xmlns=\"http://tempuri.org/\"><Fault>{1}</Fault><FaultNumber>{0}</FaultNumber><MoreInformation>{2}</MoreInformation></GmProxyFault></detail></s:Fault>";
        private const string Star = "<s:{0} xmlns:s=\"http://www.starstandards.org/STAR\" xmlns:gwm=\"http://www.gm.com/2006/GWM\"><s:ApplicationArea><s:Sender><s:CreatorNameCode>GM</s:CreatorNameCode><s:SenderNameCode>GM</s:SenderNameCode></s:Sender><s:CreationDateTime>{1}</s:CreationDateTime></s:ApplicationArea><s:DataArea>{2}</s:DataArea></s:{0}>";
        private const string Advisory = "<s:Show/><s:ServiceProcessingAdvisory><s:Header>{0}</s:Header></s:ServiceProcessingAdvisory>";
        private const string PreAuthOrder = "<s:Disposition><s:RepairOrder><s:DocumentId>{0}</s:DocumentId><s:VIN>{1}</s:VIN><s:RepairOrderOpenedDate>{2}</s:RepairOrderOpenedDate><s:WarrantyClaim><s:AuthorizationNumber>{3}</s:AuthorizationNumber></s:WarrantyClaim></s:RepairOrder></s:Disposition>";
        private const string StatusOrder = "<s:Disposition><s:RepairOrder><s:DocumentId>{0}</s:DocumentId><s:VIN>{1}</s:VIN><s:RepairOrderOpenedDate>{2}</s:RepairOrderOpenedDate><s:WarrantyClaim><s:Job><s:DispositionReason><s:DispositionStatus>{3}</s:DispositionStatus><s:DispositionReasonCodeDesc>{4}</s:DispositionReasonCodeDesc></s:DispositionReason></s:Job><s:AuthorizationNumber>{5}</s:AuthorizationNumber></s:WarrantyClaim></s:RepairOrder></s:Disposition>";
        private const string ReceiptDetail = "<s:Detail><s:DocumentId>{0}</s:DocumentId><s:VIN>{1}</s:VIN><s:JobNumber>{2}</s:JobNumber><s:ClaimType>{3}</s:ClaimType><s:ReturnedAmount>{4}</s:ReturnedAmount></s:Detail>";
        private const string SummaryHeader = "<s:SecondaryDealerNumber>{0}</s:SecondaryDealerNumber><s:DispositionCount>{1}</s:DispositionCount>{2}";
        private const string SummaryOrder = "<s:Disposition><s:ProcessDate>{0}</s:ProcessDate><s:RepairOrder><s:DocumentId>{1}</s:DocumentId><s:VIN>{2}</s:VIN><s:RepairOrderOpenedDate>{3}</s:RepairOrderOpenedDate><s:Odometer uom=\"{5}\">{6}</s:Odometer>{4}</s:RepairOrder></s:Disposition>";
        private const string SummaryClaim = "<s:WarrantyClaim><s:ClaimType>{0}</s:ClaimType><s:OEMClaimNumber>{1}</s:OEMClaimNumber><s:AdjustedInd>0</s:AdjustedInd><s:ToBePaidAmount currency=\"{2}\">{3}</s:ToBePaidAmount>{4}"
            + "<s:AuthorizationNumber>{5}</s:AuthorizationNumber><gwm:ClaimSourceCode>GWM</gwm:ClaimSourceCode><gwm:OEMClaimVersionNumber>1</gwm:OEMClaimVersionNumber></s:WarrantyClaim>";
        private const string SummaryJob = "<s:Job><s:JobNumber>{0}</s:JobNumber><s:OperationId>{1}</s:OperationId><s:AdjustedInd>0</s:AdjustedInd><s:ApprovedAmount currency=\"{2}\">{3}</s:ApprovedAmount><s:LaborAmount currency=\"{2}\">{4}</s:LaborAmount>"
            + "<s:PartsAmount currency=\"{2}\">{5}</s:PartsAmount><s:OtherAmount currency=\"{2}\">{6}</s:OtherAmount><s:PartHandlingAmount currency=\"{2}\">0.00</s:PartHandlingAmount>"
            + "<s:DispositionReason><s:DispositionStatus>Accepted and Paid</s:DispositionStatus><s:DispositionReasonCode>00</s:DispositionReasonCode><s:DispositionReasonCodeDesc>Claim accepted</s:DispositionReasonCodeDesc></s:DispositionReason></s:Job>";
        private const string AttachmentHeader = "<s:SecondaryDealerNumber>{0}</s:SecondaryDealerNumber><s:Disposition><s:RepairOrder><s:WarrantyClaim><s:OEMClaimNumber>{1}</s:OEMClaimNumber><s:AuthorizationNumber>{2}</s:AuthorizationNumber><gwm:Attachment><gwm:AttachmentId>{3}</gwm:AttachmentId><gwm:Filename>{4}</gwm:Filename></gwm:Attachment></s:WarrantyClaim></s:RepairOrder></s:Disposition>";

        /// <summary>Unwraps the proxy request, checks the user, answers by message type.</summary>
        internal static string Answer(string body)
        {
            var envelope = new XmlDocument();
            envelope.LoadXml(body);
            string user = Text(envelope, "//UserName");
            if (user == "" || !File.ReadLines(Program.Find("users.txt")).Where(l => !l.StartsWith("#")).Contains(user + ":" + Text(envelope, "//Password")))
                throw new ProxyFault("100", "Forbidden.", "The user name or password is not valid.");

            string type = Text(envelope, "//MessageType");
            if (type == "ProcessAttachment") return Reply(Attachment(Text(envelope, "//Payload"), Val(envelope, "//BAC")));
            var star = new XmlDocument();
            star.LoadXml(Text(envelope, "//Message"));
            switch (type)
            {
                case "ProcessPreRepairAuthorization": return Reply(PreAuth(star));
                case "GetPreRepairAuthorizationStatus": return Reply(PreAuthStatus(star));
                case "ProcessRepairOrder": return Reply(Claim(star, Val(envelope, "//BAC")));
                case "GetServiceProcessingAdvisory": return Reply(Summary(star));
                case "GetStandardCodes": return Reply(StandardCodes());
            }
            throw new ProxyFault("300", "Unknown message type.", type);
        }

        internal static string Fault(string number, string fault, string information)
        {
            // The program un-escapes &lt; and &gt; of a fault before reading it, so none may be left.
            return string.Format(Soap, string.Format(FaultBody, number, Esc(fault), Esc(information.Replace("<", "").Replace(">", ""))));
        }

        private static string Reply(string star)
        {
            return string.Format(Soap, string.Format(Response, Esc(star)));
        }

        private static string Document(string root, string dataArea)
        {
            return string.Format(Star, root, DateTime.Now.ToString("s"), dataArea);
        }

        /// <summary>Hands out an authorisation number for each repair order and remembers it.</summary>
        private static string PreAuth(XmlDocument star)
        {
            var header = new StringBuilder();
            foreach (XmlNode order in Orders(star))
            {
                string number = Program.Next(), id = Val(order, "Header/DocumentId"), vin = Val(order, "Header/Vehicle/VIN"), opened = Val(order, "Header/RepairOrderOpenedDate");
                Program.Append("preauths.txt", number, id, vin, opened);
                header.AppendFormat(PreAuthOrder, id, vin, opened, number);
            }
            return Document("ShowServiceProcessingAdvisory", string.Format(Advisory, header));
        }

        /// <summary>Approved for a number it handed out, else not found.</summary>
        private static string PreAuthStatus(XmlDocument star)
        {
            var header = new StringBuilder();
            foreach (XmlNode order in Orders(star))
            {
                string number = Val(order, ".//AuthorizationNumberCode");
                string[] found = Program.Records("preauths.txt").FirstOrDefault(r => r[0] == number);
                header.AppendFormat(StatusOrder, found?[1], found?[2], found?[3], found != null ? "Approved" : "Not Found",
                    found != null ? "Pre-repair authorization approved." : "No pre-repair authorization has this number.", number);
            }
            return Document("ShowServiceProcessingAdvisory", string.Format(Advisory, header));
        }

        /// <summary>
        /// Gives each repair order a claim number, remembers each job with its labour priced at the
        /// dealer's rate and the order's odometer, and acknowledges each job.
        /// </summary>
        private static string Claim(XmlDocument star, string bac)
        {
            var details = new StringBuilder();
            foreach (XmlNode order in Orders(star))
            {
                string claim = Program.Next(), id = Val(order, "Header/DocumentId"), vin = Val(order, "Header/Vehicle/VIN"), opened = Val(order, "Header/RepairOrderOpenedDate");
                string dealer = Val(order, "Header/Dealer/PartyId"), currency = order.SelectSingleNode(".//@currency")?.Value ?? "USD";
                if (dealer == "") dealer = bac;
                string mileage = Val(order, "Header/MileageIn"), uom = Esc((Nodes(order, "Header/MileageIn").Item(0) as XmlElement)?.GetAttribute("uom") ?? "");
                foreach (XmlNode job in Nodes(order, "Job"))
                {
                    decimal parts = Nodes(job, "ServiceParts").Cast<XmlNode>().Sum(p => Num(Text(p, "Price/UnitCost")) * Num(Text(p, "ItemQuantity")));
                    decimal other = Nodes(job, ".//TotalAmount").Cast<XmlNode>().Sum(a => Num(a.InnerText));
                    decimal labor = Nodes(job, "ServiceLabor").Cast<XmlNode>().Sum(l => Num(Text(l, "LaborAllowanceHours"))) * Rate(dealer);
                    string number = Val(job, "JobNumber"), type = Val(job, "WarrantyClaim/ClaimType");
                    Program.Append("claims.txt", DateTime.Today.ToString("yyyy-MM-dd"), dealer, claim, id, vin, opened, number, type,
                        Val(job, "ServiceLabor/LaborOperationId"), Money(parts), Money(other), Val(job, ".//AuthorizationNumberCode"), Esc(currency), Money(labor), mileage, uom);
                    details.AppendFormat(ReceiptDetail, id, vin, number, type, Money(parts + other + labor));
                }
            }
            return Document("ConfirmServiceAdvisoryReceipt", "<s:ServiceAdvisoryReceiptAcknowledgment>" + details + "</s:ServiceAdvisoryReceiptAcknowledgment>");
        }

        /// <summary>
        /// The claims received for the dealer in the week ending on the payment cycle end date (all of
        /// them without a date), each accepted and paid with the amounts it claimed: one WarrantyClaim a
        /// claim, holding its jobs, paid their sum, beside the odometer its repair order was sent with.
        /// </summary>
        private static string Summary(XmlDocument star)
        {
            string dealer = Val(star, "//SecondaryDealerNumber");
            DateTime end;
            bool dated = DateTime.TryParse(Text(star, "//PaymentCycleEndDate"), CultureInfo.InvariantCulture, DateTimeStyles.None, out end);
            string last = end.ToString("yyyy-MM-dd"), first = end.AddDays(-7).ToString("yyyy-MM-dd");
            var claims = Program.Records("claims.txt").Where(r => (dealer == "" || r[1] == dealer)
                && (!dated || (string.CompareOrdinal(r[0], last) <= 0 && string.CompareOrdinal(r[0], first) > 0)));
            var dispositions = new StringBuilder();
            int count = 0;
            foreach (var claim in claims.GroupBy(r => r[2]))
            {
                string jobs = string.Concat(claim.Select(r => string.Format(SummaryJob, r[6], r[8], r[12], Money(Approved(r)), r[13], r[9], r[10])));
                string[] order = claim.First();
                string warrantyClaim = string.Format(SummaryClaim, order[7], order[2], order[12], Money(claim.Sum(Approved)), jobs, order[11]);
                dispositions.AppendFormat(SummaryOrder, order[0], order[3], order[4], order[5], warrantyClaim, order[15], order[14]);
                count++;
            }
            return Document("ShowServiceProcessingAdvisory", string.Format(Advisory, string.Format(SummaryHeader, dealer, count, dispositions)));
        }

        /// <summary>A remembered job's approved amount: labour, parts and other amounts.</summary>
        private static decimal Approved(string[] job)
        {
            return Num(job[13]) + Num(job[9]) + Num(job[10]);
        }

        /// <summary>The dealer's labour rate an hour from laborrates.txt (BAC:rate), else the rate of *.</summary>
        private static decimal Rate(string dealer)
        {
            var rates = File.ReadLines(Program.Find("laborrates.txt")).Where(l => !l.StartsWith("#")).Select(l => l.Split(':')).ToList();
            return Num((rates.FirstOrDefault(r => r[0] == dealer) ?? rates.First(r => r[0] == "*"))[1]);
        }

        /// <summary>The data file StandardCodes.xml as it stands.</summary>
        private static string StandardCodes()
        {
            var codes = new XmlDocument();
            codes.Load(Program.Find("StandardCodes.xml"));
            return codes.DocumentElement.OuterXml;
        }

        /// <summary>
        /// The payload is the multipart attachment message: its first part holds the SOAP envelope with
        /// the STAR message naming the claim or authorisation and the file name.
        /// </summary>
        private static string Attachment(string payload, string bac)
        {
            string message = Encoding.UTF8.GetString(Convert.FromBase64String(payload));
            int start = message.IndexOf("boundary=\"") + 10;
            string part = message.Split("--" + message.Substring(start, message.IndexOf('"', start) - start))[1];
            var inner = new XmlDocument();
            inner.LoadXml(part.Substring(part.IndexOf("\r\n\r\n") + 4).Trim());
            string header = string.Format(AttachmentHeader, bac, Val(inner, "//OEMClaimNumber"), Val(inner, "//AuthorizationNumberCode"), Program.Next(), Val(inner, "//Filename"));
            return Document("ShowServiceProcessingAdvisory", string.Format(Advisory, header));
        }

        private static XmlNodeList Orders(XmlDocument star)
        {
            XmlNodeList orders = Nodes(star, "//DataArea/RepairOrder");
            if (orders.Count == 0) throw new ProxyFault("200", "The request holds no repair order.", "");
            return orders;
        }

        /// <summary>Nodes on a path of local names ("a/b", ".//c", "//d"), whatever their namespace.</summary>
        private static XmlNodeList Nodes(XmlNode node, string path)
        {
            return node.SelectNodes(string.Join("/", path.Split('/').Select(p => p == "" || p == "." ? p : "*[local-name()='" + p + "']")));
        }

        private static string Text(XmlNode node, string path)
        {
            XmlNodeList found = Nodes(node, path);
            return found.Count > 0 ? found[0].InnerText.Trim() : "";
        }

        /// <summary>Text of the first node on the path, escaped for the reply templates.</summary>
        private static string Val(XmlNode node, string path)
        {
            return Esc(Text(node, path));
        }

        private static string Esc(string text)
        {
            return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
        }

        private static decimal Num(string text)
        {
            decimal value;
            return decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        private static string Money(decimal value)
        {
            return value.ToString("0.00", CultureInfo.InvariantCulture);
        }
    }
}
