/*
 * Collects one repair job's codes, parts, labor and net-cost items from DataTable rows filtered by
 * line number, then writes them as a single Job XML element. AddParts, AddLabor and AddNetItem
 * each append to an integer-keyed dictionary, using the current count as the key, so keys run
 * 0..Count-1 and the writer methods read them back by index in insertion order. AddLabor must run
 * before AddNetItem, because sublet rows (NIS) attach to labor entries that already exist.
 * CreateJob then emits child elements in a fixed sequence, handing parts, labor, components and
 * the warranty claim to those objects' own writers.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace TALRARA.Claim
{
    class Job
    {
        /// <summary>
        /// Each text field starts empty. WriteCCC leaves out MiscellaneousNotes, ItemId and
        /// ItemIdDescription while their field is still empty, but always writes the cause,
        /// complaint and correction elements, empty or not.
        /// </summary>
        private string _JobNumber = String.Empty;
        private string _CauseCode = String.Empty;
        private string _CauseDesc = String.Empty;
        private string _ComplaintCode = String.Empty;
        private string _ComplaintDesc = String.Empty;
        private string _CorrectionDesc = String.Empty;
        private string _MiscNotes = String.Empty;
        private string _CausalPart = String.Empty;
        private string _CausalPartDesc = String.Empty;

        /// <summary>
        /// Keys are the count at insertion, so they stay contiguous from 0. WriteServiceParts,
        /// WriteLabor, WriteServiceComponents and the sublet loop in AddNetItem index these
        /// dictionaries by 0..Count-1 and depend on that.
        /// </summary>
        Dictionary<Int32, Part> _PartsList = new Dictionary<Int32, Part>();
        Dictionary<Int32, Labor> _LaborData = new Dictionary<Int32, Labor>();
        /// <summary>
        /// Owned by the job and exposed read-only; CreateJob hands writing of its elements to it.
        /// </summary>
        WarrantyClaim _WarrantyClaimData = new WarrantyClaim();
        Dictionary<Int32, ServiceComponents> _ComponentList = new Dictionary<Int32, ServiceComponents>();
        /// <summary>
        /// Filled from the last NIT or NIC row that AddNetItem processes. WriteTowing and
        /// WriteRental skip their elements while the amount stays an empty string.
        /// </summary>
        Tow _TowingData = new Tow();
        RentalCar _RentalData = new RentalCar();
        /// <summary>
        /// CreateJob compares this against the exact string "True". The default "0", or any other
        /// value such as "true", leaves AddOnRepairInd out.
        /// </summary>
        private String _AddOnRepairInd = "0";
        private string _Technician = String.Empty;
        /// <summary>
        /// Unless CompletionDate is set, the default DateTime value is what JobCompletionDate
        /// receives.
        /// </summary>
        DateTime _CompletionDate = new DateTime();

        #region Getters/Setters
        internal String JobNumber
        {
            get { return _JobNumber; }
            set { _JobNumber = value; }
        }

        internal String CauseCode
        {
            set { _CauseCode = value; }
        }

        internal String CauseDesc
        {
            set { _CauseDesc = value; }
        }

        internal String ComplaintCode
        {
            set { _ComplaintCode = value; }
        }
        internal String ComplaintDesc
        {
            set { _ComplaintDesc = value; }
        }

        internal String CorrectionDesc
        {
            set { _CorrectionDesc = value; }
        }

        internal String MiscNotes
        {
            set { _MiscNotes = value; }
        }

        internal String CausalPart
        {
            set { _CausalPart = value; }
        }

        internal String CausalPartDesc
        {
            set { _CausalPartDesc = value; }
        }

        /// <summary>
        /// Returns a new array holding the dictionary's Part references. Changing the array does
        /// not change the job's list, but changing a Part in it does.
        /// </summary>
        internal Part[] Parts
        {
            get
            {
                if (_PartsList == null)
                {
                    return null;
                }
                else
                {
                    Part[] parts = new Part[_PartsList.Count];
                    _PartsList.Values.CopyTo(parts, 0);
                    return parts;
                }
            }
        }

        internal Labor[] LaborData
        {
            get
            {
                if (_LaborData == null)
                {
                    return null;
                }
                else
                {
                    Labor[] labor = new Labor[_LaborData.Count];
                    _LaborData.Values.CopyTo(labor, 0);
                    return labor;
                }
            }
        }

        internal ServiceComponents[] ServiceComponent
        {
            get
            {
                if (_ComponentList == null)
                {
                    return null;
                }
                else
                {
                    ServiceComponents[] components = new ServiceComponents[_ComponentList.Count];
                    _ComponentList.Values.CopyTo(components, 0);
                    return components;
                }
            }
        }

        internal WarrantyClaim WarrantyClaimData
        {
            get { return _WarrantyClaimData; }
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

        internal String AddOnRepairInd
        {
            set { _AddOnRepairInd = value; }
        }

        internal String Technician
        {
            set { _Technician = value; }
        }

        internal DateTime CompletionDate
        {
            set { _CompletionDate = value; }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Scans every row and keeps those whose Line_Number text equals lineNumber, building one
        /// Part per row in table order. Agent_Trade and Other_OEM_Part are cast directly to
        /// Boolean, so both columns must hold non-null booleans on matching rows.
        /// </summary>
        internal void AddParts(String lineNumber, DataTable parts)
        {
            for (int i = 0; i < parts.Rows.Count; i++)
            {
                if (parts.Rows[i]["Line_Number"].ToString() == lineNumber)
                {
                    if (_PartsList == null)
                    {
                        _PartsList = new Dictionary<Int32, Part>();
                    }
                    Part myPart = new Part();
                    myPart.ItemID = parts.Rows[i]["Item_ID"].ToString();
                    myPart.ItemQty = parts.Rows[i]["Item_Quantity"].ToString();
                    myPart.UnitCost = parts.Rows[i]["Part_Cost"].ToString();

                    // Agent_Trade true gives source "T", anything else "M"; Part.CreatePartsList
                    // always writes a price for "T" parts.
                    if ((Boolean)parts.Rows[i]["Agent_Trade"] == true)
                    {
                        myPart.PartSource = "T";
                    }
                    else
                    {
                        myPart.PartSource = "M";
                    }

                    // Serial_Numbers holds a comma-separated list; Part.AddSerialNums splits it
                    // and skips blank entries.
                    myPart.AddSerialNums(parts.Rows[i]["Serial_Numbers"].ToString());

                    //TALRARA Filter.  If OtherOemPart is set to True, 0 else 1
                    if ((Boolean)parts.Rows[i]["Other_OEM_Part"] == true)
                    {
                        // A value of 0 makes Part.CreatePartsList always write the Price block for
                        // this part.
                        myPart.OtherOEMPart = 0;
                    }
                    else
                    {
                        myPart.OtherOEMPart = 1;
                    }
                    _PartsList.Add(_PartsList.Count, myPart);
                }
            }
        }

        /// <summary>
        /// Adds one Labor per row whose Line_Number equals lineNumber and whose Time is not just
        /// ".", so placeholder rows are dropped. The narrative and comment arguments are copied
        /// onto every labor entry added in this call.
        /// </summary>
        internal void AddLabor(string lineNumber, DataTable laborTime, string laborOp, string  laborDepend, string laborAdditonalInfo)
        {
            for (int i = 0; i < laborTime.Rows.Count; i++)
            {
                if (lineNumber == laborTime.Rows[i]["Line_Number"].ToString() && laborTime.Rows[i]["Time"].ToString().Trim() != ".")
                {
                    if (_LaborData == null)
                    {
                        _LaborData = new Dictionary<int, Labor>();
                    }
                    Labor labor = new Labor();

                    // Only the BASE and Other types keep their Time_Code as the operation ID. Any
                    // other type gets an empty ID, which Labor.CreateLabor then does not write.
                    switch (laborTime.Rows[i]["Time_Type"].ToString())
                    {
                        case "BASE":
                            labor.LaborOpID = laborTime.Rows[i]["Time_Code"].ToString();
                            break;
                        case "Other":
                            labor.LaborOpID =laborTime.Rows[i]["Time_Code"].ToString();
                            break;
                        default:
                            labor.LaborOpID = String.Empty;
                            break;
                    }

                    labor.LaborOpType = laborTime.Rows[i]["Time_Type"].ToString();
                    if (laborTime.Rows[i]["Time"].ToString().Trim() != ".")
                    {
                        decimal hours;
                        // Parsing uses the current culture; text that fails to parse counts as
                        // zero hours.
                        if (!decimal.TryParse(laborTime.Rows[i]["Time"].ToString(), out hours)) { hours = 0; }
                        // The invariant "00.0" pattern pads to at least two integer digits and one
                        // decimal: 1.5 gives "01.5", 123.4 gives "123.4", and zero gives "00.0".
                        // Labor.CreateLabor treats "00.0" as no allowance hours and skips the
                        // element.
                        labor.LaborHours = String.Format(CultureInfo.InvariantCulture, "{0:00.0}", hours);
                    }
                    else
                    {
                        labor.LaborHours = String.Format(CultureInfo.InvariantCulture, "{0:00.0}", 0);
                    }
                    labor.LaborNarrative = laborDepend;
                    labor.LaborOpComment = laborAdditonalInfo;

                    _LaborData.Add(_LaborData.Count, labor);
                }
            }
        }

        /// <summary>
        /// Routes each net-cost row for lineNumber by Service_Code. NIT fills the towing data, NIC
        /// fills the rental data, NIS becomes a sublet on existing labor, and every other code
        /// becomes a ServiceComponents entry.
        /// </summary>
        internal void AddNetItem(string lineNumber, DataTable netItems)
        {
            for (int i = 0; i < netItems.Rows.Count; i++)
            {
                if (lineNumber == netItems.Rows[i]["Line_Number"].ToString())
                {
                    if (_ComponentList == null)
                    {
                        _ComponentList = new Dictionary<Int32, ServiceComponents>();
                    }

                    if (netItems.Rows[i]["Service_Code"].ToString() != "NIT" && netItems.Rows[i]["Service_Code"].ToString() != "NIC" && netItems.Rows[i]["Service_Code"].ToString() != "NIS")
                    {
                        ServiceComponents component = new ServiceComponents();

                        switch (netItems.Rows[i]["Service_Code"].ToString())
                        {
                            case "NIR":
                            case "NIE":
                            case "NIA":
                            case "NIM":
                            case "NBB":
                            case "NS1":
                            case "NS2":
                            case "NPT":
                                // This method assigns no ComponentType for codes not listed in
                                // this switch.
                                component.ComponentType = "Miscellaneous";
                                break;
                            case "NIF":
                                component.ComponentType = "Freight";
                                break;
                            case "NIP":
                                component.ComponentType = "PaintMaterials";
                                break;
                        }

                        component.ServiceCode = netItems.Rows[i]["Service_Code"].ToString();
                        component.TotalAmount = netItems.Rows[i]["Total_Cost"].ToString();
                        if (netItems.Rows[i]["Additional_Info"].ToString() != String.Empty)
                        {
                            component.AdditionalInfo = netItems.Rows[i]["Additional_Info"].ToString();
                        }
                        // Checked after Additional_Info, so a non-empty Invoice_Number overwrites
                        // it: Additional_Info "Parts run" with Invoice_Number "4471" stores
                        // "4471".
                        if (netItems.Rows[i]["Invoice_Number"].ToString() != String.Empty)
                        {
                            component.AdditionalInfo = netItems.Rows[i]["Invoice_Number"].ToString();
                        }
                        _ComponentList.Add(_ComponentList.Count, component);
                    }
                    else
                    {
                        switch (netItems.Rows[i]["Service_Code"].ToString())
                        {
                            case "NIT":
                                // Each NIT row overwrites the towing fields, so with several NIT
                                // rows only the last one's values are written.
                                _TowingData.TowAmount = netItems.Rows[i]["Total_Cost"].ToString();
                                _TowingData.InvoiceNum = netItems.Rows[i]["Invoice_Number"].ToString();
                                _TowingData.TowDistance = netItems.Rows[i]["Towing_Distance"].ToString();
                                break;
                            case "NIC":
                                _RentalData.RentalAmount = netItems.Rows[i]["Total_Cost"].ToString();
                                // The rental invoice comes from the Additional_Info column, not
                                // from Invoice_Number.
                                _RentalData.RentalInvoice = netItems.Rows[i]["Additional_Info"].ToString();
                                _RentalData.RentalDays = netItems.Rows[i]["Rental_Days"].ToString();
                                _RentalData.RentalReason = netItems.Rows[i]["Rental_Reason"].ToString();
                                _RentalData.RentalVin = netItems.Rows[i]["Rental_Vin"].ToString();
                                break;
                            case "NIS":
                                // The sublet is added to every BASE labor entry, so two BASE
                                // entries each get one. If no labor has been added yet, the loop
                                // does nothing and the row is dropped.
                                for (int j = 0; j < _LaborData.Count; j++)
                                {
                                    if (_LaborData[j].LaborOpType == "BASE")
                                    {
                                        _LaborData[j].AddSublet(netItems.Rows[i]["Total_Cost"].ToString(), netItems.Rows[i]["Invoice_Number"].ToString());
                                    }
                                }
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the Job element with all its children in a fixed order, so fields and collections
        /// must be filled first. The xsi prefix is resolved from the writer's scope, so an
        /// enclosing element must already declare it. OperationId, OperationName and Diagnostics
        /// are always written empty, and LaborActualHours is always "0.0".
        /// </summary>
        internal void CreateJob(XmlWriter writer, String star)
        {
            writer.WriteStartElement("Job", star);
            writer.WriteAttributeString("xsi", "type", null, "talrara:JobExtended");

            writer.WriteStartElement("JobNumber", star);
            writer.WriteValue(_JobNumber);
            writer.WriteEndElement();

            writer.WriteStartElement("OperationId", star);
            writer.WriteEndElement();

            writer.WriteStartElement("OperationName", star);
            writer.WriteEndElement();

            WriteCCC(writer, star);

            writer.WriteStartElement("Diagnostics", star);
            writer.WriteEndElement();

            WriteServiceParts(writer, star);
            WriteLabor(writer, star);

            // The warranty claim writes its own elements at this point, between the labor elements
            // and the optional AddOnRepairInd.
            _WarrantyClaimData.CreateWarrantyClaim(writer, star);

            if (_AddOnRepairInd == "True")
            {
                writer.WriteStartElement("AddOnRepairInd", star);
                writer.WriteValue("1");
                writer.WriteEndElement();
            }

            writer.WriteStartElement("LaborActualHours", star);
            writer.WriteValue("0.0");
            writer.WriteEndElement();

            writer.WriteStartElement("Technician", star);
            writer.WriteStartElement("PartyId", star);
            writer.WriteValue(_Technician);
            writer.WriteEndElement();
            writer.WriteEndElement();

            WriteServiceComponents(writer);
            WriteTowing(writer, star);
            WriteRental(writer, star);

            // Written in the TALRARA namespace rather than star, as the last child of Job.
            writer.WriteStartElement("JobCompletionDate", "http://www.oem.example/2006/TALRARA");
            writer.WriteValue(_CompletionDate.ToString("yyyy-MM-dd"));
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes CodesAndComments. The cause, complaint and correction elements always appear,
        /// even with empty text. The notes and causal-part elements appear only when non-empty.
        /// </summary>
        private void WriteCCC(XmlWriter writer, String star)
        {
            writer.WriteStartElement("CodesAndComments", star);
            writer.WriteAttributeString("xsi", "type", null, "talrara:CodesAndCommentsExtended");

            writer.WriteStartElement("CauseCode", star);
            writer.WriteValue(_CauseCode);
            writer.WriteEndElement();

            writer.WriteStartElement("CauseDescription", star);
            writer.WriteValue(_CauseDesc);
            writer.WriteEndElement();

            writer.WriteStartElement("ComplaintCode", star);
            writer.WriteValue(_ComplaintCode);
            writer.WriteEndElement();

            writer.WriteStartElement("ComplaintDescription", star);
            writer.WriteValue(_ComplaintDesc);
            writer.WriteEndElement();

            writer.WriteStartElement("CorrectionDescription", star);
            writer.WriteValue(_CorrectionDesc);
            writer.WriteEndElement();

            if (_MiscNotes != String.Empty)
            {
                writer.WriteStartElement("MiscellaneousNotes", star);
                writer.WriteValue(_MiscNotes);
                writer.WriteEndElement();
            }

            if (_CausalPart != String.Empty) 
            {
                // The causal part goes into the TALRARA namespace, unlike the star-namespace code
                // elements above it.
                writer.WriteStartElement("ItemId", "http://www.oem.example/2006/TALRARA");
                writer.WriteValue(_CausalPart);
                writer.WriteEndElement();
            }

            if (_CausalPartDesc != String.Empty)
            {
                writer.WriteStartElement("ItemIdDescription", "http://www.oem.example/2006/TALRARA");
                writer.WriteValue(_CausalPartDesc);
                writer.WriteEndElement();
            }


            writer.WriteEndElement();
        }

        /// <summary>
        /// Each Part writes its own ServiceParts element, using the literal STAR namespace URI
        /// rather than the star argument. With no parts, one empty ServiceParts element is written
        /// instead, so the element is never absent.
        /// </summary>
        private void WriteServiceParts(XmlWriter writer, String star)
        {
            if (_PartsList.Count > 0)
            {
                for (int i = 0; i < _PartsList.Count; i++)
                {
                    _PartsList[i].CreatePartsList(writer, "http://www.starstandards.org/STAR");
                }
            }
            else
            {
                writer.WriteStartElement("ServiceParts", star);
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Same pattern as WriteServiceParts: one ServiceLabor element per labor entry, or one
        /// empty ServiceLabor when there are none.
        /// </summary>
        private void WriteLabor(XmlWriter writer, String star)
        {
            if (_LaborData.Count > 0)
            {
                for (int i = 0; i < _LaborData.Count; i++)
                {
                    _LaborData[i].CreateLabor(writer, "http://www.starstandards.org/STAR");
                }
            }
            else
            {
                writer.WriteStartElement("ServiceLabor", star);
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Unlike parts and labor, no placeholder is written when there are no components.
        /// </summary>
        private void WriteServiceComponents(XmlWriter writer)
        {
            if (_ComponentList.Count > 0)
            {
                for (int i = 0; i < _ComponentList.Count; i++)
                {
                    _ComponentList[i].CreateComponent(writer, "http://www.starstandards.org/STAR");
                }
            }
        }

        /// <summary>
        /// Writes Towing only when a towing amount was recorded. The ISCDN setting picks both the
        /// currency (CAD when true, USD otherwise) and the distance unit ("K" when true, "M"
        /// otherwise).
        /// </summary>
        private void WriteTowing(XmlWriter writer, String star)
        {
            if (_TowingData.TowAmount != String.Empty)
            {
                writer.WriteStartElement("Towing", "http://www.oem.example/2006/TALRARA");
                writer.WriteStartElement("Price", "http://www.oem.example/2006/TALRARA");

                writer.WriteStartElement("PriceType", star);
                writer.WriteValue("Total");
                writer.WriteEndElement();

                writer.WriteStartElement("TotalAmount", star);
                if (!GWMConfigManager.Settings.ISCDN)
                {
                    writer.WriteAttributeString(String.Empty, "currency", null, "USD");
                }
                else if (GWMConfigManager.Settings.ISCDN)
                {
                    writer.WriteAttributeString(String.Empty, "currency", null, "CAD");
                }
                writer.WriteValue(_TowingData.TowAmount);
                writer.WriteEndElement();

                writer.WriteEndElement();

                writer.WriteStartElement("Distance", "http://www.oem.example/2006/TALRARA");
                if (!GWMConfigManager.Settings.ISCDN)
                {
                    writer.WriteAttributeString("uom", "M");
                }
                else if (GWMConfigManager.Settings.ISCDN)
                {
                    writer.WriteAttributeString("uom", "K");
                }
                writer.WriteValue(_TowingData.TowDistance);
                writer.WriteEndElement();

                // DocumentId carries the invoice number taken from the NIT row.
                writer.WriteStartElement("DocumentId", "http://www.oem.example/2006/TALRARA");
                writer.WriteValue(_TowingData.InvoiceNum);
                writer.WriteEndElement();

                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes RentLoaner only when a rental amount was recorded. The container is in the
        /// TALRARA namespace and its children are in star. Currency follows the ISCDN setting, as
        /// in WriteTowing.
        /// </summary>
        private void WriteRental(XmlWriter writer, String star)
        {
            if (_RentalData.RentalAmount != String.Empty)
            {
                writer.WriteStartElement("RentLoaner", "http://www.oem.example/2006/TALRARA");

                writer.WriteStartElement("VIN", star);
                writer.WriteValue(_RentalData.RentalVin);
                writer.WriteEndElement();

                writer.WriteStartElement("RentDaysQuantity", star);
                writer.WriteValue(_RentalData.RentalDays);
                writer.WriteEndElement();

                writer.WriteStartElement("RentNotes", star);
                writer.WriteValue(_RentalData.RentalReason);
                writer.WriteEndElement();

                writer.WriteStartElement("Price", star);

                writer.WriteStartElement("PriceType", star);
                writer.WriteValue("RentLoaner");
                writer.WriteEndElement();

                writer.WriteStartElement("TotalAmount", star);
                if (!GWMConfigManager.Settings.ISCDN)
                {
                    writer.WriteAttributeString(String.Empty, "currency", null, "USD");
                }
                else if (GWMConfigManager.Settings.ISCDN)
                {
                    writer.WriteAttributeString(String.Empty, "currency", null, "CAD");
                }
                writer.WriteValue(_RentalData.RentalAmount);
                writer.WriteEndElement();

                writer.WriteEndElement();

                writer.WriteEndElement();
            }
        }
        #endregion
    }
}
