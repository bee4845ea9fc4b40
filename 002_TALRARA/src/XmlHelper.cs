using System;
using System.Xml;

namespace TALRARA
{
    /// <summary>
    /// Writes the opening of STAR request documents.
    /// </summary>
    class XmlHelper
    {
        /// <summary>
        /// This Method writes the initial STAR tags that are necessary for the specification.
        /// </summary>
        /// <param name="methodName">The Name of the Calling Method</param>
        /// <param name="xsd">The XSD for the Response</param>
        /// <param name="releaseId">The Release Id from the Local Config File or Database</param>
        /// <param name="writer">The XmlWriter that is inserting the tags</param>
        internal static void WriteStarEnvelope(string methodName, string xsd, string releaseId, XmlWriter writer)
        {
            // Writing the root under the STAR namespace with prefix "s" makes the writer emit
            // xmlns:s on it.
            writer.WriteStartElement(StringConstants.XmlAttributes.Star, methodName, StringConstants.XmlSchema.StarStandardOrg); //post new s:GetStandardCodes xmlns
            // Declaring xmlns:gwm on the root puts "gwm:" xsi:type values anywhere in the body in
            // scope.
            writer.WriteAttributeString(StringConstants.XmlAttributes.XMLNS, StringConstants.XmlAttributes.GWM, null, StringConstants.XmlSchema.GWMSchema); //post: xmlns:gwm="http://www.gm.com/2006/GWM"
            writer.WriteAttributeString(StringConstants.XmlAttributes.XMLNS, StringConstants.XmlAttributes.XSI, null, StringConstants.XmlSchema.W3OrgSchemaInstance);  //post stmt xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance"
            // xsi must be declared before this attribute, which is why this line stays after the
            // declaration above. xsd must already be "namespace location" text, such as a value
            // from XmlSchema.
            writer.WriteAttributeString(StringConstants.XmlAttributes.XSI, StringConstants.XmlAttributes.SchemaLocation, null, xsd);  //post stmt xsi:schemaLocation="http://www.gm.com/2006/GWM v1.01\GWM_TI_ProcessRepairOrder.xsd"
        }

        /// <summary>
        /// This Method writes the initial STAR tags that are necessary for the specification.
        /// This one is used for R8 requests.
        /// </summary>
        /// <param name="methodName">The Name of the Calling Method</param>
        /// <param name="xsd">The XSD for the Response</param>
        /// <param name="releaseId">The Release Id from the Local Config File or Database</param>
        /// <param name="writer">The XmlWriter that is inserting the tags</param>
        internal static void WriteStarEnvelope(string methodName, string xsd, string releaseId, string revisionId, string langCode, string environment, XmlWriter writer)
        {
            writer.WriteStartElement(StringConstants.XmlAttributes.Star, methodName, StringConstants.XmlSchema.StarStandardOrg); //post new s:GetStandardCodes xmlns
            // A null value writes the attribute with empty content rather than leaving it out, so
            // each argument should be set.
            writer.WriteAttributeString(StringConstants.XmlAttributes.Revision, null, revisionId);   
            writer.WriteAttributeString(StringConstants.XmlAttributes.Release, null, releaseId);   
            writer.WriteAttributeString(StringConstants.XmlAttributes.Environment, null, environment);
            writer.WriteAttributeString(StringConstants.XmlAttributes.Lang, null, langCode);
            writer.WriteAttributeString(StringConstants.XmlAttributes.XMLNS, StringConstants.XmlAttributes.GWM, null, StringConstants.XmlSchema.GWMSchema); //post: xmlns:gwm="http://www.gm.com/2006/GWM"
            writer.WriteAttributeString(StringConstants.XmlAttributes.XMLNS, StringConstants.XmlAttributes.XSI, null, StringConstants.XmlSchema.W3OrgSchemaInstance);  //post stmt xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance"
            writer.WriteAttributeString(StringConstants.XmlAttributes.XSI, StringConstants.XmlAttributes.SchemaLocation, null, xsd);  //post stmt xsi:schemaLocation="http://www.gm.com/2006/GWM v1.01\GWM_TI_ProcessRepairOrder.xsd"
        }

    }//end XmlHelper
}
