/*
 * Collects authorization numbers and writes them to an XML request file. Each number becomes a
 * RepairOrder element whose job entry carries that number. AddRepairOrder must be called first to
 * fill the list, and CreateFile then writes the envelope, the application area and a DataArea
 * holding one RepairOrder per stored number. The environment marker in the envelope comes from the
 * ProdEnvironment app setting.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace TALRARA
{
    /// <summary>
    /// description:  class for GM - GPA Status requests
    /// </summary>
    internal class clsGPAStatus
    {
        /// <summary>
        /// Builds the application-area block for the file; it is exposed read-only so callers can
        /// set it up before CreateFile.
        /// </summary>
        Common.ClsSend _AppArea = new Common.ClsSend();

        internal Common.ClsSend AppArea
        {
            get { return _AppArea; }
        }

        /// <summary>
        /// Holds one authorization number. Its private CreateJobs writes a Job element that also
        /// carries an xsi:type attribute and a JobType element.
        /// </summary>
        internal class RepairOrder
        {
            string _AuthNum = string.Empty;
            internal string AuthNum
            {
                get { return _AuthNum; }
                set { _AuthNum = value; }
            }

            private void CreateJobs(System.Xml.XmlWriter writer,
                string STAR)
            {
                writer.WriteStartElement("Job", STAR);
                writer.WriteAttributeString("xsi", "type", null, "gwm:JobExtended");
                writer.WriteStartElement("JobNumber", STAR);
                writer.WriteEndElement();

                writer.WriteStartElement("OperationId", STAR);
                writer.WriteEndElement();

                writer.WriteStartElement("OperationName", STAR);
                writer.WriteEndElement();

                writer.WriteStartElement("CodesAndComments", STAR);
                writer.WriteEndElement();

                writer.WriteStartElement("Diagnostics", STAR);
                writer.WriteEndElement();

                writer.WriteStartElement("WarrantyClaim", STAR);
                writer.WriteAttributeString("xsi", "type", null,
                                           "gwm:WarrantyClaimExtended");
                writer.WriteStartElement("WholesalePreauthorization",
                                           "http://www.gm.com/2006/GWM");
                writer.WriteStartElement("AuthorizationNumberCode", "http://www.gm.com/2006/GWM");
                writer.WriteValue(_AuthNum);
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();

                writer.WriteStartElement("LaborActualHours", STAR);
                writer.WriteValue("0.0");
                writer.WriteEndElement();

                writer.WriteStartElement("JobType", STAR);
                writer.WriteEndElement();

                writer.WriteStartElement("Technician", STAR);
                writer.WriteEndElement();

                writer.WriteEndElement();

            }
        }

        /// <summary>
        /// Keys run 0, 1, 2… in the order AddRepairOrder was called, which lets CreateFile look up
        /// every entry by loop index. The list stays null until the first add.
        /// </summary>
        private Dictionary<int, RepairOrder> _repairOrderList;

        /// <summary>
        /// Returns null before any add, and otherwise a new array of the stored orders, so changing
        /// the array leaves the list unchanged.
        /// </summary>
        internal RepairOrder[] RepairData
        {
            get
            {
                if (_repairOrderList == null)
                    return null;
                RepairOrder[] repairDataV =
                    new RepairOrder[_repairOrderList.Count];
                _repairOrderList.Values.CopyTo(repairDataV, 0);
                return repairDataV;
            }
        }

        /// <summary>
        /// Creates the file.
        /// </summary>
        /// <returns>True when the file was written</returns>
        internal bool CreateFile(
                        string fileName)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            // Indentation and attributes on separate lines affect only layout, not content.
            settings.NewLineOnAttributes = true;
            try
            {
                using (XmlWriter writer = XmlWriter.Create(fileName, settings))
                {
                    writer.WriteStartDocument();
                    bool prodEnvironment;
                    // A missing or non-boolean setting falls back to false, which writes "Test".
                    // Only a value that parses as true, such as "True", selects "Prod".
                    if (!bool.TryParse(System.Configuration.ConfigurationManager.AppSettings["ProdEnvironment"], out prodEnvironment))
                        prodEnvironment = false;
                    if (prodEnvironment)
                    {
                        XmlHelper.WriteStarEnvelope("ProcessRepairOrder",
                                            "http://www.gm.com/2006/GWM v1.01\\GWM_TI_ProcessRepairOrder.xsd", "8.1-Lite",
                                            "1.01",
                                            "en-US",
                                            "Prod",
                                            writer);
                    }
                    else
                    {
                        XmlHelper.WriteStarEnvelope("ProcessRepairOrder",
                                            "http://www.gm.com/2006/GWM v1.01\\GWM_TI_ProcessRepairOrder.xsd", "8.1-Lite",
                                            "1.01",
                                            "en-US",
                                            "Test",
                                            writer);
                    }

                    _AppArea.CreateApplicationArea(writer, "http://www.starstandards.org/STAR",
                    DateTime.Now, true, false);

                    // Process is written as an empty element inside DataArea, before the repair
                    // orders. The WriteEndElement after the loop closes DataArea.
                    writer.WriteStartElement("DataArea", "http://www.starstandards.org/STAR");
                    writer.WriteStartElement("Process", "http://www.starstandards.org/STAR");
                    writer.WriteEndElement();

                    // If no orders were added, the list is null here and reading Count throws. The
                    // catch then reports the error and returns false.
                    for (int i = 0; i < _repairOrderList.Count; i++)
                    {
                        CreateRepairOrder(writer, "http://www.starstandards.org/STAR", i);
                    }
                    writer.WriteEndElement();
                    writer.Flush();
                }
            }
            catch (Exception ex)
            {
                // Any failure, including file creation, is passed to modComm.HandleException and
                // turned into a false result.
                modComm.HandleException(ex, "clsGPAStatus");
                return false;
            }
            return true;

        }

        /// <summary>
        /// Each number is stored under the current count. For example, the third call uses key 2.
        /// Duplicate numbers are kept as separate orders.
        /// </summary>
        internal void AddRepairOrder(string AuthNumber)
        {
            if (_repairOrderList == null)
                _repairOrderList = new Dictionary<int, RepairOrder>();
            RepairOrder ro = new RepairOrder();
            ro.AuthNum = AuthNumber;
            _repairOrderList.Add(_repairOrderList.Count, ro);
        }

        /// <summary>
        /// Writes a repair order.
        /// </summary>
        /// <param name="writer">The XML writer.</param>
        /// <param name="STAR">The STAR namespace.</param>
        /// <param name="x">Index of the repair order.</param>
        internal void CreateRepairOrder(System.Xml.XmlWriter writer,
            string STAR, int x)
        {
            // Writes one RepairOrder containing an empty header and a job that holds the
            // authorization number stored at key x.
            writer.WriteStartElement("RepairOrder", "http://www.starstandards.org/STAR");
            CreateHeader(writer, "http://www.starstandards.org/STAR");
            CreateJobs(writer, "http://www.starstandards.org/STAR", x);
            writer.WriteEndElement();
        }

        private void CreateHeader(System.Xml.XmlWriter writer, string STAR)
        {
            writer.WriteStartElement("Header", STAR);

            writer.WriteStartElement("DocumentId", STAR);
            writer.WriteEndElement();
            writer.WriteEndElement();

        }

        /// <summary>
        /// Apart from the warranty claim, every child element is left empty, and the labor hours
        /// are a constant "0.0". A key x that is not in the list makes the indexer throw.
        /// </summary>
        private void CreateJobs(System.Xml.XmlWriter writer, string STAR, int x)
        {
            writer.WriteStartElement("Job", STAR);
            writer.WriteStartElement("JobNumber", STAR);
            writer.WriteEndElement();

            writer.WriteStartElement("OperationId", STAR);
            writer.WriteEndElement();

            writer.WriteStartElement("OperationName", STAR);
            writer.WriteEndElement();

            writer.WriteStartElement("CodesAndComments", STAR);
            writer.WriteEndElement();

            writer.WriteStartElement("Diagnostics", STAR);
            writer.WriteEndElement();

            writer.WriteStartElement("WarrantyClaim", STAR);
                    writer.WriteAttributeString("xsi", "type", null,
                                               "gwm:WarrantyClaimExtended");
                    // The authorization number sits two levels deep inside WarrantyClaim, in a
                    // separate namespace from the surrounding elements.
                    writer.WriteStartElement("WholesalePreauthorization",
                                               "http://www.gm.com/2006/GWM");
                    writer.WriteStartElement("AuthorizationNumberCode", "http://www.gm.com/2006/GWM");
                    writer.WriteValue(_repairOrderList[x].AuthNum);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteStartElement("LaborActualHours", STAR);
            writer.WriteValue("0.0");
            writer.WriteEndElement();

            writer.WriteStartElement("Technician", STAR);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

    }
}//end Namespace
