/*
 * Builds an XML request asking for a dealer's service processing advisory, and parses a response
 * file into an object tree. clsGSum writes the request: an envelope and application area from
 * helpers, a fixed Get block, then a header carrying the dealer number and payment cycle end date.
 * clsRTransSum loads a response, finds each advisory element and hands its Header to
 * ReadDisposition, which fills a ServiceProcessingAdvisory. That advisory reads Disposition
 * children, which read RepairOrder children, which read WarrantyClaim children, which read Job
 * children. Each level keeps its children in a dictionary keyed by insertion count and exposes
 * them as a fresh array, or null before anything was read. Unparseable numbers and dates fall back
 * to zero or the default date instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using TALRARA;
using TALRARA.Common;

namespace TALRARA
{
	/// <summary>
	/// Writes a request file. Set BAC and SummaryDate before CreateFile, since both are written
	/// verbatim and default to empty strings, which gives empty elements.
	/// </summary>
	internal class clsGSum
	{
        /// <summary>
        /// Created once per instance and never replaced. The getter hands out this same object, and
        /// CreateFile asks it to write the application area stamped with the current local time.
        /// </summary>
        private ClsSend _AppArea = new ClsSend();
        internal ClsSend AppArea
        {
            get { return _AppArea; }
        }

        /// <summary>
        /// Written unchanged as PaymentCycleEndDate; no date format is checked or applied here.
        /// </summary>
        private string _SummaryDate = string.Empty;
        internal string SummaryDate
        {
            get { return _SummaryDate; }
            set { _SummaryDate = value; }
        }

        /// <summary>
        /// Written unchanged as SecondaryDealerNumber in the request header.
        /// </summary>
        private string _BAC = string.Empty;
        internal string BAC
        {
            get { return _BAC; }
            set { _BAC = value; }
        }


        /// <summary>
        /// Returns true only when the whole document was written and flushed. Any exception,
        /// including an unwritable path, goes to modComm.HandleException and yields false.
        /// XmlWriter.Create creates or overwrites the file before writing starts, so a failure
        /// partway leaves a partial file behind.
        /// </summary>
        internal bool CreateFile(string FileName)
        {
            XmlWriterSettings ws = new XmlWriterSettings();
            ws.Indent = true;
            // Each attribute goes on its own indented line, so Get appears with confirm and show
            // on separate lines.
            ws.NewLineOnAttributes = true;
            try
            {
                using (XmlWriter wr = XmlWriter.Create(FileName, ws))
                {
                    wr.WriteStartDocument();

                    // The order of these calls is the element order in the output: envelope first,
                    // then application area, then DataArea.
                    XmlHelper.WriteStarEnvelope("GetServiceProcessingAdvisory"
                        , "http://www.starstandards.org/STAR v1.01/GetServiceProcessingAdvisory.xsd", string.Empty, wr);

                    _AppArea.CreateApplicationArea(wr, "http://www.starstandards.org/STAR", DateTime.Now, false);

                    wr.WriteStartElement("DataArea", "http://www.starstandards.org/STAR");

                    // The Get block is constant; the same attributes and expression are written on
                    // every call, whatever the fields hold.
                    wr.WriteStartElement("Get", "http://www.starstandards.org/STAR");
                    // A null namespace writes the attribute unqualified, so only the elements
                    // carry the namespace.
                    wr.WriteAttributeString("confirm", null, "OnChange");
                    wr.WriteAttributeString("show", null, "Always");

                    wr.WriteStartElement("ReturnCriteria", "http://www.starstandards.org/STAR");
                    wr.WriteAttributeString("expressionLanguage", null, "XPath");

                    // The expression text is the fixed word String.
                    wr.WriteStartElement("SelectExpression", "http://www.starstandards.org/STAR");
                    wr.WriteValue("String");
                    wr.WriteEndElement(); //Select Expression
                    wr.WriteEndElement(); //Return Criteria

                    wr.WriteEndElement(); //Get

                    // Header holds only the two values set on this instance; an empty BAC or date
                    // still produces its element, just with no text.
                    wr.WriteStartElement("ServiceProcessingAdvisory", "http://www.starstandards.org/STAR");
                    wr.WriteStartElement("Header", "http://www.starstandards.org/STAR");
                    wr.WriteStartElement("SecondaryDealerNumber", "http://www.starstandards.org/STAR");
                    wr.WriteValue(_BAC);
                    wr.WriteEndElement();
                    wr.WriteStartElement("PaymentCycleEndDate", "http://www.starstandards.org/STAR");
                    wr.WriteValue(_SummaryDate);
                    wr.WriteEndElement();
                    wr.WriteEndElement(); //Header
                    wr.WriteEndElement(); //ServiceProcessingAdvisory
                    wr.WriteEndElement(); //DataArea
                    // Flushes before the using block disposes the writer, which closes the file.
                    wr.Flush();
                }
            }
            catch (Exception ex)
            {
                modComm.HandleException(ex, "clsGSum");
                return false;
            }
            return true;
        }
	}
	
	/// <summary>
	/// Reads a response file into a list of advisories. Repeated LoadFile or ReadDisposition calls
	/// append to the same list and never clear it.
	/// </summary>
	internal class clsRTransSum
	{
        /// <summary>
        /// Keys are 0, 1, 2 ... assigned as advisories are added, so the dictionary is used as an
        /// ordered list. It stays null until the first header is read.
        /// </summary>
        private Dictionary<int, ServiceProcessingAdvisory> _ServiceAdvisoryList;
        /// <summary>
        /// Returns a new array on each call holding the same advisory objects; null, not empty,
        /// when nothing has been read yet.
        /// </summary>
        internal ServiceProcessingAdvisory[] ServiceAdvisory
        {
            get
            {
                if (_ServiceAdvisoryList == null) { return null; }
                ServiceProcessingAdvisory[] Advisory = new ServiceProcessingAdvisory[_ServiceAdvisoryList.Count];
                _ServiceAdvisoryList.Values.CopyTo(Advisory, 0);
                return Advisory;
            }
        }

        /// <summary>
        /// Returns false when the file cannot be loaded or parsed, or has no matching advisory
        /// element. Otherwise it returns true, even if no Header was found and nothing was added.
        /// </summary>
        internal bool LoadFile(string FileName)
        {
            XmlDocument Doc = new XmlDocument();
            // With no resolver, external DTDs or entities referenced by the file are not fetched
            // during Load.
            Doc.XmlResolver = null;
            XmlNodeList AdvisoryList;
            try
            {
                Doc.Load(FileName);

                // GetElementsByTagName compares the qualified name, so only elements written with
                // the prefix s match. The same element under another prefix, or in a default
                // namespace, is not found and the method returns false.
                AdvisoryList = Doc.GetElementsByTagName("s:ServiceProcessingAdvisory");
                if (AdvisoryList.Count > 0)
                {
                    foreach (XmlNode AdvisoryNode in AdvisoryList)
                    {
                        // Only direct children are checked. Each Header child produces one
                        // advisory, so an advisory element with two headers adds two entries and
                        // one with none adds nothing.
                        foreach (XmlNode HeaderNode in AdvisoryNode)
                        {
                            switch (HeaderNode.LocalName)
                            {
                                case "Header":
                                    ReadDisposition(HeaderNode);
                                    break;
                            }
                        }
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                modComm.HandleException(ex, "clsTransSum");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds one advisory from a Header node and appends it. Fields whose elements are absent
        /// keep their defaults: empty BAC, null DealerAddress, zero count.
        /// </summary>
        internal void ReadDisposition(XmlNode Node)
        {
            if (_ServiceAdvisoryList == null) { _ServiceAdvisoryList = new Dictionary<int, ServiceProcessingAdvisory>(); }

            ServiceProcessingAdvisory NewAdvisory = new ServiceProcessingAdvisory();

            foreach (XmlNode SummaryDataNode in Node)
            {
                switch (SummaryDataNode.LocalName)
                {
                    case "SecondaryDealerNumber":
                        // InnerText joins all text beneath the node, so the text of any child
                        // elements is concatenated into the value.
                        NewAdvisory.BAC = SummaryDataNode.InnerText.ToString();
                        break;
                    case "Disposition":
                        // Each Disposition child adds another entry to this advisory's disposition
                        // list.
                        NewAdvisory.ReadDisposition(SummaryDataNode);
                        break;
                    case "SecondaryDealerAddress":
                        // A fresh Address replaces any earlier one, so with two
                        // SecondaryDealerAddress elements only the last is kept.
                        NewAdvisory.DealerAddress = new Address();
                        foreach (XmlNode AddressNode in SummaryDataNode)
                        {
                            switch (AddressNode.LocalName)
                            {
                                case "AddressLine":
                                case "Address Line":
                                    // Lines fill the first empty slot in order, and from the third
                                    // on each one overwrites Line3: with four lines A, B, C, D the
                                    // result is A, B, D. An empty line leaves its slot empty, so
                                    // the next line lands in that same slot.
                                    if (NewAdvisory.DealerAddress.Line1 == string.Empty) { NewAdvisory.DealerAddress.Line1 = AddressNode.InnerText.ToString(); }
                                    else if (NewAdvisory.DealerAddress.Line2 == string.Empty) { NewAdvisory.DealerAddress.Line2 = AddressNode.InnerText.ToString(); }
                                    else {  NewAdvisory.DealerAddress.Line3 = AddressNode.InnerText.ToString(); }
                                    break;
                                case "City":
                                    NewAdvisory.DealerAddress.City = AddressNode.InnerText.ToString();
                                    break;
                                case "StateOrProvince":
                                    NewAdvisory.DealerAddress.State = AddressNode.InnerText.ToString();
                                    break;
                                case "Country":
                                    NewAdvisory.DealerAddress.Country = AddressNode.InnerText.ToString();
                                    break;
                                case "PostalCode":
                                    NewAdvisory.DealerAddress.ZipCode = AddressNode.InnerText.ToString();
                                    break;
                            }
                        }
                        break;
                    case "DispositionCount":
                        int TempInt = 0;
                        // A missing or non-numeric value gives 0. The count is stored as given and
                        // is not compared with the number of dispositions actually read.
                        if (!int.TryParse(SummaryDataNode.InnerText.ToString(), out TempInt)) { TempInt = 0; }
                        NewAdvisory.DispositionCount = TempInt;
                        break;
                }
            }
            // Appended even when the Header had none of the expected children.
            _ServiceAdvisoryList.Add(_ServiceAdvisoryList.Count, NewAdvisory);
        }

    }

    /// <summary>
    /// One advisory read from a response header: dealer number, optional address, declared
    /// disposition count and the dispositions themselves.
    /// </summary>
    internal class ServiceProcessingAdvisory
    {
        #region Declaration

        /// <summary>
        /// Backs the BAC property, filled from SecondaryDealerNumber.
        /// </summary>
        private string _AdvisorCode = string.Empty;
        internal string BAC
        {
            get { return _AdvisorCode; }
            set { _AdvisorCode = value; }
        }
        private Dictionary<int, Disposition> _DispositionList; 
        /// <summary>
        /// New array per call over the same objects; null until ReadDisposition has run once.
        /// </summary>
        internal Disposition[] Dispositions
        {
            get
            {
                if (_DispositionList == null) { return null; }
                Disposition[] arrDisps = new Disposition[_DispositionList.Count];
                _DispositionList.Values.CopyTo(arrDisps, 0);
                return arrDisps;
            }
        }
        /// <summary>
        /// Null unless the header contained a SecondaryDealerAddress element.
        /// </summary>
        private Address _DealerAddress;
        internal Address DealerAddress
        {
            get { return _DealerAddress; }
            set { _DealerAddress = value; }
        }
        private int _DispositionCount;
        internal int DispositionCount
        {
            get {return _DispositionCount;}
            set { _DispositionCount = value;}
        }
        #endregion

        /// <summary>
        /// Adds one Disposition per call, keyed by the current count so keys run 0, 1, 2 in reading
        /// order.
        /// </summary>
        internal void ReadDisposition(XmlNode Node)
        {
            if (_DispositionList == null) { _DispositionList = new Dictionary<int, Disposition>(); }

            Disposition NewDisp = new Disposition();
            foreach (XmlNode DispoNode in Node)
            {
                switch (DispoNode.LocalName)
                {
                    case "ProcessDate":
                        DateTime TempDate = new DateTime();
                        // An unparseable date becomes the default DateTime. ProcessDate then shows
                        // 1 January of year 1 in short form instead of being left empty.
                        if (!DateTime.TryParse(DispoNode.InnerText.ToString(), out TempDate)) { TempDate = new DateTime(); }
                        // The stored text uses the machine's short date pattern, so the same input
                        // gives different strings under different cultures, and any time part is
                        // dropped.
                        NewDisp.ProcessDate = TempDate.ToShortDateString();
                        break;
                    case "RepairOrder":
                        // Every RepairOrder child is appended to this disposition's list.
                        NewDisp.ReadRepairOrder(DispoNode);
                        break;
                }
            }
            // The key equals the number already stored, so keys stay unique because nothing is
            // ever removed.
            _DispositionList.Add(_DispositionList.Count, NewDisp);
        }
    }

    /// <summary>
    /// One processing date with the repair orders reported under it.
    /// </summary>
    internal class Disposition
    {
        #region Declarations

        private Dictionary<int, RepairOrderResponse> _RepairOrderList;
        private string _ProcessDate = string.Empty;
        internal string ProcessDate
        {
            get { return _ProcessDate; }
            set { _ProcessDate = value; }
        }
        /// <summary>
        /// Fresh array per call; null until ReadRepairOrder has run.
        /// </summary>
        internal RepairOrderResponse[] RepairOrder
        {
            get
            {
                if (_RepairOrderList == null) { return null; }
                RepairOrderResponse[] arrRepairOrder = new RepairOrderResponse[_RepairOrderList.Count];
                _RepairOrderList.Values.CopyTo(arrRepairOrder, 0);
                return arrRepairOrder;
            }
        }
        #endregion

        #region Method
        /// <summary>
        /// Adds one RepairOrderResponse per call. Unknown child elements are skipped, and absent
        /// ones keep their empty or zero defaults.
        /// </summary>
        internal void ReadRepairOrder(XmlNode Node)
        {
            if (_RepairOrderList == null) { _RepairOrderList = new Dictionary<int,RepairOrderResponse>(); }
            
            RepairOrderResponse NewRepairOrder = new RepairOrderResponse();
        

            foreach (XmlNode RepairOrderNode in Node)
            {
                switch (RepairOrderNode.LocalName)
                {
                    case "DocumentId":
                        NewRepairOrder.JobCardNum = RepairOrderNode.InnerText.ToString();
                        break;
                    case "VIN":
                        NewRepairOrder.Vin = RepairOrderNode.InnerText.ToString();
                        break;
                    case "RepairOrderOpenedDate":
                        DateTime TempDate = new DateTime();
                        if (!DateTime.TryParse(RepairOrderNode.InnerText.ToString(), out TempDate)) { TempDate = new DateTime(); }
                        // As with ProcessDate, a bad date becomes the year-1 default and is stored
                        // in the current culture's short date format.
                        NewRepairOrder.ROOpenedDate = TempDate.ToShortDateString();
                        break;
                    case "WarrantyClaim":
                        NewRepairOrder.ReadWarrantyClaimResponse(RepairOrderNode);
                        break;
                    case "Odometer":
                        NewRepairOrder.Odometer = RepairOrderNode.InnerText.ToString();
                        // The unit comes from the first attribute whose local name is uom,
                        // whatever its prefix. With none, OdometerUnits stays empty.
                        if (RepairOrderNode.Attributes.Count > 0)
                        {
                            for (int i = 0; i < RepairOrderNode.Attributes.Count; i++)
                            {
                                if (RepairOrderNode.Attributes[i].LocalName == "uom")
                                {
                                    NewRepairOrder.OdometerUnits = RepairOrderNode.Attributes[i].InnerText;
                                    break;
                                }
                            }
                        }
                        break;
                    case "WarrantyClaimCount":
                        int TempInt = 0;
                        // Non-numeric text gives 0; the count is not checked against the claims
                        // actually read.
                        if (!int.TryParse(RepairOrderNode.InnerText.ToString(), out TempInt)) { TempInt = 0; }
                        NewRepairOrder.WarrantyClaimCount = TempInt;
                        break;
                }
            }
            _RepairOrderList.Add(_RepairOrderList.Count, NewRepairOrder);
        }

        #endregion
    }

    /// <summary>
    /// One repair order: identifiers, opened date, odometer with its unit, a declared claim count
    /// and the warranty claims read under it.
    /// </summary>
    internal class RepairOrderResponse
    {
        private string _JobCardNum = string.Empty;
        internal string JobCardNum
        {
            get { return _JobCardNum; }
            set { _JobCardNum = value; }
        }

        private string _Vin = string.Empty;
        internal string Vin
        {
            get { return _Vin; }
            set { _Vin = value; }
        }

        private string _ROOpenedDate = string.Empty;
        internal string ROOpenedDate
        {
            get { return _ROOpenedDate; }
            set { _ROOpenedDate = value; }
        }

        /// <summary>
        /// Filled by ReadWarrantyClaimResponse in reading order; null until the first claim.
        /// </summary>
        private Dictionary<int, WarrantyClaimResponse> _WarrantyClaimList;
        internal WarrantyClaimResponse[] WarrantyClaimResponses
        {
            get
            {
                if (_WarrantyClaimList == null) { return null; }
                WarrantyClaimResponse[] arrWarrantyClaim = new WarrantyClaimResponse[_WarrantyClaimList.Count];
                _WarrantyClaimList.Values.CopyTo(arrWarrantyClaim,0);
                return arrWarrantyClaim;
            }
        }

        private string _Odometer = string.Empty;
        internal string Odometer
        {
            get { return _Odometer; }
            set { _Odometer = value; }
        }

        private string _OdometerUnits = string.Empty;
        internal string OdometerUnits
        {
            get { return _OdometerUnits; }
            set { _OdometerUnits = value; }
        }

        private int _WarrantyClaimCount;
        internal int WarrantyClaimCount
        {
            get { return _WarrantyClaimCount; }
            set { _WarrantyClaimCount = value; }
        }

        /// <summary>
        /// Adds one claim per WarrantyClaim element. Indicator elements accept only the exact texts
        /// 0 and 1. Anything else, such as true or a padded " 1", leaves the flag at its current
        /// value, which is false for a new claim.
        /// </summary>
        internal void ReadWarrantyClaimResponse (XmlNode Node)
        {
            if (_WarrantyClaimList == null) { _WarrantyClaimList = new Dictionary<int,WarrantyClaimResponse>(); }

            WarrantyClaimResponse NewWarrClaim = new WarrantyClaimResponse();

            foreach (XmlNode WarrClaimNode in Node)
            {
                switch (WarrClaimNode.LocalName)
                {
                    case "ClaimType":
                        NewWarrClaim.ClaimType = WarrClaimNode.InnerText.ToString();
                        break;
                    case "OEMClaimNumber":
                        NewWarrClaim.OEMClaimNum = WarrClaimNode.InnerText.ToString();
                        break;
                    case "AdjustedInd":
                        if (WarrClaimNode.InnerText.ToString() == "0") { NewWarrClaim.AdjustedInd = false; }
                        else { if (WarrClaimNode.InnerText.ToString() == "1") { NewWarrClaim.AdjustedInd = true;} }
                        break;
                    case "ToBePaidAmount":
                        Decimal TempDec = 0;
                        // Parsed with the current culture and thousands separators allowed. Under
                        // en-US, 12,50 reads as 1250 rather than 12.50; unparseable text gives 0.
                        if (!decimal.TryParse(WarrClaimNode.InnerText.ToString(), out TempDec)) { TempDec = 0; }
                        NewWarrClaim.AmountPaid = TempDec;
                        if (WarrClaimNode.Attributes.Count > 0)
                        {
                            
                            for(int i =0; i< WarrClaimNode.Attributes.Count;i++)
                            {
                                // Only the first currency attribute is used; without one,
                                // AmountPaidCurr stays empty.
                                if (WarrClaimNode.Attributes[i].LocalName == "currency") { NewWarrClaim.AmountPaidCurr = WarrClaimNode.Attributes[i].InnerText; break; }
                            }
                        }
                        break;
                    case "Job":
                        // Each Job child adds one job to this claim.
                        NewWarrClaim.ReadJob(WarrClaimNode);
                        break;
                    case "WarrantyNotes":
                        NewWarrClaim.WarrantyNotes = WarrClaimNode.InnerText.ToString();
                        break;
                    case "AuthorizationNumber":
                        NewWarrClaim.AuthNum = WarrClaimNode.InnerText.ToString();
                        break;
                    case "DebitInd":
                        if (WarrClaimNode.InnerText.ToString() == "0") { NewWarrClaim.DebitInd = false; }
                        else { if (WarrClaimNode.InnerText.ToString() == "1") { NewWarrClaim.DebitInd = true; } }
                        break;
                    case "CreditInd":
                        if (WarrClaimNode.InnerText.ToString() == "0") { NewWarrClaim.CreditInd = false; }
                        else { if (WarrClaimNode.InnerText.ToString() == "1") { NewWarrClaim.CreditInd = true; } }
                        break;
                    case "TransactionCategory":
                        NewWarrClaim.TransCategory = WarrClaimNode.InnerText.ToString();
                        break;
                    case "ClaimSourceCode":
                        NewWarrClaim.ClaimSourceCode = WarrClaimNode.InnerText.ToString();
                        break;
                    case "OEMClaimVersionNumber":
                        NewWarrClaim.ClaimVersionNumber = WarrClaimNode.InnerText.ToString();
                        break;
                }
            }
            // Appended even when the claim element had no recognised children, giving an entry of
            // defaults.
            _WarrantyClaimList.Add(_WarrantyClaimList.Count, NewWarrClaim);
        }
    }

    /// <summary>
    /// One warranty claim outcome; flags default to false, the amount to zero and strings to empty.
    /// </summary>
    internal class WarrantyClaimResponse
    {
        #region Declaration

        private string _ClaimType = string.Empty;
        internal string ClaimType
        {
            get { return _ClaimType; }
            set { _ClaimType = value; }
        }
        
        private string _OEMClaimNum = string.Empty;
        internal string OEMClaimNum
        {
            get { return _OEMClaimNum; }
            set { _OEMClaimNum = value; }
        }

        private bool _AdjustedInd;
        internal bool AdjustedInd
        {
            get { return _AdjustedInd; }
            set { _AdjustedInd = value; }
        }

        private Decimal _AmountPaid;
        internal decimal AmountPaid
        {
            get { return _AmountPaid; }
            set { _AmountPaid = value; }
        }

        private string _AmountPaidCurr = string.Empty;
        internal string AmountPaidCurr
        {
            get { return _AmountPaidCurr; }
            set { _AmountPaidCurr = value; }
        }

        /// <summary>
        /// Keys follow reading order; null until ReadJob has run.
        /// </summary>
        private Dictionary<int, SummJob> _JobList;
        internal SummJob[] JobList
        {
            get
            {
                if (_JobList == null) { return null; }
                SummJob[] arrJobs = new SummJob[_JobList.Count];
                _JobList.Values.CopyTo(arrJobs, 0);
                return arrJobs;
            }
        }

        private string _WarrantyNotes = string.Empty;
        internal string WarrantyNotes
        {
            get { return _WarrantyNotes; }
            set { _WarrantyNotes = value; }
        }

        private string _AuthNum = string.Empty;
        internal string AuthNum
        {
            get { return _AuthNum; }
            set { _AuthNum = value; }
        }

        private bool _DebitInd;
        internal bool DebitInd
        {
            get { return _DebitInd; }
            set { _DebitInd = value; }
        }

        private bool _CreditInd;
        internal bool CreditInd
        {
            get { return _CreditInd; }
            set { _CreditInd = value; }
        }

        private string _TransCategory = string.Empty;
        internal string TransCategory
        {
            get { return _TransCategory; }
            set { _TransCategory = value; }
        }

        private string _ClaimSourceCode = string.Empty;
        internal string ClaimSourceCode
        {
            get { return _ClaimSourceCode; }
            set { _ClaimSourceCode = value; }
        }

        private string _ClaimVersionNumber = string.Empty;
        internal string ClaimVersionNumber
        {
            get { return _ClaimVersionNumber; }
            set { _ClaimVersionNumber = value; }
        }

        #endregion

        /// <summary>
        /// Adds one SummJob per Job element. Each amount is parsed with the current culture,
        /// falling back to 0, and takes its currency from the first currency attribute, if there is
        /// one.
        /// </summary>
        internal void ReadJob(XmlNode Node)
        {
            if (_JobList == null) { _JobList = new Dictionary<int, SummJob>(); }

            SummJob NewJob = new SummJob();
            foreach (XmlNode JobNode in Node)
            {
                switch (JobNode.LocalName)
                {
                    case "JobNumber":
                        NewJob.JobNumber = JobNode.InnerText.ToString();
                        break;
                    case "OperationId":
                        NewJob.LaborOp = JobNode.InnerText.ToString();
                        break;
                    case "AdjustedInd":
                        if (JobNode.InnerText.ToString() == "0") { NewJob.JobAdjustedInd = false; }
                        else { if (JobNode.InnerText.ToString() == "1") { NewJob.JobAdjustedInd = true; } }
                        break;
                    case "ApprovedAmount":
                        Decimal TempDec = 0;
                        if(!decimal.TryParse(JobNode.InnerText.ToString(), out TempDec)) {TempDec = 0;}
                        NewJob.ApprovedAmt = TempDec;
                        if (JobNode.Attributes.Count > 0)
                        {
                            for (int i = 0; i < JobNode.Attributes.Count; i++)
                            {
                                if (JobNode.Attributes[i].LocalName == "currency") { NewJob.ApprovedAmtCurr = JobNode.Attributes[i].InnerText; break; }
                            }
                        }
                        break;
                    case "LaborAmount":
                        Decimal LaborAmount = 0;
                        if (!decimal.TryParse(JobNode.InnerText.ToString(), out LaborAmount)) { LaborAmount = 0; }
                        NewJob.LaborAmt = LaborAmount;
                        if (JobNode.Attributes.Count > 0)
                        {
                            for (int i = 0; i < JobNode.Attributes.Count; i++)
                            {
                                if (JobNode.Attributes[i].LocalName == "currency") { NewJob.LaborAmtCurr = JobNode.Attributes[i].InnerText; break; }
                            }
                        }
                        break;
                    case "PartsAmount":
                        Decimal PartsAmount = 0;
                        if (!decimal.TryParse(JobNode.InnerText.ToString(), out PartsAmount)) { PartsAmount = 0; }
                        NewJob.PartsAmt = PartsAmount;
                        if (JobNode.Attributes.Count > 0)
                        {
                            for (int i = 0; i < JobNode.Attributes.Count; i++)
                            {
                                if (JobNode.Attributes[i].LocalName == "currency") { NewJob.PartsAmtCurr = JobNode.Attributes[i].InnerText; break; }
                            }
                        }
                        break;
                    case "OtherAmount":
                        Decimal Otheramount = 0;
                        if (!decimal.TryParse(JobNode.InnerText.ToString(), out Otheramount)) { Otheramount = 0; }
                        NewJob.OtherAmt = Otheramount;
                        if (JobNode.Attributes.Count > 0)
                        {
                            for (int i = 0; i < JobNode.Attributes.Count; i++)
                            {
                                if (JobNode.Attributes[i].LocalName == "currency") { NewJob.OtherAmtCurr = JobNode.Attributes[i].InnerText; break; }
                            }
                        }
                        break;
                    case "PartHandlingAmount":
                        Decimal PartHndlAmt = 0;
                        if (!decimal.TryParse(JobNode.InnerText.ToString(), out PartHndlAmt)) { PartHndlAmt = 0; }
                        NewJob.PartHandlingAmt = PartHndlAmt;
                        if (JobNode.Attributes.Count > 0)
                        {
                            for (int i = 0; i < JobNode.Attributes.Count; i++)
                            {
                                if (JobNode.Attributes[i].LocalName == "currency") { NewJob.PartHandlingAmtCurr = JobNode.Attributes[i].InnerText; break; }
                            }
                        }
                        break;
                    case "Tax":
                        // Tax, AdjustmentReason and DispositionReason nodes go to the job's own
                        // readers, one call per matching child.
                        NewJob.ReadTax(JobNode);
                        break;
                    case "AdjustmentReason":
                        NewJob.ReadAdjustmentReason(JobNode);
                        break;
                    case "DispositionReason":
                        NewJob.ReadDispositionReason(JobNode);
                        break;
                    case "PartsReturnIndicator":
                        // Only an exact 0 or 1 changes the flag; other text keeps the job's
                        // current value.
                        if (JobNode.InnerText.ToString() == "0") { NewJob.PartsReturnInd = false; }
                        else { if (JobNode.InnerText.ToString() == "1") { NewJob.PartsReturnInd = true; } }
                        break;
                }
            }
            // Appended even when no recognised child was present.
            _JobList.Add(_JobList.Count, NewJob);
        }
    }

    /// <summary>
    /// Plain holder for an adjustment reason and its amount with currency; strings start empty and
    /// the amount at zero.
    /// </summary>
    internal class AdjustmentReason
    {
        #region Declaration
        private string _AdjustedReason = string.Empty;
        internal string AdjustedReason
        {
            get { return _AdjustedReason; }
            set { _AdjustedReason = value; }
        }

        private decimal _AdjustedAmt;
        internal decimal AdjustedAmt
        {
            get { return _AdjustedAmt; }
            set { _AdjustedAmt = value; }
        }

        private string _AdjustedAmtCurr = string.Empty;
        internal string AdjustedAmtCurr
        {
            get { return _AdjustedAmtCurr; }
            set { _AdjustedAmtCurr = value; }
        }
        #endregion
    }

    /// <summary>
    /// Plain holder for a status, reason code and description, each starting empty.
    /// </summary>
    internal class DispositionReason
    {
        #region Declaration
        private string _Status = string.Empty;
        internal string Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
        private string _ReasonCode = string.Empty;
        internal string ReasonCode
        {
            get { return _ReasonCode; }
            set { _ReasonCode = value; }
        }
        private string _Description = string.Empty;
        internal string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
        #endregion
    }

    /// <summary>
    /// Plain holder for one tax entry; strings start empty and the amount at zero.
    /// </summary>
    internal class Tax
    {
        #region Declaration
        private string _TaxType = string.Empty;
        internal string TaxType
        {
            get { return _TaxType; }
            set { _TaxType = value; }
        }

        private decimal _TaxAmt;
        internal decimal TaxAmt
        {
            get { return _TaxAmt; }
            set { _TaxAmt = value; }
        }

        private string _TaxCurr = string.Empty;
        internal string TaxCurr
        {
            get { return _TaxCurr; }
            set { _TaxCurr = value; }
        }

        private string _TaxTypeId = string.Empty;
        internal string TaxTypeId
        {
            get { return _TaxTypeId; }
            set { _TaxTypeId = value; }
        }

        private string _RegistNum = string.Empty;
        internal string RegistNum
        {
            get { return _RegistNum; }
            set { _RegistNum = value; }
        }
        #endregion
    }

    /// <summary>
    /// Postal address. clsRTransSum fills the lines in order Line1, Line2, Line3, and relies on
    /// each field starting as string.Empty to find the next free line.
    /// </summary>
    internal class Address
    {
        #region Declaration
        private string _Line1 = string.Empty;
        internal string Line1
        {
            get { return _Line1; }
            set { _Line1 = value; }
        }

        private string _Line2 = string.Empty;
        internal string Line2
        {
            get { return _Line2; }
            set { _Line2 = value; }
        }

        private string _Line3 = string.Empty;
        internal string Line3
        {
            get { return _Line3; }
            set { _Line3 = value; }
        }

        private string _City = string.Empty;
        internal string City
        {
            get { return _City; }
            set { _City = value; }
        }

        private string _State = string.Empty;
        internal string State
        {
            get { return _State; }
            set { _State = value; }
        }

        private string _ZipCode = string.Empty;
        internal string ZipCode
        {
            get { return _ZipCode; }
            set { _ZipCode = value; }
        }

        private string _Country = string.Empty;
        internal string Country
        {
            get { return _Country; }
            set { _Country = value; }
        }
        #endregion
    }
}
