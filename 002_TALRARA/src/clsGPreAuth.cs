/*
 * Builds a repair-order XML document and writes it to a file in one pass. Callers fill the nested
 * objects first: header fields on RepairOrder, then on its Job the cause, complaint and correction
 * texts, labor lines through AddLabor, net items through AddNetItem, and warranty prices and taxes
 * through WarrantyClaim.AddPrice and AddTax. CreateFile then writes the envelope and application
 * area and hands the same XmlWriter down the chain: RepairOrder writes the header and Job, and Job
 * writes codes, labor, the warranty claim, components, towing and rental. Currency and
 * distance-unit attributes depend on the shared GWMConfigManager.Settings.LanguageCode. Labor
 * lines receive the claim type only when the job is written.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace TALRARA
{
    /// <summary>
    /// Root object for one output file: it owns the application-area writer and the repair order,
    /// and CreateFile is its only action.
    /// </summary>
    class clsGPreAuth
    {
        #region Properties (2)
        /// <summary>
        /// Read-only, but it returns the live ClsSend instance, so callers can set its values
        /// before CreateFile runs.
        /// </summary>
        internal TALRARA.Common.ClsSend AppArea
        {
            get { return _AppArea; }
        }

        /// <summary>
        /// Starts as an empty RepairOrder. Replacing it swaps the whole order that CreateFile will
        /// write.
        /// </summary>
        internal RepairOrder RepairOrders
        {
            get { return _repairOrderList; }
            set { _repairOrderList = value; }
        }
        #endregion Properties

        #region Class Members (3)
        /// <summary>
        /// Namespace URI used for most elements in the document. Elements that belong to the
        /// extension schema use the other URI written inline in the methods.
        /// </summary>
        private const string OpenStarNameSpace = "http://www.starstandards.org/STAR";
        private TALRARA.Common.ClsSend _AppArea = new TALRARA.Common.ClsSend();
        private RepairOrder _repairOrderList = new RepairOrder();
        #endregion Class Members

        #region Methods (1)
        /// <summary>
        /// Returns true once the whole document has been written and flushed. Any exception,
        /// including one from creating the file, goes to modComm.HandleException and makes the
        /// result false. XmlWriter.Create with a path creates the file or overwrites an existing
        /// one.
        /// </summary>
        internal bool CreateFile(string FileName)
        {
            XmlWriterSettings SettingsWriter = new XmlWriterSettings();

            // Indentation and one attribute per line only change the layout of the output, not its
            // content.
            SettingsWriter.Indent = true;
            SettingsWriter.NewLineOnAttributes = true;

            try
            {
                using (XmlWriter writer = XmlWriter.Create(FileName, SettingsWriter))
                {
                    writer.WriteStartDocument();

                    bool prodEnv;
                    // The ProdEnvironment setting chooses the environment label passed to the
                    // envelope. If the setting is missing or is not "true"/"false"
                    // (case-insensitive), TryParse fails and the label falls back to "Test". For
                    // example, "True" gives "Production" and "yes" gives "Test".
                    if(!bool.TryParse(System.Configuration.ConfigurationManager.AppSettings["ProdEnvironment"], out prodEnv))
                    {
                        prodEnv = false;
                    }
                    //Create XmlStarEnvelope starting element
                    XmlHelper.WriteStarEnvelope("ProcessRepairOrder", @"http://www.gm.com/2006/GWM v1.01\GWM_TI_ProcessRepairOrder.xsd", "8.1-Lite", "1.01", "en-US", prodEnv ? "Production" : "Test", writer);
                    //Creates the ApplicationArea
                    _AppArea.CreateApplicationArea(writer, OpenStarNameSpace, DateTime.Now, false);

                    //start DataArea element
                    writer.WriteStartElement("DataArea", OpenStarNameSpace);
                    // An empty Process element is written inside DataArea, ahead of the repair
                    // order.
                    writer.WriteStartElement("Process", OpenStarNameSpace);
                    writer.WriteEndElement();

                    //Create the RepairOrder element
                    _repairOrderList.CreateRepairOrder(writer, OpenStarNameSpace);

                    //End DataArea element
                    writer.WriteEndElement();
                    // Flushes the DataArea output. Any elements still open, such as those started
                    // by the envelope helper, are closed automatically when the using block
                    // disposes the writer.
                    writer.Flush();
                }
            }
            catch (Exception ex)
            {
                // The exception is reported under the label passed here, and the caller sees only
                // the false result.
                modComm.HandleException(ex, "clsCla");
                return false;
            }

            // Reached only when the using block finishes without an exception.
            return true;
        }
        #endregion Methods

        /// <summary>
        /// Holds the header data for one repair order plus a single Job, and writes the RepairOrder
        /// element. Every string field starts as string.Empty, and the writers treat an empty value
        /// as "not set" for optional elements.
        /// </summary>
        internal class RepairOrder
        {
            #region Properties (12)
            //Required
            internal string DocumentID
            {
                get { return _DocumentID; }
                set { _DocumentID = value; }
            }
            internal string SecondaryReferenceNum
            {
                get { return _SecondaryReferenceNum; }
                set { _SecondaryReferenceNum = value; }
            }
            internal string BAC
            {
                get { return _BAC; }
                set { _BAC = value; }
            }
            internal string DealerName
            {
                get { return _DealerName; }
                set { _DealerName = value; }
            }
            internal string BusinessUnit
            {
                get { return _BusinessUnit; }
                set { _BusinessUnit = value; }
            }
            internal string VIN
            {
                get {
                    return _VIN;
                }
                set { _VIN = value; }
            }
            /// <summary>
            /// If never set, this stays DateTime's default value and is written as "0001-01-01".
            /// </summary>
            internal DateTime JobCardOpenDate
            {
                get { return _JobCardOpenDate; }
                set { _JobCardOpenDate = value; }
            }
            //Optional
            internal string ServiceAdvisor
            {
                get { return _ServiceAdvisor; }
                set { _ServiceAdvisor = value; }
            }
            internal string ContactPhone
            {
                get { return _ContactPhone; }
                set { _ContactPhone = value; }
            }
            internal string MileageIn
            {
                get { return _MileageIn; }
                set { _MileageIn = value; }
            }
            internal string MileageInUnits
            {
                get { return _MileageInUnits; }
                set { _MileageInUnits = value; }
            }
            //Required
            internal Job Jobs
            {
                get { return _jobList; }
                set { _jobList = value; }
            }

            #endregion Properties

            #region Class Members (12)
            //Private Fields
            //Required
            private string _DocumentID = string.Empty;
            private string _SecondaryReferenceNum = string.Empty;
            private string _BAC = string.Empty;
            private string _DealerName = string.Empty;
            private string _BusinessUnit = string.Empty;
            private string _VIN = string.Empty;
            /// <summary>
            /// new DateTime() is DateTime.MinValue, the value the header writes when no open date
            /// was supplied.
            /// </summary>
            private DateTime _JobCardOpenDate = new DateTime();
            //Optional
            private string _ServiceAdvisor = string.Empty;
            private string _ContactPhone = string.Empty;
            /// <summary>
            /// Mileage is kept as text and written unchanged. An empty value suppresses the whole
            /// MileageIn element.
            /// </summary>
            private string _MileageIn = string.Empty;
            private string _MileageInUnits = string.Empty;
            //Required
            private Job _jobList = new Job();
            #endregion Class Members

            #region Methods (2)
            /// <summary>
            /// Writes the RepairOrder element with the header first and then the job. Both use the
            /// class-level namespace constant.
            /// </summary>
            internal void CreateRepairOrder(XmlWriter writer, string STAR)
            {
                writer.WriteStartElement("RepairOrder", OpenStarNameSpace);
                CreateHeader(writer, OpenStarNameSpace);
                _jobList.CreateJob(writer, OpenStarNameSpace);
                writer.WriteEndElement();
            }
            /// <summary>
            /// Writes the Header element in a fixed child order. DocumentId, Dealer, Vehicle and
            /// RepairOrderOpenedDate are always written, even when their values are empty.
            /// SecondaryReferenceNumber, ServiceAdvisor and MileageIn appear only when their
            /// backing field is non-empty.
            /// </summary>
            private void CreateHeader(XmlWriter writer, string STAR)
            {
                writer.WriteStartElement("Header", STAR);

                // Marks the header with the extended type through an xsi:type attribute. The same
                // pattern is used on Vehicle, ServiceAdvisor, Job and WarrantyClaim.
                writer.WriteAttributeString("xsi", "type", null, "gwm:RepairOrderHeaderExtended");
                writer.WriteStartElement("DocumentId", STAR);
                writer.WriteValue(_DocumentID);
                writer.WriteEndElement();

                // Optional field: an empty reference number leaves the element out entirely
                // instead of writing it empty.
                if (_SecondaryReferenceNum != string.Empty)
                {
                    writer.WriteStartElement("SecondaryReferenceNumber", STAR);
                    writer.WriteValue(_SecondaryReferenceNum);
                    writer.WriteEndElement();
                }

                // The Dealer block always has three children: PartyId from BAC, then DealerName,
                // then BusinessCenter from BusinessUnit.
                writer.WriteStartElement("Dealer", STAR);
                writer.WriteStartElement("PartyId", STAR);
                writer.WriteValue(_BAC);
                writer.WriteEndElement();
                writer.WriteStartElement("DealerName", STAR);
                writer.WriteValue(_DealerName);
                writer.WriteEndElement();
                writer.WriteStartElement("BusinessCenter", STAR);
                writer.WriteValue(_BusinessUnit);
                writer.WriteEndElement();
                writer.WriteEndElement();

                // Vehicle carries only the VIN, under the extended xsi type.
                writer.WriteStartElement("Vehicle", STAR);
                writer.WriteAttributeString("xsi", "type", null, "gwm:VehicleExtended");
                writer.WriteStartElement("VIN", STAR);
                writer.WriteValue(_VIN);
                writer.WriteEndElement();
                writer.WriteEndElement();

                writer.WriteStartElement("RepairOrderOpenedDate", STAR);
                // The date part only, as year-month-day; for example 5 March 2021 14:30 becomes
                // "2021-03-05".
                writer.WriteValue(_JobCardOpenDate.ToString("yyyy-MM-dd"));
                writer.WriteEndElement();

                // The whole ServiceAdvisor block, including the contact phone, depends on the
                // advisor name being non-empty. A phone number set without an advisor is not
                // written.
                if (_ServiceAdvisor != string.Empty)
                {
                    writer.WriteStartElement("ServiceAdvisor", STAR);
                    writer.WriteAttributeString("xsi", "type", null, "gwm:ServiceAdvisorExtended");

                    writer.WriteStartElement("ServiceAdvisorName", STAR);
                    writer.WriteValue(_ServiceAdvisor);
                    writer.WriteEndElement();

                    // The phone is skipped only when it equals this exact blank-mask text. Any
                    // other value, including an empty string, is written as a Telephone element.
                    if (_ContactPhone != "(   )    -")
                    {
                        // Contact sits in the extension namespace, while the Telephone inside it
                        // uses the main namespace and carries desc="Other".
                        writer.WriteStartElement("Contact", @"http://www.gm.com/2006/GWM");
                        writer.WriteStartElement("Telephone", STAR);
                        writer.WriteAttributeString("desc", "Other");
                        writer.WriteValue(_ContactPhone);
                        writer.WriteEndElement();
                        writer.WriteEndElement();
                    }

                    writer.WriteEndElement();
                }

                if (_MileageIn != string.Empty)
                {
                    writer.WriteStartElement("MileageIn", STAR);
                    // The uom attribute is taken from MileageInUnits as it is, even when that
                    // field is empty.
                    writer.WriteAttributeString("uom", _MileageInUnits);
                    writer.WriteValue(_MileageIn);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            #endregion Methods
            /// <summary>
            /// One job on the repair order. It holds the cause, complaint and correction texts,
            /// ordered labor and component lists, one warranty claim, and single tow and rental
            /// records. CreateJob writes all of these as one Job element.
            /// </summary>
            internal class Job
            {
                #region Properties (11)
                //Required
                internal string CauseCode
                {
                    get { return _CauseCode; }
                    set { _CauseCode = value; }
                }
                internal string CauseDescription
                {
                    get { return _CauseDescription; }
                    set { _CauseDescription = value; }
                }
                //Optional
                internal string ComplaintCode
                {
                    get { return _ComplaintCode; }
                    set { _ComplaintCode = value; }
                }
                internal string ComplaintDescription
                {
                    get { return _ComplaintDescription; }
                    set { _ComplaintDescription = value; }
                }
                //Required
                internal string CorrectionDescription
                {
                    get { return _CorrectionDescription; }
                    set { _CorrectionDescription = value; }
                }
                //Optional
                internal string MiscNotes
                {
                    get { return _MiscNotes; }
                    set { _MiscNotes = value; }
                }
                /// <summary>
                /// Returns a new array holding the stored Labor objects. Changing the array does
                /// not change the job's list, but changing an element does change the stored Labor.
                /// </summary>
                internal Labor[] LaborData
                {
                    get {
                        if (_LaborData == null)
                        {
                            return null;
                        }
                        else
                        {
                            Labor[] laborArray = new Labor[_LaborData.Count];
                            _LaborData.Values.CopyTo(laborArray, 0);
                            return laborArray;
                        }
                     }
                }
                /// <summary>
                /// Like LaborData, this copies the component values into a fresh array on every
                /// call.
                /// </summary>
                internal ServiceComponents[] ServiceComponent
                {
                    get
                    {
                        if (_componentList == null)
                        {
                            return null;
                        }
                        else
                        {
                            ServiceComponents[] compArray = new ServiceComponents[_componentList.Count];
                            _componentList.Values.CopyTo(compArray, 0);
                            return compArray;
                        }
                    }
                }
                internal WarrantyClaim WarrantyClaimData
                {
                    get { return _WarrantyClaimData; }
                    set { _WarrantyClaimData = value; }
                }
                internal Tow TowData
                {
                    get { return _TowingData; }
                    set { _TowingData = value; }
                }
                internal RentalCar RentalData
                {
                    get { return _RentalData; }
                    set { _RentalData = value; }
                }
                #endregion Properties
                #region Class Members (11)
                //Required
                private string _CauseCode = string.Empty;
                private string _CauseDescription = string.Empty;
                //Optional
                private string _ComplaintCode = string.Empty;
                private string _ComplaintDescription = string.Empty;
                //Required
                private string _CorrectionDescription = string.Empty;
                //Optional
                private string _MiscNotes = string.Empty;
                /// <summary>
                /// Keyed 0, 1, 2… by insertion count, so Write_Labor can index it with a plain for
                /// loop. Entries are never removed, which keeps the keys contiguous.
                /// </summary>
                private Dictionary<int, Labor> _LaborData = new Dictionary<int,Labor>();
                /// <summary>
                /// Always present. The claim is written for every job even if nothing was set on
                /// it.
                /// </summary>
                private WarrantyClaim _WarrantyClaimData = new WarrantyClaim();
                /// <summary>
                /// Same contiguous 0-based keying as the labor dictionary, and read the same way by
                /// Write_ServiceComponents.
                /// </summary>
                private Dictionary<int, ServiceComponents> _componentList = new Dictionary<int, ServiceComponents>();
                /// <summary>
                /// A single tow record. Later towing items overwrite it rather than adding a second
                /// one.
                /// </summary>
                private Tow _TowingData = new Tow();
                private RentalCar _RentalData = new RentalCar();
                #endregion Class Members

                #region Methods (8)
                /// <summary>
                /// Adds one labor line, but only when LaborType has non-blank text; blank types are
                /// ignored silently. The operation ID, rate type and sublet are kept only for type
                /// "BASE". Every line gets its hours normalised to the "00.0" text form.
                /// </summary>
                internal void AddLabor(string LaborOp, string LaborType, string LaborRate, string LaborTime, string SubletAmt, string InvoiceNumber)
                {
                    // A whitespace-only type such as "  " counts as blank, so no line is added.
                    if (LaborType.Trim() != "")
                    {
                        if (_LaborData == null)
                        {
                            _LaborData = new Dictionary<int, Labor>();
                        }

                        Labor lbr = new Labor();
                        // The exact, case-sensitive "BASE" is the only type that keeps the
                        // operation ID, rate and sublet. For any other type, LaborOp, LaborRate,
                        // SubletAmt and InvoiceNumber are dropped.
                        if (LaborType == "BASE")
                        {
                            lbr.LaborOpID = LaborOp;
                            lbr.LaborRateType = LaborRate;

                            // An empty SubletAmt adds no sublet. A non-empty amount adds one,
                            // paired with InvoiceNumber even if that is empty.
                            if (SubletAmt != "")
                            {
                                //only add a sublet if the amount is set.
                                lbr.AddSublet(SubletAmt, InvoiceNumber);
                            }
                        }
                        lbr.LaborOpType = LaborType;
                        if (LaborTime.Trim() != "")
                        {
                            decimal decTime = 0;
                            // TryParse uses the current culture. Text that does not parse, such as
                            // "1.5h", counts as zero hours instead of failing the call.
                            if (!Decimal.TryParse(LaborTime, out decTime))
                            {
                                decTime = 0;
                            }

                            // Pads to at least two integer digits and exactly one decimal, so 1.5
                            // becomes "01.5", 2 becomes "02.0" and 12 becomes "12.0". CreateLabor
                            // compares against the zero form "00.0".
                            lbr.LaborHours = string.Format(CultureInfo.InvariantCulture, "{0:00.0}", decTime);
                        }
                        else
                        {
                            // Blank hours produce the same "00.0" text as zero, which keeps
                            // CreateLabor from writing an hours element.
                            lbr.LaborHours = string.Format(CultureInfo.InvariantCulture, "{0:00.0}", 0);
                        }

                        // The current count becomes the key, so the first line gets key 0 and the
                        // next gets 1.
                        _LaborData.Add(_LaborData.Count, lbr);
                    }
                }

                /// <summary>
                /// Sorts one net item by ServiceCode. Tow and rental codes overwrite the job's
                /// single tow or rental record. "Sublet" and "NIS" are accepted but store nothing.
                /// Every other code, including unrecognised ones, is appended as a
                /// ServiceComponents entry. The matching is exact and case-sensitive.
                /// </summary>
                internal void AddNetItem(string ServiceCode, string Amt, string TowingDistance, string InvoiceNum, string AdditionalInfo, string RentalDays, string RentalNotes, string RentalVin)
                {
                    if (_componentList == null)
                    {
                        _componentList = new Dictionary<int, ServiceComponents>();
                    }

                    // The outer switch separates codes that update a single record from codes that
                    // add a component.
                    switch (ServiceCode)
                    {
                        case "Towing":
                        case "Rental":
                        case "Sublet":
                        case "NIC":
                        case "NIT":
                        case "NIS":
                            //Set the TOW or RENTAL data; sublets are not added here.
                            switch (ServiceCode)
                            {
                                case "NIT":
                                case "Towing":
                                    // Each tow item replaces the amount, invoice and distance from
                                    // any earlier one, so the last call wins.
                                    _TowingData.TowAmount = Amt;
                                    _TowingData.DocumentId = InvoiceNum;
                                    _TowingData.Distance = TowingDistance;
                                    break;
                                case "NIC":
                                case "Rental":
                                    // The rental record is overwritten in the same way. Its VIN,
                                    // days and notes come from the rental-specific arguments, not
                                    // from the item's invoice fields.
                                    _RentalData.RentalAmount = Amt;
                                    _RentalData.Days = RentalDays;
                                    _RentalData.Notes = RentalNotes;
                                    _RentalData.Vin = RentalVin;
                                    break;
                                default:
                                    break;
                            }

                            break;
                        // Every code not listed above ends up here, including the material codes
                        // below and any unknown code.
                        default:
                            //Add the cost to the component list. this is for Materials
                            ServiceComponents comp = new ServiceComponents();
                            // Maps known codes to a component type. An unknown code keeps
                            // ComponentType empty, and CreateComponent then writes both
                            // ComponentType and PriceType as empty elements.
                            switch (ServiceCode)
                            {
                                case "NIR":
                                case "NIE":
                                case "NIA":
                                case "NIM":
                                case "NBB":
                                case "NS1":
                                case "NS2":
                                case "NPT":
                                    comp.ComponentType = "Miscellaneous";
                                    break;
                                case "NIF":
                                    comp.ComponentType = "Freight";
                                    break;
                                case "NIP":
                                    comp.ComponentType = "PaintMaterials";
                                    break;
                                default:
                                    break;
                            }
                            comp.ServiceCode = ServiceCode;
                            comp.TotalAmount = Amt;
                            // The invoice number wins as the document reference. AdditionalInfo is
                            // used only when there is no invoice. If both are empty, DocumentID
                            // stays empty and no DocumentId element is written.
                            if (InvoiceNum != string.Empty)
                            {
                                comp.DocumentID = InvoiceNum;
                            }
                            else if (AdditionalInfo != string.Empty)
                            {
                                comp.DocumentID = AdditionalInfo;
                            }
                            // The key is the current count, the same scheme as the labor list, so
                            // components are written in the order they were added.
                            _componentList.Add(_componentList.Count, comp);
                            break;
                    }
                }

                /// <summary>
                /// Writes the Job element with its children in a fixed order. Several children are
                /// written as empty placeholders. Codes and labor come before the warranty claim,
                /// and components, towing and rental come last.
                /// </summary>
                internal void CreateJob(XmlWriter writer, string STAR)
                {
                    writer.WriteStartElement("Job", STAR);
                    writer.WriteAttributeString("xsi", "type", null, "gwm:JobExtended");

                    // JobNumber, OperationId and OperationName are always written empty.
                    writer.WriteStartElement("JobNumber", STAR);
                    writer.WriteEndElement();

                    writer.WriteStartElement("OperationId", STAR);
                    writer.WriteEndElement();

                    writer.WriteStartElement("OperationName", STAR);
                    writer.WriteEndElement();

                    // CodesAndComments is written before the empty Diagnostics element and before
                    // the labor lines.
                    Write_CCC(writer, STAR);

                    writer.WriteStartElement("Diagnostics", STAR);
                    writer.WriteEndElement();

                    // Labor must be written before the claim element, but it reads the claim's
                    // current ClaimType to decide whether hours appear.
                    Write_Labor(writer, STAR);

                    // The warranty claim is written for every job, even when it holds only its
                    // defaults.
                    _WarrantyClaimData.CreateWarrantyClaim(writer, STAR);

                    // Actual hours are always the fixed text "0.0", whatever the labor lines hold.
                    writer.WriteStartElement("LaborActualHours", STAR);
                    writer.WriteValue("0.0");
                    writer.WriteEndElement();

                    writer.WriteStartElement("JobType", STAR);
                    writer.WriteEndElement();

                    writer.WriteStartElement("Technician", STAR);
                    writer.WriteEndElement();

                    // Each of these three writers may write nothing: components when the list is
                    // empty, towing and rental when their amount is empty.
                    Write_ServiceComponents(writer, STAR);
                    Write_Towing(writer, STAR);
                    Write_Rental(writer, STAR);

                    writer.WriteEndElement();
                }

                /// <summary>
                /// Writes all five cause, complaint and correction elements, even when empty. Only
                /// MiscellaneousNotes is optional.
                /// </summary>
                private void Write_CCC(XmlWriter writer, string STAR)
                {
                    writer.WriteStartElement("CodesAndComments", STAR);

                    writer.WriteStartElement("CauseCode", STAR);
                    writer.WriteValue(_CauseCode);
                    writer.WriteEndElement();

                    writer.WriteStartElement("CauseDescription", STAR);
                    writer.WriteValue(_CauseDescription);
                    writer.WriteEndElement();

                    writer.WriteStartElement("ComplaintCode", STAR);
                    writer.WriteValue(_ComplaintCode);
                    writer.WriteEndElement();

                    writer.WriteStartElement("ComplaintDescription", STAR);
                    writer.WriteValue(_ComplaintDescription);
                    writer.WriteEndElement();

                    writer.WriteStartElement("CorrectionDescription", STAR);
                    writer.WriteValue(_CorrectionDescription);
                    writer.WriteEndElement();

                    // Notes are written only when they are non-empty.
                    if (_MiscNotes != string.Empty)
                    {
                        writer.WriteStartElement("MiscellaneousNotes", STAR);
                        writer.WriteValue(_MiscNotes);
                        writer.WriteEndElement();
                    }

                    writer.WriteEndElement();
                }

                /// <summary>
                /// Writes one ServiceLabor element per stored line, in key order. With no lines it
                /// writes one empty ServiceLabor element instead.
                /// </summary>
                private void Write_Labor(XmlWriter writer, string STAR)
                {
                    if (_LaborData.Count > 0)
                    {
                        for (int i = 0; i < _LaborData.Count; i++)
                        {
                            // Labor.ClaimType has a setter only, so this copy is the only way a
                            // line learns the claim type. It must happen before CreateLabor, which
                            // uses it to decide whether hours are written.
                            _LaborData[i].ClaimType = _WarrantyClaimData.ClaimType;
                            _LaborData[i].CreateLabor(writer, OpenStarNameSpace);
                        }
                    }
                    else
                    {
                        // The empty element stands in for labor when no lines were added.
                        writer.WriteStartElement("ServiceLabor", STAR);
                        writer.WriteEndElement();
                    }
                }

                /// <summary>
                /// Writes nothing when there are no components, with no empty placeholder.
                /// </summary>
                private void Write_ServiceComponents(XmlWriter writer, string STAR)
                {
                    if (_componentList.Count > 0)
                    {
                        for (int i = 0; i < _componentList.Count; i++)
                        {
                            _componentList[i].CreateComponent(writer, OpenStarNameSpace);
                        }
                    }
                }

                /// <summary>
                /// Towing is written only when TowAmount is non-empty. Amount and distance are
                /// written as the text supplied, while the document ID is optional.
                /// </summary>
                private void Write_Towing(XmlWriter writer, string STAR)
                {
                    if (_TowingData.TowAmount != string.Empty)
                    {
                        writer.WriteStartElement("Towing", @"http://www.gm.com/2006/GWM");

                        writer.WriteStartElement("Price", @"http://www.gm.com/2006/GWM");

                        writer.WriteStartElement("PriceType", STAR);
                        writer.WriteValue("Total");
                        writer.WriteEndElement();

                        writer.WriteStartElement("TotalAmount", STAR);

                        // The currency depends on LanguageCode: "en-US" gives USD and "fr-CA"
                        // gives CAD. Any other code leaves the currency attribute out.
                        if (GWMConfigManager.Settings.LanguageCode == "en-US")
                        {
                            writer.WriteAttributeString(string.Empty, "currency", null, "USD");
                        }
                        else if (GWMConfigManager.Settings.LanguageCode == "fr-CA")
                        {
                            writer.WriteAttributeString(string.Empty, "currency", null, "CAD");
                        }

                        writer.WriteValue(_TowingData.TowAmount);
                        writer.WriteEndElement();

                        writer.WriteEndElement();

                        writer.WriteStartElement("Distance", @"http://www.gm.com/2006/GWM");

                        // The distance unit follows the same language check: "M" for "en-US", "K"
                        // for "fr-CA", and no uom attribute otherwise.
                        if (GWMConfigManager.Settings.LanguageCode == "en-US")
                        {
                            writer.WriteAttributeString("uom", "M");
                        }
                        else if (GWMConfigManager.Settings.LanguageCode == "fr-CA")
                        {
                            writer.WriteAttributeString("uom", "K");
                        }

                        writer.WriteValue(_TowingData.Distance);
                        writer.WriteEndElement();
                        // A tow with no invoice number leaves out DocumentId.
                        if (_TowingData.DocumentId != string.Empty)
                        {
                            writer.WriteStartElement("DocumentId", @"http://www.gm.com/2006/GWM");
                            writer.WriteValue(_TowingData.DocumentId);
                            writer.WriteEndElement();
                        }
                        writer.WriteEndElement();
                    }
                }

                /// <summary>
                /// Writes RentLoaner only when RentalAmount is non-empty. VIN, days and notes are
                /// each optional, followed by a Price element with the fixed type "RentLoaner".
                /// </summary>
                private void Write_Rental(XmlWriter writer, string STAR)
                {
                    if (_RentalData.RentalAmount != string.Empty)
                    {
                        writer.WriteStartElement("RentLoaner", @"http://www.gm.com/2006/GWM");
                        // The rental VIN goes inside RentLoaner and is separate from the repair
                        // order's vehicle VIN.
                        if (_RentalData.Vin != string.Empty)
                        {
                            writer.WriteStartElement("VIN", STAR);
                            writer.WriteValue(_RentalData.Vin);
                            writer.WriteEndElement();
                        }
                        if (_RentalData.Days != string.Empty)
                        {
                            writer.WriteStartElement("RentDaysQuantity", STAR);
                            writer.WriteValue(_RentalData.Days);
                            writer.WriteEndElement();
                        }
                        if (_RentalData.Notes != string.Empty)
                        {
                            writer.WriteStartElement("RentNotes", STAR);
                            writer.WriteValue(_RentalData.Notes);
                            writer.WriteEndElement();
                        }
                        // Unlike the towing Price, this one uses the main namespace.
                        writer.WriteStartElement("Price", STAR);

                        writer.WriteStartElement("PriceType", STAR);
                        writer.WriteValue("RentLoaner");
                        writer.WriteEndElement();

                        writer.WriteStartElement("TotalAmount", STAR);

                        if (GWMConfigManager.Settings.LanguageCode == "en-US")
                        {
                            writer.WriteAttributeString(string.Empty, "currency", null, "USD");
                        }
                        else if (GWMConfigManager.Settings.LanguageCode == "fr-CA")
                        {
                            writer.WriteAttributeString(string.Empty, "currency", null, "CAD");
                        }

                        writer.WriteValue(_RentalData.RentalAmount);
                        writer.WriteEndElement();

                        writer.WriteEndElement();

                        writer.WriteEndElement();
                    }
                }
                #endregion Methods
            }

            /// <summary>
            /// One labor line. The operation ID, action code and sublets are written only for type
            /// "BASE". Whether hours are written depends on the claim type copied in by
            /// Job.Write_Labor.
            /// </summary>
            internal class Labor
            {
                #region Properties (6)
                internal string LaborOpID
                {
                    get { return _LaborOpID; }
                    set { _LaborOpID = value; }
                }
                internal string LaborOpType
                {
                    get { return _LaborOpType; }
                    set { _LaborOpType = value; }
                }
                internal string LaborRateType
                {
                    get { return _LaborRateType; }
                    set { _LaborRateType = value; }
                }
                internal string LaborHours
                {
                    get { return _LaborHours; }
                    set { _LaborHours = value; }
                }
                /// <summary>
                /// Write-only: only Job.Write_Labor sets this, just before CreateLabor reads it.
                /// </summary>
                internal string ClaimType
                {
                    set { _ClaimType = value; }
                }
                /// <summary>
                /// Returns a new array copy of the sublets.
                /// </summary>
                internal Sublet[] Sublets
                {
                    get {
                        if (_subletList == null)
                        {
                            return null;
                        }
                        else
                        {
                            Sublet[] subArray = new Sublet[_subletList.Count];
                            _subletList.Values.CopyTo(subArray, 0);
                            return subArray;
                        } 
                    }
                }
                #endregion Properties

                #region Class Members (6)
                private string _LaborOpID = string.Empty;
                private string _LaborOpType = string.Empty;
                private string _LaborRateType = string.Empty;
                private string _LaborHours = string.Empty;
                private string _ClaimType = string.Empty;
                /// <summary>
                /// Sublets are keyed 0, 1, 2… by count, the indexing that CreateLabor relies on.
                /// </summary>
                private Dictionary<int, Sublet> _subletList = new Dictionary<int,Sublet>();
                #endregion Class Members

                #region Methods (2)
                /// <summary>
                /// Appends a sublet with its cost and invoice kept as text. Nothing is validated or
                /// parsed.
                /// </summary>
                internal void AddSublet(string Cost, string InvoiceNum)
                {
                    if (_subletList == null)
                    {
                        _subletList = new Dictionary<int, Sublet>();
                    }

                    Sublet sublet = new Sublet();
                    sublet.TotalAmount = Cost;
                    sublet.InvoiceNum = InvoiceNum;
                    _subletList.Add(_subletList.Count, sublet);
                }

                /// <summary>
                /// Writes one ServiceLabor element. For a non-BASE type only LaborOperationIdType
                /// and, when non-zero, LaborAllowanceHours appear.
                /// </summary>
                internal void CreateLabor(XmlWriter writer, string STAR)
                {
                    writer.WriteStartElement("ServiceLabor", STAR);
                    // The operation ID and, below, the action code are written only for the exact
                    // type "BASE".
                    if (_LaborOpType == "BASE")
                    {
                        writer.WriteStartElement("LaborOperationId", STAR);
                        writer.WriteValue(_LaborOpID);
                        writer.WriteEndElement();
                    }

                    writer.WriteStartElement("LaborOperationIdType", STAR);
                    writer.WriteValue(_LaborOpType);
                    writer.WriteEndElement();

                    if (_LaborOpType == "BASE")
                    {
                        writer.WriteStartElement("LaborActionCode", STAR);
                        writer.WriteValue(_LaborRateType);
                        writer.WriteEndElement();
                    }

                    // Hours are written only when they are not the zero text "00.0". For "BASE"
                    // lines, a claim type of "ZPTC" also suppresses them. For example, hours
                    // "01.5" with claim "ZPTC" are left out on a BASE line but kept on any other
                    // type.
                    if ((_LaborHours != "00.0" && _ClaimType != "ZPTC" && _LaborOpType == "BASE") || (_LaborHours != "00.0" && _LaborOpType != "BASE"))
                    {
                        writer.WriteStartElement("LaborAllowanceHours", STAR);
                        writer.WriteValue(_LaborHours);
                        writer.WriteEndElement();
                    }

                    // Sublets are written only for BASE lines. Non-BASE lines never get sublets
                    // from AddLabor anyway.
                    if (_subletList.Count > 0 && _LaborOpType == "BASE")
                    {
                        for (int i = 0; i < _subletList.Count; i++)
                        {
                            writer.WriteStartElement("Sublet", STAR);
                            writer.WriteStartElement("Price", STAR);

                            writer.WriteStartElement("PriceType", STAR);
                            writer.WriteValue("Sublet");
                            writer.WriteEndElement();

                            writer.WriteStartElement("TotalAmount", STAR);
                            // The sublet currency is fixed at USD and does not follow the language
                            // code.
                            writer.WriteAttributeString(string.Empty, "currency", null, "USD");
                            writer.WriteValue(_subletList[i].TotalAmount);
                            writer.WriteEndElement();

                            writer.WriteEndElement();

                            // SubletCode and SubletWorkDescription are always written empty.
                            writer.WriteStartElement("SubletCode", STAR);
                            writer.WriteEndElement();

                            writer.WriteStartElement("SubletWorkDescription", STAR);
                            writer.WriteEndElement();

                            writer.WriteStartElement("SubletInvoiceNumber", STAR);
                            writer.WriteValue(_subletList[i].InvoiceNum);
                            writer.WriteEndElement();

                            writer.WriteEndElement();
                        }
                    }
                    writer.WriteEndElement();
                }
                #endregion Methods
            }

            /// <summary>
            /// Plain holder for one sublet's amount and invoice number, both kept as text.
            /// </summary>
            internal class Sublet
            {
                #region Properties (2)
                internal string TotalAmount
                {
                    get { return _TotalAmount; }
                    set { _TotalAmount = value; }
                }
                internal string InvoiceNum
                {
                    get { return _InvoiceNum; }
                    set { _InvoiceNum = value; }
                }

                private string _TotalAmount = string.Empty;
                private string _InvoiceNum = string.Empty;
                #endregion Class Members
            }

            /// <summary>
            /// Claim details for a job: the claim type, ordered price and tax lists, a deductible,
            /// and optional authorization, category and part-number texts. CreateWarrantyClaim
            /// writes them in that order.
            /// </summary>
            internal class WarrantyClaim
            {
                #region Class Members
                private string _ClaimType = string.Empty;
                /// <summary>
                /// A decimal default of 0 means no deductible element is written.
                /// </summary>
                private decimal _DeductibleAmt;
                /// <summary>
                /// Prices and taxes use contiguous 0-based keys from AddPrice and AddTax, which the
                /// write loops index directly.
                /// </summary>
                private Dictionary<int, Price> _priceList = new Dictionary<int, Price>();
                private Dictionary<int, PreAuthTax> _taxList = new Dictionary<int, PreAuthTax>();
                private string _AuthorizationCodes = string.Empty;
                private string _ClaimCategory = string.Empty;
                private string _PartNumbers = string.Empty;
                #endregion Class Members

                #region Properties
                internal string ClaimType
                {
                    get { return _ClaimType; }
                    set { _ClaimType = value; }
                }
                internal decimal DeductibleAmt
                {
                    get { return _DeductibleAmt; }
                    set { _DeductibleAmt = value; }
                }
                internal string AuthorizationCodes
                {
                    get { return _AuthorizationCodes; }
                    set { _AuthorizationCodes = value; }
                }
                internal string ClaimCategory
                {
                    get { return _ClaimCategory; }
                    set { _ClaimCategory = value; }
                }
                internal string PartNumbers
                {
                    get { return _PartNumbers; }
                    set { _PartNumbers = value; }
                }
                #endregion Properties

                #region Methods
                /// <summary>
                /// Always writes WarrantyClaim and ClaimType, then every price and tax. The
                /// deductible is written only when it is non-zero, and the three
                /// extension-namespace texts only when they are non-empty.
                /// </summary>
                internal void CreateWarrantyClaim(XmlWriter writer, string STAR)
                {
                    writer.WriteStartElement("WarrantyClaim", STAR);
                    writer.WriteAttributeString("xsi", "type", null, "gwm:WarrantyClaimExtended");
                    writer.WriteStartElement("ClaimType", STAR);
                    writer.WriteValue(_ClaimType);
                    writer.WriteEndElement();

                    // Prices must come before taxes and the deductible to keep the element order.
                    WritePrices(writer, STAR);
                    WriteTaxes(writer, STAR);

                    // A zero deductible leaves the element out. A negative amount is still
                    // written.
                    if (_DeductibleAmt != 0)
                    {
                        writer.WriteStartElement("WarrantyClaimDeductible", STAR);
                        writer.WriteStartElement("DeductibleAmount", STAR);
                        if (GWMConfigManager.Settings.LanguageCode == "en-US")
                        {
                            writer.WriteAttributeString(string.Empty, "currency", null, "USD");
                        }
                        else if (GWMConfigManager.Settings.LanguageCode == "fr-CA")
                        {
                            writer.WriteAttributeString(string.Empty, "currency", null, "CAD");
                        }
                        // Invariant culture with two decimals gives a dot separator whatever the
                        // machine's culture, so 50 becomes "50.00" and 12.3 becomes "12.30".
                        writer.WriteValue(string.Format(CultureInfo.InvariantCulture, "{0:0.00}",_DeductibleAmt));
                        writer.WriteEndElement();
                        writer.WriteEndElement();
                    }
                    // Authorization, category and part numbers are written as the text supplied,
                    // without validation.
                    if (_AuthorizationCodes != "")
                    {
                        writer.WriteStartElement("ServiceMgmtAuthorization", @"http://www.gm.com/2006/GWM");
                            writer.WriteStartElement("AuthorizationNumberCode", @"http://www.gm.com/2006/GWM");
                            writer.WriteValue(_AuthorizationCodes);
                            writer.WriteEndElement();
                        writer.WriteEndElement();
                    }
                    if (_ClaimCategory != "")
                    {
                        writer.WriteStartElement("ClaimCategory", @"http://www.gm.com/2006/GWM");
                        writer.WriteValue(_ClaimCategory);
                        writer.WriteEndElement();
                    }

                    if (_PartNumbers != "")
                    {
                        writer.WriteStartElement("PartNumbers", @"http://www.gm.com/2006/GWM");
                        writer.WriteValue(_PartNumbers);
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }
                /// <summary>
                /// Writes one Price element per stored entry, in insertion order.
                /// </summary>
                private void WritePrices(XmlWriter writer, string STAR)
                {
                    for (int i = 0; i < _priceList.Count; i++)
                    {
                        writer.WriteStartElement("Price", STAR);
                        writer.WriteStartElement("PriceType", STAR);
                        writer.WriteValue(_priceList[i].PriceType);
                        writer.WriteEndElement();

                        writer.WriteStartElement("TotalAmount", STAR);
                        if (GWMConfigManager.Settings.LanguageCode == "en-US")
                        {
                            writer.WriteAttributeString(string.Empty, "currency", null, "USD");
                        }
                        else if (GWMConfigManager.Settings.LanguageCode == "fr-CA")
                        {
                            writer.WriteAttributeString(string.Empty, "currency", null, "CAD");
                        }

                        // Formatted the same way as the deductible, so a cost parsed as 0 is
                        // written as "0.00".
                        writer.WriteValue(string.Format(CultureInfo.InvariantCulture, "{0:0.00}", _priceList[i].TotalAmt));
                        writer.WriteEndElement();
                        writer.WriteEndElement();
                    }
                }

                /// <summary>
                /// Writes one Tax element per stored entry, with the same currency rule and
                /// two-decimal formatting as prices.
                /// </summary>
                private void WriteTaxes(XmlWriter writer, string STAR)
                {
                    for (int i = 0; i < _taxList.Count; i++)
                    {
                        writer.WriteStartElement("Tax", STAR);

                        writer.WriteStartElement("TaxType", STAR);
                        writer.WriteValue(_taxList[i].TaxType);
                        writer.WriteEndElement();

                        writer.WriteStartElement("TaxAmount", STAR);
                        if (GWMConfigManager.Settings.LanguageCode == "en-US")
                        {
                            writer.WriteAttributeString(string.Empty, "currency", null, "USD");
                        }
                        else if (GWMConfigManager.Settings.LanguageCode == "fr-CA")
                        {
                            writer.WriteAttributeString(string.Empty, "currency", null, "CAD");
                        }

                        writer.WriteValue(string.Format(CultureInfo.InvariantCulture, "{0:0.00}", _taxList[i].TaxAmt));
                        writer.WriteEndElement();

                        writer.WriteEndElement();
                    }
                }
                /// <summary>
                /// Parses the cost and appends a price with the next 0-based key.
                /// </summary>
                internal void AddPrice(string PriceType, string Cost)
                {
                    if (_priceList == null)
                    {
                        _priceList = new Dictionary<int, Price>();
                    }
                    Price p = new Price();
                    p.PriceType = PriceType;
                    decimal decCost = 0;
                    // Current-culture parsing. In en-US "1,234.50" parses, but "$10" fails and
                    // becomes 0, and the price entry is still added.
                    if (!Decimal.TryParse(Cost, out decCost))
                    {
                        decCost = 0;
                    }
                    p.TotalAmt = decCost;
                    _priceList.Add(_priceList.Count, p);
                }
                /// <summary>
                /// Mirrors AddPrice for taxes: an unparsable amount becomes 0, and the entry is
                /// still appended.
                /// </summary>
                internal void AddTax(string TaxType, string Cost)
                {
                    if (_taxList == null)
                    {
                        _taxList = new Dictionary<int, PreAuthTax>();
                    }
                    PreAuthTax t = new PreAuthTax();
                    t.TaxType = TaxType;
                    decimal decCost = 0;
                    if (!Decimal.TryParse(Cost, out decCost))
                    {
                        decCost = 0;
                    }
                    t.TaxAmt = decCost;
                    _taxList.Add(_taxList.Count, t);
                }
                #endregion Methods
            }

            /// <summary>
            /// Private to RepairOrder, so only its nested types, such as WarrantyClaim, can create
            /// or read it.
            /// </summary>
            private class Price
            {
                #region Class Members
                private string _PriceType = string.Empty;
                private decimal _TotalAmt;
                #endregion Class Members

                #region Properties
                internal string PriceType
                {
                    get { return _PriceType; }
                    set { _PriceType = value; }
                }
                internal decimal TotalAmt
                {
                    get { return _TotalAmt; }
                    set { _TotalAmt = value; }
                }
                #endregion Properties
            }

            /// <summary>
            /// Tax counterpart of Price, private in the same way.
            /// </summary>
            private class PreAuthTax
            {
                #region Class Members
                private string _TaxType = string.Empty;
                private decimal _TaxAmt;
                #endregion Class Members

                #region Properties
                internal string TaxType
                {
                    get { return _TaxType; }
                    set { _TaxType = value; }
                }
                internal decimal TaxAmt
                {
                    get { return _TaxAmt; }
                    set { _TaxAmt = value; }
                }
                #endregion Properties
            }

            /// <summary>
            /// One material or miscellaneous cost line built by Job.AddNetItem, written as a
            /// ServiceComponents element.
            /// </summary>
            internal class ServiceComponents
            {
                #region Properties (4)
                internal string ComponentType
                {
                    get { return _ComponentType; }
                    set { _ComponentType = value; }
                }
                internal string ServiceCode
                {
                    get { return _ServiceCode; }
                    set { _ServiceCode = value; }
                }
                internal string TotalAmount
                {
                    get { return _TotalAmount; }
                    set { _TotalAmount = value; }
                }
                internal string DocumentID
                {
                    get { return _DocumentID; }
                    set { _DocumentID = value; }
                }
                #endregion Properties

                #region Class Members (4)
                private string _ComponentType = string.Empty;
                private string _ServiceCode = string.Empty;
                private string _TotalAmount = string.Empty;
                private string _DocumentID = string.Empty;
                #endregion Class Members

                #region Methods (1)
                /// <summary>
                /// Writes the component type, service code, a Price, and an optional DocumentId.
                /// </summary>
                internal void CreateComponent(XmlWriter writer, string STAR)
                {
                    writer.WriteStartElement("ServiceComponents", STAR);

                    writer.WriteStartElement("ComponentType", STAR);
                    writer.WriteValue(_ComponentType);
                    writer.WriteEndElement();

                    writer.WriteStartElement("ServiceCode", STAR);
                    writer.WriteValue(_ServiceCode);
                    writer.WriteEndElement();

                    writer.WriteStartElement("Price", STAR);
                    writer.WriteStartElement("PriceType", STAR);
                    // PriceType repeats the component type. An unmapped code makes both elements
                    // empty.
                    writer.WriteValue(_ComponentType);
                    writer.WriteEndElement();

                    writer.WriteStartElement("TotalAmount", STAR);
                    // Same language-based currency rule as the other amounts. An unrecognised
                    // language code leaves out the attribute.
                    if (GWMConfigManager.Settings.LanguageCode == "en-US")
                    {
                        writer.WriteAttributeString(string.Empty, "currency", null, "USD");
                    }
                    else if (GWMConfigManager.Settings.LanguageCode == "fr-CA")
                    {
                        writer.WriteAttributeString(string.Empty, "currency", null, "CAD");
                    }

                    // Removes dollar signs and commas from the stored text but does not parse it,
                    // so "$1,234.50" becomes "1234.50". Any other characters pass through
                    // unchanged.
                    writer.WriteValue(_TotalAmount.Replace("$", "").Replace(",", ""));
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    // Set only from an invoice number or additional info in AddNetItem, so it is
                    // often absent.
                    if (_DocumentID != string.Empty)
                    {
                        writer.WriteStartElement("DocumentId", STAR);
                        writer.WriteValue(_DocumentID);
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }
                #endregion Methods
            }

            /// <summary>
            /// Single tow record on a job. An empty TowAmount means no Towing element is written.
            /// </summary>
            internal class Tow
            {
                #region Class Members
                private string _TowAmount = string.Empty;
                private string _DocumentId = string.Empty;
                private string _Distance = string.Empty;
                #endregion Class Members

                #region Properties
                internal string TowAmount
                {
                    get { return _TowAmount; }
                    set { _TowAmount = value; }
                }
                internal string DocumentId
                {
                    get { return _DocumentId; }
                    set { _DocumentId = value; }
                }
                internal string Distance
                {
                    get { return _Distance; }
                    set { _Distance = value; }
                }
                #endregion Properties
            }
            /// <summary>
            /// Single rental record on a job. An empty RentalAmount means no RentLoaner element is
            /// written, even if the other fields are set.
            /// </summary>
            internal class RentalCar
            {
                #region Class Members
                private string _RentalAmount = string.Empty;
                private string _Vin = string.Empty;
                private string _Days = string.Empty;
                private string _Notes = string.Empty;
                #endregion Class Members

                #region Properties
                internal string RentalAmount
                {
                    get { return _RentalAmount; }
                    set { _RentalAmount = value; }
                }
                internal string Vin
                {
                    get { return _Vin; }
                    set { _Vin = value; }
                }
                internal string Days
                {
                    get { return _Days; }
                    set { _Days = value; }
                }
                internal string Notes
                {
                    get { return _Notes; }
                    set { _Notes = value; }
                }
                #endregion Properties
            }
        }
    }
}
