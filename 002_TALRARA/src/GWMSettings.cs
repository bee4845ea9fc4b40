/*
 * Holds one set of dealer setup values (address fields, country, language and SQL server name) and
 * reads or writes them as nested XML: a SetupInfo root that contains a LocalSetup element and then
 * a SqlSetup element. ReadXml and WriteXml walk the same elements in the same fixed order, so a
 * file written by WriteXml reads back only while the two lists stay in step. Every string setter
 * turns null into an empty string, so a value stays non-null once it has been assigned.
 * PrimaryDealerNumber and ISCDN are kept in memory only and take no part in the XML.
 */
using System.Data.SqlClient;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace TALRARA
{
	internal class GwmSettings
	{
		#region Constants

		/// <summary>
		/// Element names used by both ReadXml and WriteXml. Renaming one changes the element in
		/// files written afterwards, and files that still carry the old name can no longer be read.
		/// </summary>
		private const string XML_SETUPINFO = "SetupInfo";
		private const string XML_BACCODE = "BACCode";
		private const string XML_DEALERNAME = "DealerName";
		private const string XML_ADDRESS1 = "Address1";
		private const string XML_ADDRESS2 = "Address2";
		private const string XML_ADDRESS3 = "Address3";
		private const string XML_CITY = "City";
		private const string XML_STATE = "State";
		private const string XML_ZIP = "ZipCode";
		private const string XML_COUNTRY = "Country";
		private const string XML_LANGUAGE = "Language";
		private const string XML_LOCALSETUP = "LocalSetup";
		private const string XML_SECONDARYDEALERID = "BACCode";
		private const string XML_SQLSETUP = "SqlSetup";
		private const string XML_SERVERNAME = "ServerName";

		#endregion

		#region Members

		private string _bacCode;
		private string _serverName;
		private string _dealershipName;
		private string _address1;
		private string _address2;
		private string _address3;
		private string _city;
		private string _state;
		private string _zipCode;
		private string _primaryDealerNumber;
        /// <summary>
        /// Language and country start as "en-US" and "US". Every other string field starts null and
        /// stays null until its property is assigned.
        /// </summary>
        private string _languageCode = "en-US";
        private string _country = "US";
        private bool _isCdn;
		#endregion

		#region Properties

		internal string BACCode
		{
			get{return _bacCode;}
			// Like every string setter here, a null value is stored as an empty string, so once
			// the property is assigned its getter never returns null.
			set
			{
				if(value == null)
				{
					_bacCode = string.Empty;
				}
				else
				{
					_bacCode = value;
				}
			}
		}

        internal string LanguageCode
        {
            get { return _languageCode; }
            set
            {
                if (value == null)
                {
                    _languageCode = string.Empty;
                }
                else
                {
                    _languageCode = value;
                }
            }
        }

		internal string Address1
		{
			get{return _address1;}
			set
			{
				if(value == null)
				{
					_address1 = string.Empty;
				}
				else
				{
					_address1 = value;
				}
			}
		}

		internal string Address2
		{
			get{return _address2;}
			set
			{
				if(value == null)
				{
					_address2 = string.Empty;
				}
				else
				{
					_address2 = value;
				}
			}
		}

		internal string Address3
		{
			get{return _address3;}
			set
			{
				if(value == null)
				{
					_address3 = string.Empty;
				}
				else
				{
					_address3 = value;
				}
			}
		}

		internal string City
		{
			get{return _city;}
			set
			{
				if(value == null)
				{
					_city = string.Empty;
				}
				else
				{
					_city = value;
				}
			}
		}

		internal string State
		{
			get{return _state;}
			set
			{
				if(value == null)
				{
					_state = string.Empty;
				}
				else
				{
					_state = value;
				}
			}
		}

		internal string ZipCode
		{
			get{return _zipCode;}
			set
			{
				if(value == null)
				{
					_zipCode = string.Empty;
				}
				else
				{
					_zipCode = value;
				}
			}
		}

        internal string Country
        {
            get { return _country; }
            set
            {
                if (value == null)
                {
                    _country = string.Empty;
                }
                else
                {
                    _country = value;
                }
            }
        }

        /// <summary>
        /// Plain flag with no null handling. It is neither read by ReadXml nor written by WriteXml.
        /// </summary>
        internal bool ISCDN
        {
            get
            {
                return _isCdn;
            }
            set
            {
                _isCdn = value;
            }
        }

		internal string ServerName
		{
			get{return _serverName;}
			set
			{
				if(value == null)
				{
					_serverName = string.Empty;
				}
				else
				{
					_serverName = value;
				}
			}
		}

		internal string DealershipName
		{
			get{return _dealershipName;}
			set
			{
				if(value == null)
				{
					_dealershipName = string.Empty;
				}
				else
				{
					_dealershipName = value;
				}
			}
		}

		/// <summary>
		/// PrimaryDealerNumber is likewise left out of ReadXml and WriteXml.
		/// </summary>
		internal string PrimaryDealerNumber
		{
			get{return _primaryDealerNumber;}
			set
			{
				if(value == null)
				{
					_primaryDealerNumber = string.Empty;
				}
				else
				{
					_primaryDealerNumber = value;
				}
			}
		}

		#endregion

		internal System.Xml.Schema.XmlSchema GetSchema()
		{
			// Always returns null, so no schema is provided for the XML this class reads and
			// writes.
			return(null);
		}

		internal void ReadXml(System.Xml.XmlReader reader)
		{

			// MoveToContent skips any declaration, comments and whitespace, so the reader sits on
			// the root element.
			reader.MoveToContent();
			
			// ReadStartElement throws XmlException when the current element has a different name,
			// so the document must open with SetupInfo followed directly by LocalSetup.
			reader.ReadStartElement(GwmSettings.XML_SETUPINFO);
			reader.ReadStartElement(GwmSettings.XML_LOCALSETUP);

			// ReadElementString takes elements strictly in this sequence and throws on a missing,
			// extra or reordered element. An empty element such as <City/> yields an empty string.
			BACCode = reader.ReadElementString(GwmSettings.XML_BACCODE);
			DealershipName = reader.ReadElementString(GwmSettings.XML_DEALERNAME);
			Address1 = reader.ReadElementString(GwmSettings.XML_ADDRESS1);
			Address2 = reader.ReadElementString(GwmSettings.XML_ADDRESS2);
			Address3 = reader.ReadElementString(GwmSettings.XML_ADDRESS3);
			City = reader.ReadElementString(GwmSettings.XML_CITY);
			State = reader.ReadElementString(GwmSettings.XML_STATE);
			ZipCode = reader.ReadElementString(GwmSettings.XML_ZIP);
			Country = reader.ReadElementString(GwmSettings.XML_COUNTRY);
            LanguageCode = reader.ReadElementString(GwmSettings.XML_LANGUAGE);

			reader.ReadEndElement();
			
			// SqlSetup must follow LocalSetup directly and must hold ServerName as its only child.
			reader.ReadStartElement(GwmSettings.XML_SQLSETUP);

            ServerName = reader.ReadElementString(GwmSettings.XML_SERVERNAME);
		
			reader.ReadEndElement();
			
			reader.ReadEndElement();

		}

		/// <summary>
		/// Writes exactly the element sequence that ReadXml expects, so a field added or moved here
		/// must be added or moved there at the same position.
		/// </summary>
		internal void WriteXml(System.Xml.XmlWriter writer)
		{

			writer.WriteStartElement(GwmSettings.XML_SETUPINFO);
			writer.WriteStartElement(GwmSettings.XML_LOCALSETUP);

			writer.WriteElementString(GwmSettings.XML_BACCODE, BACCode);
			writer.WriteElementString(GwmSettings.XML_DEALERNAME, DealershipName);
			writer.WriteElementString(GwmSettings.XML_ADDRESS1, Address1);
			writer.WriteElementString(GwmSettings.XML_ADDRESS2, Address2);
			writer.WriteElementString(GwmSettings.XML_ADDRESS3, Address3);
			writer.WriteElementString(GwmSettings.XML_CITY, City);
			writer.WriteElementString(GwmSettings.XML_STATE, State);
			writer.WriteElementString(GwmSettings.XML_ZIP, ZipCode);
			writer.WriteElementString(GwmSettings.XML_COUNTRY, Country);
		    writer.WriteElementString(GwmSettings.XML_LANGUAGE, LanguageCode );

			writer.WriteEndElement();

			writer.WriteStartElement(GwmSettings.XML_SQLSETUP);

			writer.WriteElementString(GwmSettings.XML_SERVERNAME, ServerName);

			writer.WriteEndElement();

			writer.WriteEndElement();

		}

	}
}
