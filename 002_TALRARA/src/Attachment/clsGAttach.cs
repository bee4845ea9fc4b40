/*
 * Builds an indented XML repair-order request that carries either a warranty claim or a pre-repair
 * authorization, together with attachment details, and writes it to a file. Callers set the string
 * properties first and then call CreateFile. CreateFile writes the envelope and application area
 * through helpers, then the DataArea, and then passes control to CreateRepairOrder, CreateHeader
 * and CreateJobs. CreateJobs chooses WriteClaim or WritePreAuth from the OperationID value. Those
 * two methods read the claim number, pre-authorization number and attachment file name held in the
 * fields. AppArea exposes the ClsSend instance used to write the application area.
 */
using System.IO;
using System;
using System.Xml;

namespace TALRARA.Attachment
{
    internal class ClsGAttach
    {
        /// <summary>
        /// Created once per instance and never replaced; CreateFile writes the application area
        /// through this same object.
        /// </summary>
        private readonly TALRARA.Common.ClsSend _appArea = new TALRARA.Common.ClsSend();
        private string _operationID = string.Empty;
        private string _claimNumber = string.Empty;
        private string _preAuthNum = string.Empty;
        private string _attachFileName = string.Empty;
        private string _attachFilePath = string.Empty;

        internal TALRARA.Common.ClsSend AppArea
        {
            get { return _appArea; }
        }

        internal string OperationID
        {
            get { return _operationID; }
            set { _operationID = value; }
        }

        internal string ClaimNumber
        {
            get { return _claimNumber; }
            set { _claimNumber = value; }
        }

        /// <summary>
        /// Write-only; the value is read only when WritePreAuth emits it, and stays empty if never
        /// set.
        /// </summary>
        internal string PreAuthNum
        {
            set { _preAuthNum = value; }
        }

        internal string AttachFileName
        {
            get { return _attachFileName; }
            set { _attachFileName = value; }
        }

        internal string AttachFilePath
        {
            get { return _attachFilePath; }
            set { _attachFilePath = value; }
        }

        /// <summary>
        /// Returns true once the whole document has been written and flushed. Any exception is
        /// passed to modComm.HandleException and turns into false, and a file that XmlWriter.Create
        /// has already opened may then be left partly written.
        /// </summary>
        internal bool CreateFile(string fileName)
        {
            XmlWriterSettings xws = new XmlWriterSettings();
            xws.Indent = true;
            // Together with Indent, this places each attribute on its own line, so every xsi:type
            // attribute appears below its element name.
            xws.NewLineOnAttributes = true;
            try
            {
                using (XmlWriter writer = XmlWriter.Create(fileName, xws))
                {
                    writer.WriteStartDocument();
                    XmlHelper.WriteStarEnvelope("ProcessRepairOrder",
                                "http://www.warranty.example/2006/GWM v1.01/GWM_TI_ProcessRepairOrder.xsd", "8.1-Lite", "1.01",
                                "en-US", "Prod", writer);
                    _appArea.CreateApplicationArea(writer, "http://www.starstandards.org/STAR", DateTime.Now, true);
                    writer.WriteStartElement("DataArea", "http://www.starstandards.org/STAR");
                    // Passing null for the namespace makes the writer resolve the xsi prefix from
                    // declarations already in scope. The envelope written above must therefore
                    // declare it, or this call throws and CreateFile returns false.
                    writer.WriteAttributeString("xsi", "type", null, "gwm:DataAreaExtended");
                    // Process is written as an empty element ahead of the repair order.
                    writer.WriteStartElement("Process", "http://www.starstandards.org/STAR");
                    writer.WriteEndElement();
                    CreateRepairOrder(writer);
                    writer.WriteEndElement();
                    writer.Flush();
                }
            }
            catch (Exception ex)
            {
                modComm.HandleException(ex, "clsGPAStatus");
                return false;
            }
            return true;
        }

        private void CreateRepairOrder(XmlWriter writer)
        {
            writer.WriteStartElement("RepairOrder", "http://www.starstandards.org/STAR");
            CreateHeader(writer, "http://www.starstandards.org/STAR");
            CreateJobs(writer, "http://www.starstandards.org/STAR");
            writer.WriteEndElement();
        }

