using System.Xml;
using TALRARA.Communications;
using Microsoft.Web.Services3;

namespace TALRARA.CustomActionModifyAssertion
{
    /// <summary>
    ///  Input filter for "CustomActionModifyAssertion" policy assertion.
    /// </summary>
    class ClientOutputFilter : SoapFilter
    {
       /// <summary>
       /// Copied when the filter is created; later changes to the assertion's StrWsaAction do not
       /// reach this filter.
       /// </summary>
       private readonly string _StrWsaAction;

        public ClientOutputFilter(ClsCustomActionModifyAssertion parentAssertion,
                                      Microsoft.Web.Services3.Design.FilterCreationContext filterContext)
        {
            _StrWsaAction = parentAssertion.StrWsaAction;
        }

		/// <summary>
		/// This method performs the custom input filtering for "CustomActionModifyAssertion" assertion.
		/// 
		/// The SoapEnvelope argument contains the inbound SOAP message as an XML Document.
		/// This method can query or modify this XML document.
		/// If this method returns SoapFilterResult.Continue, 
		/// the remaining input filters of the given policy will be invoked.
		/// If this method returns SoapFilterResult.Abort, the input processing logic is
		/// stopped and the method raises either the PolicyViolationException or the plain SoapException exception, 
		/// depending whether or not this method set a client response on the context object.
		/// </summary>
		/// <param name="envelope">The SOAP message as an XML Document</param>
		/// <returns>The processing result</returns>
        public override SoapFilterResult ProcessMessage(SoapEnvelope envelope)
        {
            int index;
	        XmlNodeList nodeList = envelope.Body.ChildNodes;
	        XmlNodeList headerList = null;
			if (envelope.Header != null) headerList = envelope.Header.ChildNodes;
			// The body is inspected only when the envelope has no header at all. With a header
			// present, only wsa:Action is rewritten.
			if (headerList != null)
			{
			    foreach (XmlNode headerNode in headerList)
			    {
			        // Exact name match, including the "wsa" prefix; an Action header with another
			        // prefix is left unchanged.
			        if (headerNode.Name.Equals("wsa:Action"))
			        {
			            headerNode.InnerText = _StrWsaAction;
			        }
			    }
			}
			else if (nodeList != null)
	        {
	            foreach (XmlNode xn in nodeList)
	            {
	                // A body child qualifies by having non-blank text. The part from the first "{"
	                // on goes to HandleBod: "err {x}" passes "{x}".
	                if (xn.SelectNodes("detailmessage") != null && xn.InnerText.Trim() != string.Empty)
	                {
	                    index = xn.InnerText.Trim().IndexOf("{");
	                    if (index >= 0) modComm.HandleBod(xn.InnerText.Trim().Substring(index), false);
	                }
	            }
	        }
	        // The filter always continues and never aborts the pipeline.
	        return SoapFilterResult.Continue;
        }
    }
}
