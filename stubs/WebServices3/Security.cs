// Stands in for WSE 3.0 (Microsoft.Web.Services3.Security): the wsse:Security header written by a send filter.
using System.Collections.Generic;
using System.Xml;
using Microsoft.Web.Services3.Security.Tokens;

namespace Microsoft.Web.Services3.Security
{
	/// <summary>
	/// The tokens a send filter puts in the message's wsse:Security header.
	/// </summary>
	public class Security
	{
		public const string NamespaceURI = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";

		public readonly List<UsernameToken> Tokens = new List<UsernameToken>();
	}

	/// <summary>
	/// Lets the derived filter fill a Security, then writes it as a wsse:Security element into the
	/// message header, with the actor of the side the message goes to.
	/// </summary>
	public abstract class SendSecurityFilter : SoapFilter
	{
		private readonly string _Actor;

		protected SendSecurityFilter(string serviceActor, bool isClient, string clientActor)
		{
			_Actor = isClient ? serviceActor : clientActor;
		}

		public abstract void SecureMessage(SoapEnvelope envelope, Security security);

		public override SoapFilterResult ProcessMessage(SoapEnvelope envelope)
		{
			Security security = new Security();
			SecureMessage(envelope, security);

			XmlElement root = envelope.DocumentElement;
			XmlElement header = envelope.Header;
			if (header == null)
			{
				header = envelope.CreateElement(root.Prefix, "Header", root.NamespaceURI);
				root.PrependChild(header);
			}
			XmlElement element = envelope.CreateElement("wsse", "Security", Security.NamespaceURI);
			element.SetAttribute("mustUnderstand", root.NamespaceURI, "1");
			if (!string.IsNullOrEmpty(_Actor))
				element.SetAttribute("actor", root.NamespaceURI, _Actor);
			foreach (UsernameToken token in security.Tokens)
				element.AppendChild(token.GetXml(envelope));
			header.AppendChild(element);
			return SoapFilterResult.Continue;
		}
	}
}

namespace Microsoft.Web.Services3.Security.Tokens
{
	public enum PasswordOption
	{
		SendPlainText
	}

	public class UsernameToken
	{
		private const string PasswordText = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#PasswordText";

		public readonly string Username;
		public readonly string Password;

		public UsernameToken(string username, string password, PasswordOption passwordOption)
		{
			Username = username;
			Password = password;
		}

		public XmlElement GetXml(XmlDocument document)
		{
			XmlElement token = document.CreateElement("wsse", "UsernameToken", Security.NamespaceURI);
			XmlElement name = document.CreateElement("wsse", "Username", Security.NamespaceURI);
			name.InnerText = Username;
			token.AppendChild(name);
			XmlElement password = document.CreateElement("wsse", "Password", Security.NamespaceURI);
			password.SetAttribute("Type", PasswordText);
			password.InnerText = Password;
			token.AppendChild(password);
			return token;
		}
	}
}
