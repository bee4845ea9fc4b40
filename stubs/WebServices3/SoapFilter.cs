// Stands in for WSE 3.0 (Microsoft.Web.Services3): the SOAP envelope and the filter base class.
using System.Xml;

namespace Microsoft.Web.Services3
{
	public enum SoapFilterResult
	{
		Continue
	}

	public abstract class SoapFilter
	{
		public abstract SoapFilterResult ProcessMessage(SoapEnvelope envelope);
	}

	/// <summary>
	/// The SOAP message as an XML document; Header is null when the message has none.
	/// </summary>
	public class SoapEnvelope : XmlDocument
	{
		public XmlElement Header
		{
			get { return Part("Header"); }
		}

		public XmlElement Body
		{
			get { return Part("Body"); }
		}

		private XmlElement Part(string name)
		{
			foreach (XmlNode node in DocumentElement.ChildNodes)
			{
				if (node.LocalName == name && node.NamespaceURI == DocumentElement.NamespaceURI)
					return (XmlElement)node;
			}
			return null;
		}
	}
}
