/*
 * Collects one service component's values through write-only properties and writes them as a
 * single ServiceComponents XML element through a writer the caller supplies. Every element goes in
 * the namespace passed as star. CreateComponent writes ComponentType, ServiceCode, a Price group,
 * and then an optional DocumentId. Each start element is matched by an end element, so the
 * writer's nesting is unchanged afterwards. Currency is chosen from the global ISCDN setting at
 * write time, not when the values are set.
 */
using System.Xml;

namespace TALRARA.Claim
{
    class ServiceComponents
    {
        #region Properties
        private string _ComponentType = string.Empty;

        internal string ComponentType
        {
            set { _ComponentType = value; }
        }

        private string _ServiceCode = string.Empty;

        internal string ServiceCode
        {
            set { _ServiceCode = value; }
        }

        private string _TotalAmount = string.Empty;

        internal string TotalAmount
        {
            set { _TotalAmount = value; }
        }

        private string _AdditionalInfo = string.Empty;

        internal string AdditionalInfo
        {
            set { _AdditionalInfo = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// The writer must be positioned where a child element is allowed. The method neither
        /// flushes nor closes the writer.
        /// </summary>
        internal void CreateComponent(XmlWriter writer, string star)
        {
            writer.WriteStartElement("ServiceComponents", star);

            writer.WriteStartElement("ComponentType", star);
            writer.WriteValue(_ComponentType);
            writer.WriteEndElement();

            writer.WriteStartElement("ServiceCode", star);
            writer.WriteValue(_ServiceCode);
            writer.WriteEndElement();

            writer.WriteStartElement("Price", star);

            writer.WriteStartElement("PriceType", star);
            // PriceType reuses the component type value, so both elements always carry the same
            // text.
            writer.WriteValue(_ComponentType);
            writer.WriteEndElement();

            writer.WriteStartElement("TotalAmount", star);
            // The two branches cover both values of ISCDN, so exactly one currency attribute is
            // written: CAD when ISCDN is true, USD otherwise. The attribute has no prefix and no
            // namespace.
            if (!GWMConfigManager.Settings.ISCDN) writer.WriteAttributeString(string.Empty, "currency", null, "USD");
            else if (GWMConfigManager.Settings.ISCDN) writer.WriteAttributeString(string.Empty, "currency", null, "CAD");
            writer.WriteValue(_TotalAmount);
            writer.WriteEndElement();

            // This closes Price, so DocumentId becomes a sibling of Price rather than a child of
            // it.
            writer.WriteEndElement();

            // AdditionalInfo defaults to an empty string, so DocumentId is left out unless a
            // non-empty value was set.
            if (_AdditionalInfo != string.Empty)
            {
                writer.WriteStartElement("DocumentId", star);
                writer.WriteValue(_AdditionalInfo);
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        #endregion
    }

}
