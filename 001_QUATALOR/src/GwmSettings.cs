/*
 * Holds one dealership's setup values and converts them to and from a fixed XML layout. The layout
 * is a SetupInfo root with a LocalSetup element of ten values, followed by a SqlSetup element
 * holding the server name. ReadXml and WriteXml walk the same element order, so anything WriteXml
 * produces reads back through ReadXml. Every string setter stores null as an empty string.
 * BusinessUnit is kept only in memory.
 */
using System.Xml;
using System.Xml.Schema;

namespace QUATALOR
{
    class GwmSettings
    {
        #region XML Constants

        /// <summary>
        /// Reader and writer share these names, so one change here renames the element in both
        /// directions.
        /// </summary>
        private const string XmlSetupinfo = "SetupInfo";
        private const string XmlBaccode = "BACCode";
        private const string XmlDealername = "DealerName";
        private const string XmlAddress1 = "Address1";
        private const string XmlAddress2 = "Address2";
        private const string XmlAddress3 = "Address3";
        private const string XmlCity = "City";
        private const string XmlState = "State";
        private const string XmlZip = "ZipCode";
        private const string XmlCountry = "Country";
        private const string XmlLanguage = "Language";
        private const string XmlLocalsetup = "LocalSetup";
        private const string XmlSqlsetup = "SqlSetup";
        private const string XmlServername = "ServerName";

        #endregion

        #region GwmSettings Private Fields

        /// <summary>
        /// Fields start as null. A new instance returns null from each getter until that property
        /// is assigned.
        /// </summary>
        private string _bacCode;
        private string _serverName;
        private string _dealershipName;
        private string _address1;
        private string _address2;
        private string _address3;
        private string _city;
        private string _state;
        private string _zipCode;
        private string _languageCode;
        private string _country;
        private string _businessUnit;

        #endregion
        
        #region Internal Properties

        internal string BacCode
        {
            get { return _bacCode; }
            // Null is stored as an empty string, so after any assignment this getter never returns
            // null. Every setter below follows the same rule.
            set { _bacCode = value ?? string.Empty; }
        }
        internal string LanguageCode
        {
            get { return _languageCode; }
            set { _languageCode = value ?? string.Empty; }
        }
        internal string Address1
        {
            get { return _address1; }
            set { _address1 = value ?? string.Empty; }
        }
        internal string Address2
        {
            get { return _address2; }
            set { _address2 = value ?? string.Empty; }
        }
        internal string Address3
        {
            get { return _address3; }
            set { _address3 = value ?? string.Empty; }
        }
        internal string City
        {
            get { return _city; }
            set { _city = value ?? string.Empty; }
        }
        internal string State
        {
            get { return _state; }
            set { _state = value ?? string.Empty; }
        }
        internal string ZipCode
        {
            get { return _zipCode; }
            set { _zipCode = value ?? string.Empty; }
        }
        internal string Country
        {
            get { return _country; }
            set { _country = value ?? string.Empty; }
        }
        internal string BusinessUnit
        {
            get { return _businessUnit; }
            // BusinessUnit is neither read by ReadXml nor written by WriteXml, so it is lost after
            // a save and reload.
            set { _businessUnit = value ?? string.Empty; }
        }
        internal string ServerName
        {
            get { return _serverName; }
            set { _serverName = value ?? string.Empty; }
        }
        internal string DealershipName
        {
            get { return _dealershipName; }
            set { _dealershipName = value ?? string.Empty; }
        }

        #endregion

        #region Internal Methods
        internal XmlSchema GetSchema()
        {
            // No schema is supplied for this layout.
            return null;
        }
        #endregion

        #region Read/Write XmlElements

        internal void ReadXml(XmlReader reader)
        {
            // MoveToContent skips the declaration, whitespace and comments, so the next call lands
            // on the SetupInfo root.
            reader.MoveToContent();
            reader.ReadStartElement(XmlSetupinfo);
            reader.ReadStartElement(XmlLocalsetup);
            // ReadElementString demands these exact names in this exact order. A missing or
            // reordered element, or one with child elements, throws XmlException. An empty element
            // yields an empty string.
            BacCode = reader.ReadElementString(XmlBaccode);
            DealershipName = reader.ReadElementString(XmlDealername);
            Address1 = reader.ReadElementString(XmlAddress1);
            Address2 = reader.ReadElementString(XmlAddress2);
            Address3 = reader.ReadElementString(XmlAddress3);
            City = reader.ReadElementString(XmlCity);
            State = reader.ReadElementString(XmlState);
            ZipCode = reader.ReadElementString(XmlZip);
            Country = reader.ReadElementString(XmlCountry);
            LanguageCode = reader.ReadElementString(XmlLanguage);

            // ReadEndElement throws if anything other than the LocalSetup end tag follows
            // Language, so extra elements are rejected.
            reader.ReadEndElement();
            reader.ReadStartElement(XmlSqlsetup);
            ServerName = reader.ReadElementString(XmlServername);

            reader.ReadEndElement();

            // Closes SetupInfo and leaves the reader positioned after the root.
            reader.ReadEndElement();
        }

        internal void WriteXml(XmlWriter writer)
        {

            // The writing order must mirror ReadXml exactly. Reordering one method without the
            // other breaks reading back saved files.
            writer.WriteStartElement(XmlSetupinfo);
            writer.WriteStartElement(XmlLocalsetup);

            // An unset property is null and is written as an empty element, which ReadXml then
            // reads back as an empty string.
            writer.WriteElementString(XmlBaccode, BacCode);
            writer.WriteElementString(XmlDealername, DealershipName);
            writer.WriteElementString(XmlAddress1, Address1);
            writer.WriteElementString(XmlAddress2, Address2);
            writer.WriteElementString(XmlAddress3, Address3);
            writer.WriteElementString(XmlCity, City);
            writer.WriteElementString(XmlState, State);
            writer.WriteElementString(XmlZip, ZipCode);
            writer.WriteElementString(XmlCountry, Country);
            writer.WriteElementString(XmlLanguage, LanguageCode);

            // Closes LocalSetup before SqlSetup begins, matching the ReadEndElement call in
            // ReadXml.
            writer.WriteEndElement();

            writer.WriteStartElement(XmlSqlsetup);
            writer.WriteElementString(XmlServername, ServerName);
            writer.WriteEndElement();

            // Closes the SetupInfo root.
            writer.WriteEndElement();
        }

        #endregion
    }
}