        private void CreateHeader(XmlWriter writer, string star)
        {
            writer.WriteStartElement("Header", star);
            writer.WriteAttributeString("xsi", "type", null, "gwm:RepairOrderHeaderExtended");
            writer.WriteStartElement("DocumentId", star);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes one Job. JobNumber, OperationName, CodesAndComments, Diagnostics and Technician
        /// are written empty. Only OperationId, the WarrantyClaim body and LaborActualHours carry
        /// content.
        /// </summary>
        private void CreateJobs(XmlWriter writer, string star)
        {
            writer.WriteStartElement("Job", star);
            writer.WriteAttributeString("xsi", "type", null, "gwm:JobExtended");
            writer.WriteStartElement("JobNumber", star);
            writer.WriteEndElement();
            writer.WriteStartElement("OperationId", star);
            writer.WriteValue(_operationID);
            writer.WriteEndElement();
            writer.WriteStartElement("OperationName", star);
            writer.WriteEndElement();
            writer.WriteStartElement("CodesAndComments", star);
            writer.WriteEndElement();
            writer.WriteStartElement("Diagnostics", star);
            writer.WriteEndElement();
            writer.WriteStartElement("WarrantyClaim", star);
            writer.WriteAttributeString("xsi", "type", null, "gwm:WarrantyClaimExtended");
            // Matching is exact and case-sensitive. "Warranty Claim" writes the claim number and
            // attachment, and "Pre-Repair Authorization" writes the pre-authorization block and
            // attachment. Any other value, including empty, leaves WarrantyClaim holding only its
            // xsi:type attribute.
            switch (_operationID)
            {
                case "Warranty Claim":
                    WriteClaim(writer, star);
                    break;
                case "Pre-Repair Authorization":
                    WritePreAuth(writer, star);
                    break;
            }
            writer.WriteEndElement();
            writer.WriteStartElement("LaborActualHours", star);
            // Written as the fixed text 0.0 whatever the operation.
            writer.WriteValue("0.0");
            writer.WriteEndElement();
            writer.WriteStartElement("Technician", star);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// The claim number uses the namespace in star, while Attachment and its children are
        /// written in the second namespace instead.
        /// </summary>
        private void WriteClaim(XmlWriter writer, string star)
        {
            writer.WriteStartElement("OEMClaimNumber", star);
            writer.WriteValue(_claimNumber);
            writer.WriteEndElement();
            writer.WriteStartElement("Attachment", "http://www.warranty.example/2006/GWM");
            writer.WriteStartElement("File", "http://www.warranty.example/2006/GWM");
            // File receives the literal text ReplaceMe; only the Filename value comes from the
            // fields, and AttachFilePath is not read anywhere in this method.
            writer.WriteValue("ReplaceMe");
            writer.WriteEndElement();
            writer.WriteStartElement("Filename", "http://www.warranty.example/2006/GWM");
            writer.WriteValue(_attachFileName);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the authorization number inside WholesalePreauthorization, followed by the same
        /// Attachment block that WriteClaim writes. No OEMClaimNumber is written on this path, and
        /// a PreAuthNum left unset gives an empty AuthorizationNumberCode.
        /// </summary>
        private void WritePreAuth(XmlWriter writer, string star)
        {
            writer.WriteStartElement("WholesalePreauthorization", "http://www.warranty.example/2006/GWM");
            writer.WriteStartElement("AuthorizationNumberCode", "http://www.warranty.example/2006/GWM");
            writer.WriteValue(_preAuthNum);
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteStartElement("Attachment", "http://www.warranty.example/2006/GWM");
            writer.WriteStartElement("File", "http://www.warranty.example/2006/GWM");
            writer.WriteValue("ReplaceMe");
            writer.WriteEndElement();
            writer.WriteStartElement("Filename", "http://www.warranty.example/2006/GWM");
            writer.WriteValue(_attachFileName);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }
    }
}
