/*
 * Holds an error's numeric code, description and technical description, and renders them as an
 * ERROR element with CODE, DESC and TDESC children. The element can be produced as a standalone
 * XML string or added to a document the caller supplies.
 */
using System.Globalization;
using System.Xml;

namespace Safe.Veltario.Common
{
	public class ASIErrorItem
	{
		public int Code;
		public string Description;
		public string Technicaldescription;

		public string XML
		{
			get
			{
				XmlDocument xmlDoc;
				XmlElement element;

				xmlDoc = new XmlDocument();
				element = xmlDoc.CreateElement("ERROR");
				// Invariant culture keeps the code's digits and minus sign the same in every
				// culture, e.g. -5 becomes <CODE>-5</CODE>.
				element.AppendChild(CreateElement(ref xmlDoc, "CODE", Code.ToString(CultureInfo.InvariantCulture)));
				element.AppendChild(CreateElement(ref xmlDoc, "DESC", Description));
				element.AppendChild(CreateElement(ref xmlDoc, "TDESC", Technicaldescription));
				xmlDoc.AppendChild(element);
				return xmlDoc.OuterXml;
			}
		}

		public XmlElement GetXmlElement(ref XmlDocument xmlDoc)
		{
			XmlElement element;

			element = xmlDoc.CreateElement("ERROR");
			element.AppendChild(CreateElement(ref xmlDoc, "CODE", Code.ToString(CultureInfo.InvariantCulture)));
			element.AppendChild(CreateElement(ref xmlDoc, "DESC", Description));
			element.AppendChild(CreateElement(ref xmlDoc, "TDESC", Technicaldescription));
			// The element is appended as the document's root, so the passed document must not
			// already have a document element.
			xmlDoc.AppendChild(element);
			return element;
		}

		private XmlElement CreateElement(ref XmlDocument xmlDoc, string name, string value)
		{
			XmlElement result;

			result = xmlDoc.CreateElement(name);
			result.InnerText = value;
			return result;
		}
	}
}
