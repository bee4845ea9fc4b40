using TALRARA.DMS;
using Microsoft.Web.Services3;
using Microsoft.Web.Services3.Design;
using System;

namespace TALRARA.CustomActionModifyAssertion
{
    /// <summary>
    /// This is a generated policy assertion that controls various aspects of the
    /// Web Services Enhancement pipeline and the infrastructure.  
    /// For additional documentation on the capabilities of this version of Web Service 
    /// Enhancements please refer to the Web Service Enhancements documentation and SDK  
    /// Documentation.
    /// </summary>
    class ClsCustomActionModifyAssertion : PolicyAssertion
    {
        /// <summary>
        /// ClientOutputFilter reads this when it is constructed, so it must be set before the
        /// policy creates its filters.
        /// </summary>
        public String StrWsaAction; 
        
        /// <summary>
        /// This is an ordinary method, not a constructor, so StrWsaAction stays null until it is
        /// called.
        /// </summary>
        public void CustomActionModifyAssertion(String wsaaction) 
        {
         StrWsaAction = wsaaction;
        }
        

#region PolicyAssertion
        /// <summary>
        /// Used by the policy framework to create the output filter used
        /// on the client.
        /// </summary>
        public override SoapFilter CreateClientOutputFilter(FilterCreationContext context)
        {
            // Returning null means no filter on this path.
            return null;
        }

        /// <summary>
        /// Used by the policy framework to create the input filter used
        /// on the client.
        /// </summary>
        public override SoapFilter CreateClientInputFilter(FilterCreationContext context)
        {
    
            // Only client input messages pass through ClientOutputFilter; the other three paths
            // get no filter.
            return new ClientOutputFilter(this, context);

        }

        /// <summary>
        /// Used by the policy framework to create the output filter used
        /// on the service.
        /// </summary>
        public override SoapFilter CreateServiceOutputFilter(FilterCreationContext context)
        {
            return null;            
        }
        
         /// <summary>

        /// Used by the policy framework to create the input filter used

        /// on the service.

        /// </summary>
        public override SoapFilter CreateServiceInputFilter(FilterCreationContext context)
        {
            return null;

        }

#endregion
}
}
