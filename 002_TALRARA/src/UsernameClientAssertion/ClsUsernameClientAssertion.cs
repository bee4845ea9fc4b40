using Microsoft.Web.Services3;
using Microsoft.Web.Services3.Design;

namespace TALRARA.UsernameClientAssertion
{
	/// <summary>
	/// Policy assertion that puts the user name and password in the security header of each
	/// message the client sends.
	/// </summary>
	public class ClsUsernameClientAssertion : PolicyAssertion
	{
		public string ServiceActor;
		public string ClientActor;
		public string Username;
		public string Password;

#region PolicyAssertion
		public override SoapFilter CreateClientOutputFilter(FilterCreationContext context)
		{
			return new ClientOutputFilter(this, context);
		}

		public override SoapFilter CreateClientInputFilter(FilterCreationContext context)
		{
			return null;
		}

		public override SoapFilter CreateServiceOutputFilter(FilterCreationContext context)
		{
			return null;
		}

		public override SoapFilter CreateServiceInputFilter(FilterCreationContext context)
		{
			return null;
		}
#endregion
	}
}
