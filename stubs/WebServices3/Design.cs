// Stands in for WSE 3.0 (Microsoft.Web.Services3.Design): the policy assertion base class.
namespace Microsoft.Web.Services3.Design
{
	public class FilterCreationContext
	{
	}

	/// <summary>
	/// Only the four filter factories are declared here; the WSE 3.0 PolicyAssertion also has
	/// virtual ReadXml and WriteXml for its policy element, which this stub lacks.
	/// </summary>
	public abstract class PolicyAssertion
	{
		public abstract SoapFilter CreateClientInputFilter(FilterCreationContext context);
		public abstract SoapFilter CreateClientOutputFilter(FilterCreationContext context);
		public abstract SoapFilter CreateServiceInputFilter(FilterCreationContext context);
		public abstract SoapFilter CreateServiceOutputFilter(FilterCreationContext context);
	}
}
