/*
 * Collects warranty-claim values, mostly through write-only properties, and writes them as one
 * WarrantyClaim XML element whose xsi:type is gwm:WarrantyClaimExtended. CreateWarrantyClaim emits
 * the children in a fixed order. Most children are optional and are omitted while their field
 * still holds its default, either an empty string or DateTime.MinValue. It calls Splits and
 * Transportation to write two nested groups. The earlier elements use the caller's star namespace,
 * and the later ones use hard-coded namespace strings. Currency and mileage unit depend on the
 * global ISCDN setting.
 */
using System;
using System.Xml;

namespace TALRARA.Claim
{
    class WarrantyClaim
    {
        #region Member Variables
        private string _ClaimType = string.Empty;
        private string _OEMClaimNum = string.Empty;
        private string _OEMClaimVersion = string.Empty;
        private string _AdditionalCreditInd = string.Empty;
        private string _FullDebitInd = string.Empty;
        private string _PartialDebitInd = string.Empty;
        private string _AdjustmentReasonCode = string.Empty;

        /// <summary>
        /// DateTime.MinValue marks "not set". CreateWarrantyClaim skips SparePartDate while it
        /// still holds this value.
        /// </summary>
        private DateTime _SparePartDate = DateTime.MinValue;
        private string _SparePartInvoice = string.Empty;
        private string _SparePartMilage = string.Empty;

        /// <summary>
        /// A non-empty split amount is the only trigger for writing the Splits group.
        /// </summary>
        private string _SplitAmount = string.Empty;

        private string _TransportCarrier = string.Empty;
        private string _ReceiptNumber = string.Empty;
        /// <summary>
        /// This date also defaults to MinValue, but Transportation writes it with no check. A ZTPT
        /// claim that never sets it therefore emits 0001-01-01.
        /// </summary>
        private DateTime _VehicleArrivalDate = DateTime.MinValue;
        private string _DamageCode = string.Empty;

        private string _WholesaleAuthCode = string.Empty;
        private string _WholesaleAuthReason = string.Empty;

        /// <summary>
        /// The auth type picks the authorization output: "GMAuth", "GMPreAuth" or "Self".
        /// Comparisons are exact and case-sensitive, and any other value writes no authorization
        /// element.
        /// </summary>
        private string _ServiceMgmtAuthType = string.Empty;
        private string _ServiceMgmtAuthCode = string.Empty;
        private string _ServiceMgmtAuthReason = string.Empty;

        private string _AuthRequestInd = string.Empty;

        private string _AuthRequestReason = string.Empty;

        private string _TransactionCatagory = string.Empty;

        /// <summary>
        /// When true, this adds a ClaimCategory element with the value RCIP.
        /// </summary>
        private bool _ForeignTourist = false;
        #endregion

        #region Properties

        /// <summary>
        /// ClaimType is always written, even when empty. The value "ZTPT" also adds the
        /// Transportation group.
        /// </summary>
        internal string ClaimType
        {
            get { return _ClaimType; }
            set { _ClaimType = value; }
        }

        internal string OEMClaimNum
        {
            set { _OEMClaimNum = value; }
        }

        internal string OEMClaimVersion
        {
            set { _OEMClaimVersion = value; }
        }

        internal string FullDebitInd
        {
            set { _FullDebitInd = value; }
        }

        internal string PartialDebitInd
        {
            set { _PartialDebitInd = value; }
        }

        internal string AdjustmentReasonCode
        {
            set { _AdjustmentReasonCode = value; }
        }

        internal DateTime SparePartDate
        {
            set { _SparePartDate = value; }
        }

        internal string SparePartInvoice
        {
            set { _SparePartInvoice = value; }
        }

        internal string SparePartMilage
        {
            set { _SparePartMilage = value; }
        }

        internal string SplitAmount
        {
            set { _SplitAmount = value; }
        }

        internal string TransportCarrier
        {
            set { _TransportCarrier = value; }
        }

        internal string ReceiptNumber
        {
            set { _ReceiptNumber = value; }
        }

        internal DateTime VehicleArrivalDate
        {
            set { _VehicleArrivalDate = value; }
        }

        internal string DamageCode
        {
            set { _DamageCode = value; }
        }

        internal string ServiceMgmtAuthType
        {
            set { _ServiceMgmtAuthType = value; }
        }

        internal string ServiceMgmtAuthCode
        {
            set { _ServiceMgmtAuthCode = value; }
        }

        internal string ServiceMgmtAuthReason
        {
            set { _ServiceMgmtAuthReason = value; }
        }

        internal string AuthRequestInd
        {
            set { _AuthRequestInd = value; }
        }

        internal string AuthRequestReason
        {
            set { _AuthRequestReason = value; }
        }

