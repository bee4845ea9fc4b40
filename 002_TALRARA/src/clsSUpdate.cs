namespace TALRARA
{
    /// <summary>
    /// This Class Creates a Request File for the Standard Codes
    /// </summary>
    class clsSUpdate
    {
        /// <summary>
        /// Gets the Reference of the Structure ClsSend that will allow us to populate the Application Area Header
        /// </summary>
        internal TALRARA.Common.ClsSend AppArea { get { return _AppArea; } }
        /// <summary>
        /// Stores the Value of the DocumentID Field
        /// </summary>
        internal string DocumentId { get { return _DocumentId; } set { _DocumentId = value; } }

        #region Fields
        /// <summary>
        /// Stores the Reference of the Structure ClsSend that will allow us to populate the Application Area Header
        /// </summary>
        private TALRARA.Common.ClsSend _AppArea = new TALRARA.Common.ClsSend();
        /// <summary>
        /// Stores the Value of the DocumentID Field
        /// </summary>
        private string _DocumentId = string.Empty;
        #endregion

        #region Methods This method is used to write the Request File from the given function and data.
        /// <summary> This method is used to write the Request File from the given function and data.</summary>
        internal bool CreateFile(string FileName)
        {
            System.Xml.XmlWriterSettings oWriterSettings = new System.Xml.XmlWriterSettings();
            oWriterSettings.Indent = true;
            oWriterSettings.NewLineOnAttributes = true;
            try
            {
                // The using block disposes the writer on every path, so the file is closed even
                // when a write throws and false is returned.
                using (System.Xml.XmlWriter oWriter = System.Xml.XmlWriter.Create(FileName, oWriterSettings))
                {
                    oWriter.WriteStartDocument();
                    XmlHelper.WriteStarEnvelope("GetStandardCodes", "http://www.starstandards.org/STAR v1.01/GetStandardCodes.xsd", string.Empty, oWriter);

                    // The timestamp is taken from the local clock at the moment the file is
                    // written.
                    _AppArea.CreateApplicationArea(oWriter, "http://www.starstandards.org/STAR", System.DateTime.Now, false);

                    oWriter.WriteStartElement("DataArea", "http://www.starstandards.org/STAR");

                    oWriter.WriteStartElement("Get", "http://www.starstandards.org/STAR");
                    oWriter.WriteAttributeString("confirm", null, "OnChange");
                    oWriter.WriteAttributeString("show", null, "Always");

                    oWriter.WriteStartElement("ReturnCriteria", "http://www.starstandards.org/STAR");
                    oWriter.WriteAttributeString("expressionLanguage", null, "XPath");
                    oWriter.WriteStartElement("SelectExpression", "http://www.starstandards.org/STAR");
                    oWriter.WriteValue("String");
                    oWriter.WriteEndElement();
                    oWriter.WriteEndElement();

                    // Closes Get, so ReturnCriteria sits inside Get while StandardCodes follows it
                    // as a sibling in DataArea.
                    oWriter.WriteEndElement();

                    oWriter.WriteStartElement("StandardCodes", "http://www.starstandards.org/STAR");

                    oWriter.WriteStartElement("Header", "http://www.starstandards.org/STAR");
                    oWriter.WriteStartElement("DocumentId", "http://www.starstandards.org/STAR");
                    // An empty DocumentId still writes an empty DocumentId element rather than
                    // omitting it.
                    oWriter.WriteValue(_DocumentId);
                    oWriter.WriteEndElement();
                    oWriter.WriteEndElement();

                    // Closes StandardCodes and then DataArea; the envelope element opened by
                    // WriteStarEnvelope is left for the writer to close when it is disposed.
                    oWriter.WriteEndElement();
                    oWriter.WriteEndElement();

                    oWriter.Flush();

                }
            }
            catch (System.Exception exc)
            {
                // Any failure, including a bad path or an open file, is passed to the shared
                // handler and reported as false instead of being thrown to the caller.
                modComm.HandleException(exc, "clsCla");
                return false;
            }
            return true;
        }
        #endregion
    }
}
