using System;
using System.Xml;

namespace TALRARA.Common
{
	///<summary>
	///Used to create a generic Header Area using information about the sender
	///</summary>

    class ClsSend
    {
        /// <summary>
        /// These fixed codes are written into every Sender block, whatever the instance settings.
        /// </summary>
        private const string _CreatorNameCode = "Veltario";

        private const string _SenderNameCode = "AS";

        private string _ComponentID;

        private string _TaskID;

        private string _DealerNumberID;

        /// <summary>
        /// Defaults to "US" until the setter is called. The other sender fields start null until
        /// they are set.
        /// </summary>
        private string _DealerCountryCode = "US";


        internal string SenderComponentID
        {
            set
            {
                // Null is stored as empty, so WriteSender emits an empty element rather than
                // writing a null value.
                _ComponentID = (value == null ? String.Empty : value );
            }
        }

        internal string SenderTaskID
        {
            set
            {
                _TaskID = (value == null ? String.Empty : value );
            }
        }

        internal string SenderDealerNumberID
        {
            get
            {
                return _DealerNumberID;
            }
            set
            {
                _DealerNumberID = (value == null ? String.Empty : value );
            }
        }
        internal string SenderDealerCountryCode
        {
            set
            {
                _DealerCountryCode = (value == null ? String.Empty : value );
            }
        }

        #region "Methods"
        /// <summary>
        /// Creates and writes the ApplicationArea Element of the Header
        /// </summary>
        internal void CreateApplicationArea(XmlWriter writer, string star, DateTime current, bool useURI)
        {
            // The child order is fixed: Sender, then CreationDateTime, then Destination. The
            // receiving schema may be order-sensitive.
            writer.WriteStartElement("ApplicationArea", star);
            WriteSender(writer, star);
            //dateTime section
            writer.WriteStartElement("CreationDateTime", star);
            // The "s" format is sortable ISO 8601 without an offset, for example
            // 2010-03-05T14:07:09. The DateTime kind is not recorded.
            writer.WriteValue(current.ToString("s"));
            writer.WriteEndElement();
            //Writes Destination element
            WriteDestination(writer, star, useURI);
            writer.WriteEndElement();
        }
        /// <summary>
        /// Creates and writes the ApplicationArea Element of the Header
        /// </summary>
        internal void CreateApplicationArea(XmlWriter writer, string star, DateTime current, bool useURI,bool fillURI)
        {
            writer.WriteStartElement("ApplicationArea", star);
            WriteSender(writer, star);
            //dateTime section
            writer.WriteStartElement("CreationDateTime", star);
            writer.WriteValue(current.ToString("s"));
            writer.WriteEndElement();
            //Writes Destination element
            WriteDestination(writer, star, useURI, fillURI);
            writer.WriteEndElement();
        }
        /// <summary>
        /// Writes the Sender Element of the Header
        /// </summary>
        private void WriteSender(XmlWriter writer, string starNamespace)
        {
            //Creates sender element 
            writer.WriteStartElement("Sender", starNamespace);
            //creates component section
            writer.WriteStartElement("Component", starNamespace);
            // If the setter was never called, this passes null to WriteValue.
            writer.WriteValue(_ComponentID);
            writer.WriteEndElement();
            //creates task section
            writer.WriteStartElement("Task", starNamespace);
            writer.WriteValue(_TaskID);
            writer.WriteEndElement();
            writer.WriteStartElement("CreatorNameCode", starNamespace);
            writer.WriteValue(_CreatorNameCode);
            writer.WriteEndElement();
            writer.WriteStartElement("SenderNameCode", starNamespace);
            writer.WriteValue(_SenderNameCode);
            writer.WriteEndElement();

            writer.WriteStartElement("DealerNumber", starNamespace);
            // This can also be null if SenderDealerNumberID was never set.
            writer.WriteValue(_DealerNumberID);
            writer.WriteEndElement();

            writer.WriteStartElement("DealerCountry", starNamespace);
            writer.WriteValue(_DealerCountryCode);
            writer.WriteEndElement();


            writer.WriteEndElement();
        }
        /// <summary>
        /// Writes the Destination Element part of the header
        /// </summary>
        /// <param name="useURI">Boolean value based on whether the destination DestinationURI field should be used.</param>
        private void WriteDestination(XmlWriter writer, string starNamespace, bool useURI)
        {
            //creates destination element. 
            writer.WriteStartElement("Destination", starNamespace);
            writer.WriteStartElement("DestinationNameCode", starNamespace);
            writer.WriteValue("GM");
            writer.WriteEndElement();
            //DestinationURI is only written if useURI is set
            if (useURI)
            {
                writer.WriteStartElement("DestinationURI", starNamespace);
                writer.WriteValue("GM");
                writer.WriteEndElement();
            }
            writer.WriteStartElement("DestinationSoftwareCode", starNamespace);
            writer.WriteValue("GWM");
            writer.WriteEndElement();

            writer.WriteEndElement();
        }
        /// <summary>
        /// Writes the Destination Element part of the header
        /// </summary>
        /// <param name="useURI">Boolean value based on whether the destination DestinationURI field should be used.</param>
        /// <param name="fillURI">Whether DestinationURI gets a value</param>
        private void WriteDestination(XmlWriter writer, string starNamespace, bool useURI,bool fillURI)
        {
            //creates destination element. 
            writer.WriteStartElement("Destination", starNamespace);
            writer.WriteStartElement("DestinationNameCode", starNamespace);
            writer.WriteValue("GM");
            writer.WriteEndElement();
            //DestinationURI is only written if useURI is set
            if (useURI)
            {
                writer.WriteStartElement("DestinationURI", starNamespace);
                // If useURI is true and fillURI is false, the result is an empty <DestinationURI/>
                // element. If useURI is false, the element is left out entirely.
                if (fillURI)
                {
                    writer.WriteValue("GM");
                }
                writer.WriteEndElement();
            }
            writer.WriteStartElement("DestinationSoftwareCode", starNamespace);
            writer.WriteValue("GWM");
            writer.WriteEndElement();
          
            writer.WriteEndElement();
        }

        #endregion
        
    }
}
