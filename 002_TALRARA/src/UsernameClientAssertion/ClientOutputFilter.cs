/*
 * Attaches a username token, built from the parent assertion's username and password and sent as
 * plain text, to the security header of outgoing SOAP messages.
 */
using Microsoft.Web.Services3;
using Microsoft.Web.Services3.Design;
using Microsoft.Web.Services3.Security;
using Microsoft.Web.Services3.Security.Tokens;

namespace TALRARA.UsernameClientAssertion
{
	/// <summary>
	/// Summary description for InputFilter.
	/// </summary>
	public class ClientOutputFilter : SendSecurityFilter
	{
		private readonly FilterCreationContext _FilterContext;
		private readonly ClsUsernameClientAssertion _ParentAssertion;

		public ClientOutputFilter(ClsUsernameClientAssertion parentAssertion, FilterCreationContext filterContext)
			: base(parentAssertion.ServiceActor, false, parentAssertion.ClientActor)
		{
			_ParentAssertion = parentAssertion;
			_FilterContext = filterContext;
		}

		public override void SecureMessage(SoapEnvelope envelope, Security security)
		{
			// The credentials are read from the assertion on each call rather than copied in the
			// constructor.
			var ut = new UsernameToken(_ParentAssertion.Username, _ParentAssertion.Password, PasswordOption.SendPlainText);
			security.Tokens.Add(ut);
		}
	}
}
