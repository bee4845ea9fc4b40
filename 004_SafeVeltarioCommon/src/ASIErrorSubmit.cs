/*
 * Gathers an application's identity, its environment and a list of error items, serializes them as
 * XML and posts that XML over HTTP. A caller sets the properties and assigns ERRORS, then calls
 * Send, which reads the XML property, uploads it and keeps the reply in Responsetext.
 */
using System;
using System.Net;
using System.Text;
using System.Xml;

namespace Safe.Veltario.Common
{
	public class ASIErrorSubmit : MarshalByRefObject
	{
		
		#region Private Vars
		private string _MAcno;
		private string _MDeptCd;
		private string _MAppCd;
		private string _MAppVer;
		private string _MAppPath;
		private string _MCurDir;
		private bool _MEmailToDealer;
		/// <summary>
		/// Must be assigned before XML is read, since the getter enumerates it without a null check
		/// and a null collection throws there.
		/// </summary>
		private System.Collections.ObjectModel.Collection<ASIErrorItem> _MErrors;
		
		/// <summary>
		/// Stays null until Send completes; a failed upload leaves the previous value in place.
		/// </summary>
		private string _MResponseText;
		#endregion
		
		#region Public Vars
		public string Acno
		{
			get
			{
				return _MAcno;
			}
			set
			{
				_MAcno = value;
			}
		}
		
		public string Deptcd
		{
			get
			{
				return _MDeptCd;
			}
			set
			{
				_MDeptCd = value;
			}
		}
		
		public string Appcd
		{
			get
			{
				return _MAppCd;
			}
			set
			{
				_MAppCd = value;
			}
		}
		
		public string Appver
		{
			get
			{
				return _MAppVer;
			}
			set
			{
				_MAppVer = value;
			}
		}
		
		public string Apppath
		{
			get
			{
				return _MAppPath;
			}
			set
			{
				_MAppPath = value;
			}
		}
		
		public string Curdir
		{
			get
			{
				return _MCurDir;
			}
			set
			{
				_MCurDir = value;
			}
		}
		
		public bool Emailtodealer
		{
			get
			{
				return _MEmailToDealer;
			}
			set
			{
				_MEmailToDealer = value;
			}
		}
		
		public System.Collections.ObjectModel.Collection<ASIErrorItem> ERRORS
		{
			get
			{
				return _MErrors;
			}
			set
			{
				_MErrors = value;
			}
		}
		
		public string Responsetext
		{
			get
			{
				return _MResponseText;
			}
			set
			{
				_MResponseText = value;
			}
		}

		/// <summary>
		/// Builds a new document on every read, so machine, user and Windows version reflect the
		/// moment of the call. Each ASIErrorItem appends its own element under ERRORS.
		/// </summary>
		public string XML
		{
			get
			{
				XmlDocument xmlDoc = new XmlDocument();
				XmlElement _XmlData = xmlDoc.CreateElement("ASIXML");
				
				// Build routing and message data
				XmlElement _XmlProcInfo = xmlDoc.CreateElement("APPERROR");
				_XmlProcInfo.AppendChild(CreateElement(ref xmlDoc, "ACNO", _MAcno));
				_XmlProcInfo.AppendChild(CreateElement(ref xmlDoc, "DEPTCD", _MDeptCd));
				_XmlProcInfo.AppendChild(CreateElement(ref xmlDoc, "APPCD", _MAppCd));
				// The flag is written as the text yes or no rather than a .NET boolean string.
				_XmlProcInfo.AppendChild(CreateElement(ref xmlDoc, "EMAILTODEALER", _MEmailToDealer ? "yes" : "no"));
				
				// Create update info
				XmlElement _UpdInfo = xmlDoc.CreateElement("DEALERSNAPSHOT");
				_UpdInfo.AppendChild(CreateElement(ref xmlDoc, "APPPATH", _MAppPath));
				_UpdInfo.AppendChild(CreateElement(ref xmlDoc, "APPVER", _MAppVer));
				_UpdInfo.AppendChild(CreateElement(ref xmlDoc, "CURDIR", _MCurDir));
				_UpdInfo.AppendChild(CreateElement(ref xmlDoc, "COMPUTERNAME", Environment.MachineName));
				_UpdInfo.AppendChild(CreateElement(ref xmlDoc, "USERNAME", Environment.UserName));
				_UpdInfo.AppendChild(CreateElement(ref xmlDoc, "WINVER", RenlavioGeneral.GetWindowsVersion()));
				
				// Build errors node
				XmlElement _ErrInfo = xmlDoc.CreateElement("ERRORS");
				foreach (ASIErrorItem err in _MErrors)
				{
					_ErrInfo.AppendChild(err.GetXmlElement(ref xmlDoc));
				}
				
				// Build XML document
				xmlDoc.AppendChild(_XmlData);
				// Append Error Properties
				_XmlData.AppendChild(_XmlProcInfo);
				// Append Environment Properties
				_XmlProcInfo.AppendChild(_UpdInfo);
				// Append Errors
				_XmlProcInfo.AppendChild(_ErrInfo);
				
				
				string _ReturnValue = xmlDoc.OuterXml;
				return _ReturnValue;
			}
		}
		#endregion
		
		#region Methods
		
		/// <summary>
		/// The element is created from xmlDoc because only nodes owned by that document can be
		/// appended into its tree.
		/// </summary>
		private XmlElement CreateElement(ref XmlDocument xmlDoc, string name, string value)
		{
			XmlElement element = xmlDoc.CreateElement(name);
			element.InnerText = value;
			
			return element;
		}
		public void Send()
		{
			WebClient client = new WebClient();
			// The ErrorReportUrl app setting overrides the built-in address. ASCII encoding turns
			// any non-ASCII character in the XML into '?'. The upload blocks, and network or HTTP
			// errors propagate to the caller as exceptions.
			byte[] response = client.UploadData(System.Configuration.ConfigurationManager.AppSettings["ErrorReportUrl"] ?? "http://post.errorreports.example/webrequests/default.aspx", "POST", System.Text.Encoding.ASCII.GetBytes(XML));
			_MResponseText = System.Text.Encoding.ASCII.GetString(response);
			
		}
		#endregion
	}
	
}