        internal string TransactionCatagory
        {
            set { _TransactionCatagory = value; }
        }

        internal bool ForeignTourist
        {
            set { _ForeignTourist = value; }
        }

        #endregion

        #region Methods
        /// <summary>
        /// The writer must be positioned where an element may start. The xsi prefix on the type
        /// attribute is resolved from namespace declarations already in scope, so the caller must
        /// have declared it.
        /// </summary>
        internal void CreateWarrantyClaim(XmlWriter writer, string star)
        {
            writer.WriteStartElement("WarrantyClaim", star);
            writer.WriteAttributeString("xsi","type",null,"gwm:WarrantyClaimExtended" );

            writer.WriteStartElement("ClaimType", star);
            writer.WriteValue(_ClaimType);
            writer.WriteEndElement();

            // The same non-empty test on the OEM claim number gates the later version and debit
            // block.
            if (_OEMClaimNum != "")
            {
                writer.WriteStartElement("OEMClaimNumber", star);
                writer.WriteValue(_OEMClaimNum);
                writer.WriteEndElement();
            }

            if (_SparePartDate != DateTime.MinValue)
            {
                writer.WriteStartElement("SparePartDate", star);
                // Only the date part is written; the time of day is dropped by the format.
                writer.WriteValue(_SparePartDate.ToString("yyyy-MM-dd"));
                writer.WriteEndElement();
            }

            if (_SparePartInvoice != "")
            {
                writer.WriteStartElement("SparePartInvoiceNumber", star);
                writer.WriteValue(_SparePartInvoice);
                writer.WriteEndElement();
            }

            if (_SparePartMilage != "")
            {
                writer.WriteStartElement("SparePartMileage", star);

                // The unit attribute is "M" when ISCDN is false and "K" when it is true. Exactly
                // one is written, with no namespace.
                if (!GWMConfigManager.Settings.ISCDN) writer.WriteAttributeString("uom","M");
                else if ( GWMConfigManager.Settings.ISCDN ) writer.WriteAttributeString("uom", "K");

                writer.WriteValue(_SparePartMilage);
                writer.WriteEndElement();
            }

            if (_SplitAmount != string.Empty)
            {
                Splits(writer, star);
            }

            if (_ClaimType == "ZTPT")
            {
                Transportation(writer, star);
            }


            // A deductible waiver needs both type "GMAuth" and code "J". With any other code,
            // GMAuth writes nothing, because the GMPreAuth and Self blocks below test for other
            // type values.
            if (_ServiceMgmtAuthType == "GMAuth")
            {
                if (_ServiceMgmtAuthCode == "J")
                {
                    // These two elements use a hard-coded namespace string instead of star, so
                    // they do not follow the namespace the caller passed.
                    writer.WriteStartElement("WarrantyClaimDeductible", "http://www.starstandards.org/STAR");
                    writer.WriteStartElement("DeductibleWaiverInd", "http://www.starstandards.org/STAR");
                    writer.WriteValue("1");
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }
            }

            // The version number is written whenever an OEM claim number exists, even if the
            // version itself is still empty.
            if (_OEMClaimNum != "")
            {
                writer.WriteStartElement("OEMClaimVersionNumber", "http://www.gm.com/2006/GWM");

                writer.WriteValue(_OEMClaimVersion);
                writer.WriteEndElement();

                if (_AdditionalCreditInd != "")
                {
                    writer.WriteStartElement("AdditionalCreditInd", "http://www.gm.com/2006/GWM");
                    writer.WriteValue(_AdditionalCreditInd);
                    writer.WriteEndElement();
                }

                if (_FullDebitInd != "")
                {
                    writer.WriteStartElement("FullDebitInd", "http://www.gm.com/2006/GWM");
                    writer.WriteValue(_FullDebitInd);
                    writer.WriteEndElement();
                }

                if (_PartialDebitInd != "")
                {
                    writer.WriteStartElement("PartialDebitInd", "http://www.gm.com/2006/GWM");
                    writer.WriteValue(_PartialDebitInd);
                    writer.WriteEndElement();
                }

                // The reason code accompanies either debit indicator and is written even when
                // empty. For example, FullDebitInd "1" with PartialDebitInd "" writes FullDebitInd
                // and then AdjustmentReasonCode.
                if (_PartialDebitInd != "" || _FullDebitInd != "")
                {
                    writer.WriteStartElement("AdjustmentReasonCode", "http://www.gm.com/2006/GWM");
                    writer.WriteValue(_AdjustmentReasonCode);
                    writer.WriteEndElement();
                }
            }

            // Pre-authorization needs a non-empty code. The reason element is written regardless
            // of whether a reason was set.
            if (_ServiceMgmtAuthCode != string.Empty && _ServiceMgmtAuthType == "GMPreAuth")
            {
                writer.WriteStartElement("WholesalePreauthorization", "http://www.gm.com/2006/GWM");

                writer.WriteStartElement("AuthorizationNumberCode", "http://www.gm.com/2006/GWM");
                writer.WriteValue(_ServiceMgmtAuthCode);
                writer.WriteEndElement();

                writer.WriteStartElement("AuthorizationReason", "http://www.gm.com/2006/GWM");
                writer.WriteValue(_ServiceMgmtAuthReason);
                writer.WriteEndElement();

                writer.WriteEndElement();
            }

            // This mirrors the GMPreAuth block under a different wrapper element. The type field
            // holds one value, so at most one of the three authorization blocks runs.
            if (_ServiceMgmtAuthCode != string.Empty && _ServiceMgmtAuthType == "Self")
            {
                writer.WriteStartElement("ServiceMgmtAuthorization", "http://www.gm.com/2006/GWM");

                writer.WriteStartElement("AuthorizationNumberCode", "http://www.gm.com/2006/GWM");
                writer.WriteValue(_ServiceMgmtAuthCode);
                writer.WriteEndElement();

                writer.WriteStartElement("AuthorizationReason", "http://www.gm.com/2006/GWM");
                writer.WriteValue(_ServiceMgmtAuthReason);
                writer.WriteEndElement();

                writer.WriteEndElement();
            }

            // Only the exact string "1" triggers these elements. The request reason is written
            // even when empty.
            if (_AuthRequestInd == "1")
            {
                writer.WriteStartElement("AuthorizationRequestInd", "http://www.gm.com/2006/GWM");
                writer.WriteValue(_AuthRequestInd);
                writer.WriteEndElement();

                writer.WriteStartElement("AuthorizationRequestReason", "http://www.gm.com/2006/GWM");
                writer.WriteValue(_AuthRequestReason);
                writer.WriteEndElement();
            }

            if (_TransactionCatagory != string.Empty)
            {
                writer.WriteStartElement("ClaimCategory", "http://www.gm.com/2006/GWM");
                writer.WriteValue(_TransactionCatagory);
                writer.WriteEndElement();
            }

            // This block is independent of the one above. A set transaction category plus a true
            // ForeignTourist yields two ClaimCategory elements, the second holding RCIP.
            if (_ForeignTourist )
            {
                writer.WriteStartElement("ClaimCategory", "http://www.gm.com/2006/GWM");
                writer.WriteValue("RCIP");
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }
        #endregion

        #region Methods
        /// <summary>
        /// SplitsType is always "Total". The amount is written as text in a CustomerMaximumAmount
        /// element, with a currency attribute chosen by ISCDN exactly as in ServiceComponents.
        /// </summary>
        private void Splits(XmlWriter writer, string star)
        {
            writer.WriteStartElement("Splits", star);

            writer.WriteStartElement("SplitsType", star);
            writer.WriteValue("Total");
            writer.WriteEndElement();

            writer.WriteStartElement("CustomerMaximumAmount", star);
            if (!GWMConfigManager.Settings.ISCDN) writer.WriteAttributeString(string.Empty, "currency", null, "USD");
            else if (GWMConfigManager.Settings.ISCDN) writer.WriteAttributeString(string.Empty, "currency", null, "CAD");

            writer.WriteValue(_SplitAmount);
            writer.WriteEndElement();

            writer.WriteEndElement();

        }

        /// <summary>
        /// Every child is written without checking its value, so unset strings produce empty
        /// elements and an unset date produces 0001-01-01. DamageCode sits inside a Damage wrapper.
        /// </summary>
        private void Transportation(XmlWriter writer, string star)
        {
            writer.WriteStartElement("Transportation", star);

            writer.WriteStartElement("TransportationCarrier", star);
            writer.WriteValue(_TransportCarrier);
            writer.WriteEndElement();

            writer.WriteStartElement("ReceiptNumber", star);
            writer.WriteValue(_ReceiptNumber);
            writer.WriteEndElement();

            writer.WriteStartElement("VehicleArrivalDate", star);
            writer.WriteValue(_VehicleArrivalDate.ToString("yyyy-MM-dd"));
            writer.WriteEndElement();

            writer.WriteStartElement("Damage", star);

            writer.WriteStartElement("DamageCode", star);
            writer.WriteValue(_DamageCode);
            writer.WriteEndElement();

            // The first call closes Damage and the second closes Transportation, leaving the
            // writer back inside WarrantyClaim.
            writer.WriteEndElement();
            writer.WriteEndElement();
        }
        #endregion
    }

}
