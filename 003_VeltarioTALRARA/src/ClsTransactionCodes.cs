/*
 * Reads one set of standard codes from an XML document into a typed array, chosen by the name of
 * the first element under DataArea. LoadFile finds that element with a namespace-qualified XPath,
 * switches on its local name and hands it to ReadItems with the matching item class. ReadItems
 * builds one object per item element and fills it by reflection from the child element names. Each
 * LoadFile call sets only the one array it reads, and arrays set by earlier calls on the same
 * instance keep their values; Dispose drops them all.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Xml;

namespace Veltario.TALRARA
{
    /// <summary>
    /// Reads one standard-code set from a ShowStandardCodes document in the STAR namespace:
    /// ShowStandardCodes/DataArea/SetName/Item, where each child element of an item is named
    /// after a member of the item's data class. Only the array of that set is filled; all the
    /// others stay null.
    /// </summary>
    internal class ClsTransactionCodes
    {
        /// <summary>
        /// Bound to the prefix "s" for the XPath, so the document's elements must be in this
        /// namespace; elements in no namespace or in another one are not found, and LoadFile
        /// returns false.
        /// </summary>
        private const string StarNamespace = "http://www.starstandards.org/STAR";

        /// <summary>
        /// Each array is set by exactly one case of the switch in LoadFile and stays null until
        /// that set is loaded.
        /// </summary>
        internal TransCode[] TransCodes { get; private set; }
        internal TransactionFlag[] TransFlags { get; private set; }
        internal LaborTypeCode[] LaborTypeCodes { get; private set; }
        internal LaborDependency[] LaborDependencies { get; private set; }
        internal CsRelationshipCodes[] CsRelationshipCode { get; private set; }
        internal AdjustmentReasonCodes[] AdjustmentReasonCode { get; private set; }
        internal AuthorizationCodes[] AuthorizationCode { get; private set; }
        internal BusinessUnits[] BusinessUnit { get; private set; }
        internal CauseCodes[] CauseCode { get; private set; }
        internal ComplaintCodeCatagories[] CompCodeCat { get; private set; }
        internal ComplaintCodes[] CompCodes { get; private set; }
        internal LaborTimeFields[] LaborTime { get; private set; }
        internal RentalReason[] RentalReasons { get; private set; }
        internal NetItemTypeCode[] NetItemTypeCodes { get; private set; }
        internal DataElement[] DataElements { get; private set; }
        internal NetItemAdditionalField[] NetItemAdditionalFields { get; private set; }
        internal WarrantyClassByLaborOpCode[] WarrantyClassByLaborOp { get; private set; }
        internal LaborRateTypes[] LaborRateType { get; private set; }
        internal ValidFileTypes[] ValidTypes { get; private set; }
        internal SystemAlerts[] Alerts { get; private set; }
        internal ClaimMandatoryAttachemnts[] ClaimAttachments { get; private set; }
        /// <summary>
        /// Same item class as ClaimAttachments, but filled from the PRAAttachRules set, so the two
        /// rule lists stay apart.
        /// </summary>
        internal ClaimMandatoryAttachemnts[] PRAAttachments { get; private set; }
        internal FreightPostageCodes[] FreightPostage { get; private set; }

        /// <summary>
        /// Returns false, with every array left null, when the document is not a ShowStandardCodes
        /// document or its DataArea holds no set known here. fileName and connString are not
        /// needed to read the document.
        /// </summary>
        internal bool LoadFile(XmlDocument doc, string fileName, string connString)
        {
            // The prefix lives only in this manager, so the document itself may use any prefix or
            // a default namespace for the same URI.
            var nsManager = new XmlNamespaceManager(doc.NameTable);
            nsManager.AddNamespace("s", StarNamespace);

            // Only the first set under DataArea is read.
            XmlNode codeSet = doc.SelectSingleNode("/s:ShowStandardCodes/s:DataArea/s:*", nsManager);
            // Null when the root is not ShowStandardCodes, there is no DataArea, or DataArea has
            // no child element.
            if (codeSet == null)
                return false;

            // Uses LocalName, so the element's prefix does not matter; the match is exact and
            // case-sensitive, so "rentalReasons" falls to the default case and returns false.
            switch (codeSet.LocalName)
            {
                case "TransactionCodes": TransCodes = ReadItems<TransCode>(codeSet); break;
                case "TransactionFlags": TransFlags = ReadItems<TransactionFlag>(codeSet); break;
                case "LaborTypeCodes": LaborTypeCodes = ReadItems<LaborTypeCode>(codeSet); break;
                case "LaborOpDependencies": LaborDependencies = ReadItems<LaborDependency>(codeSet); break;
                case "ThreeCsRelationships": CsRelationshipCode = ReadItems<CsRelationshipCodes>(codeSet); break;
                case "AdjustmentReasonCodes": AdjustmentReasonCode = ReadItems<AdjustmentReasonCodes>(codeSet); break;
                case "AuthorizationCodes": AuthorizationCode = ReadItems<AuthorizationCodes>(codeSet); break;
                case "BusinessUnits": BusinessUnit = ReadItems<BusinessUnits>(codeSet); break;
                case "CauseCodes": CauseCode = ReadItems<CauseCodes>(codeSet); break;
                case "ComplaintCodeCategories": CompCodeCat = ReadItems<ComplaintCodeCatagories>(codeSet); break;
                case "ComplaintCodes": CompCodes = ReadItems<ComplaintCodes>(codeSet); break;
                case "LaborTimeFields": LaborTime = ReadItems<LaborTimeFields>(codeSet); break;
                case "RentalReasons": RentalReasons = ReadItems<RentalReason>(codeSet); break;
                // The set name differs from the property name: NetItemFields fills
                // NetItemTypeCodes.
                case "NetItemFields": NetItemTypeCodes = ReadItems<NetItemTypeCode>(codeSet); break;
                case "DataElements": DataElements = ReadItems<DataElement>(codeSet); break;
                case "NetItemAdditionalFields": NetItemAdditionalFields = ReadItems<NetItemAdditionalField>(codeSet); break;
                case "WarrantyClassByLaborOps": WarrantyClassByLaborOp = ReadItems<WarrantyClassByLaborOpCode>(codeSet); break;
                case "LaborRateTypes": LaborRateType = ReadItems<LaborRateTypes>(codeSet); break;
                case "ValidFileTypes": ValidTypes = ReadItems<ValidFileTypes>(codeSet); break;
                case "SystemAlerts": Alerts = ReadItems<SystemAlerts>(codeSet); break;
                case "ClaimAttachRules": ClaimAttachments = ReadItems<ClaimMandatoryAttachemnts>(codeSet); break;
                case "PRAAttachRules": PRAAttachments = ReadItems<ClaimMandatoryAttachemnts>(codeSet); break;
                case "FreightPostageCodes": FreightPostage = ReadItems<FreightPostageCodes>(codeSet); break;
                default: return false;
            }

            // Reached even for an empty set, which leaves a zero-length array rather than null.
            return true;
        }

        /// <summary>
        /// Only clears the references; the instance can be loaded again afterwards.
        /// </summary>
        internal void Dispose()
        {
            TransCodes = null;
            TransFlags = null;
            LaborTypeCodes = null;
            LaborDependencies = null;
            CsRelationshipCode = null;
            AdjustmentReasonCode = null;
            AuthorizationCode = null;
            BusinessUnit = null;
            CauseCode = null;
            CompCodeCat = null;
            CompCodes = null;
            LaborTime = null;
            RentalReasons = null;
            NetItemTypeCodes = null;
            DataElements = null;
            NetItemAdditionalFields = null;
            WarrantyClassByLaborOp = null;
            LaborRateType = null;
            ValidTypes = null;
            Alerts = null;
            ClaimAttachments = null;
            PRAAttachments = null;
            FreightPostage = null;
        }

        /// <summary>
        /// One item per child element of the set. Each child element of an item sets the string
        /// member of the same name; a name with no such member throws. Repeated WtyClassCode
        /// elements of a relationship and DataValues elements of an attachment rule are added
        /// through the classes' own readers.
        /// </summary>
        private static T[] ReadItems<T>(XmlNode codeSet) where T : new()
        {
            var items = new List<T>();

            // "*" selects element children only, so comments and whitespace between items are
            // skipped; the item element's own name is not checked.
            foreach (XmlNode itemNode in codeSet.SelectNodes("*"))
            {
                var item = new T();

                // Any other child must name a non-public instance property of T, since public ones
                // are not matched by these flags. GetProperty returns null when nothing matches,
                // and the SetValue call then throws. The value is always the element's text as a
                // string, so the property must accept a string. For example, <Code>A1</Code> sets
                // Code to "A1".
                foreach (XmlNode member in itemNode.SelectNodes("*"))
                {
                    // These two element names go to the class's own method instead of the
                    // reflection setter; any other element of those classes still goes through
                    // reflection.
                    if (item is CsRelationshipCodes relationship && member.LocalName == "WtyClassCode")
                        relationship.ReadCodeValue(member.InnerText);
                    else if (item is ClaimMandatoryAttachemnts rule && member.LocalName == "DataValues")
                        rule.ReadDataRules(member);
                    else
                        typeof(T).GetProperty(member.LocalName, BindingFlags.Instance | BindingFlags.NonPublic)
                            .SetValue(item, member.InnerText, null);
                }

                // Items keep document order.
                items.Add(item);
            }

            // A set with no item elements gives an empty array.
            return items.ToArray();
        }
    }
}
