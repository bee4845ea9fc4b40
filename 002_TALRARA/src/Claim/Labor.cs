/*
 * Holds one labor line of a job and writes it as a ServiceLabor element. Job.AddLabor sets the
 * fields and Job.AddNetItem attaches sublets through AddSublet. Job.WriteLabor calls CreateLabor,
 * which decides from the operation type which optional elements appear.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace TALRARA.Claim
{
    class Labor
    {
        private String _LaborOpID = String.Empty;
        private String _LaborOpType = String.Empty;
        private String _LaborHours = String.Empty;
        private String _LaborNarrative = String.Empty;
        private String _LaborOpComment = String.Empty;

        /// <summary>
        /// Keyed by insertion count, so CreateLabor can read sublets back by index 0..Count-1 in
        /// the order they were added.
        /// </summary>
        Dictionary<Int32, Sublet> _SubletList = new Dictionary<Int32, Sublet>();

        #region Getters/Setters
        internal String LaborOpID
        {
            set { _LaborOpID = value; }
        }

        internal String LaborOpType
        {
            get { return _LaborOpType; }
            set { _LaborOpType = value; }
        }

        internal String LaborHours
        {
            set { _LaborHours = value; }
        }

        internal String LaborNarrative
        {
            set { _LaborNarrative = value; }
        }

        internal String LaborOpComment
        {
            set { _LaborOpComment = value; }
        }

        /// <summary>
        /// Returns a new array of the sublet references; changing the array does not change the
        /// list itself.
        /// </summary>
        internal Sublet[] Sublets
        {
            get
            {
                if (_SubletList == null)
                {
                    return null;
                }
                else
                {
                    Sublet[] sublets = new Sublet[_SubletList.Count];
                    _SubletList.Values.CopyTo(sublets, 0);
                    return sublets;
                }
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Appends one sublet with the cost and invoice text exactly as given, with no parsing.
        /// Repeated calls with the same values add separate entries.
        /// </summary>
        internal void AddSublet(string cost, string invoiceNum)
        {
            if (_SubletList == null)
            {
                _SubletList = new Dictionary<int, Sublet>();
            }
            Sublet sublet = new Sublet();
            sublet.TotalAmount = cost;
            sublet.InvoiceNumber = invoiceNum;
            _SubletList.Add(_SubletList.Count, sublet);

        }
        /// <summary>
        /// Writes the ServiceLabor element. Only BASE entries get narrative, comment and sublet
        /// elements. Other entries get an operation ID only when it is non-blank, and any other
        /// type gets just its type and hours.
        /// </summary>
        internal void CreateLabor(XmlWriter writer, String star)
        {
            writer.WriteStartElement("ServiceLabor", star);

            if (_LaborOpType == "BASE" || (_LaborOpType == "Other" && _LaborOpID.Trim() != String.Empty))
            {
                writer.WriteStartElement("LaborOperationId", star);
                writer.WriteValue(_LaborOpID);
                writer.WriteEndElement();
            }

            writer.WriteStartElement("LaborOperationIdType", star);
            writer.WriteValue(_LaborOpType);
            writer.WriteEndElement();

            // Job.AddLabor formats zero hours as "00.0", so a zero or unparseable time leaves out
            // LaborAllowanceHours. The comparison is by exact text, so "0.0" would still be
            // written.
            if (_LaborHours != "00.0")
            {
                writer.WriteStartElement("LaborAllowanceHours", star);
                writer.WriteValue(_LaborHours);
                writer.WriteEndElement();
            }

            if (_LaborOpType == "BASE")
            {
                if (_LaborNarrative != "")
                {
                    // The narrative text is written inside a NarrativeType element nested in
                    // LaborNarrative.
                    writer.WriteStartElement("LaborNarrative", star);
                    writer.WriteStartElement("NarrativeType", star);
                    writer.WriteValue(_LaborNarrative);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }

                if (_LaborOpComment != "")
                {

                    writer.WriteStartElement("LaborOperationComment", star);
                    writer.WriteValue(_LaborOpComment);
                    writer.WriteEndElement();
                }
            }

            // Sublets are written only for BASE entries. Each one emits a Price whose currency
            // follows the ISCDN setting, empty SubletCode and SubletWorkDescription elements, and
            // the invoice number.
            if (_SubletList.Count > 0 && _LaborOpType == "BASE")
            {
                for (int i = 0; i < _SubletList.Count; i++)
                {
                    writer.WriteStartElement("Sublet", star);

                    writer.WriteStartElement("Price", star);

                    writer.WriteStartElement("PriceType", star);
                    writer.WriteValue("Sublet");
                    writer.WriteEndElement();

                    writer.WriteStartElement("TotalAmount", star);
                    if (!GWMConfigManager.Settings.ISCDN)
                    {
                        writer.WriteAttributeString(String.Empty, "currency", null, "USD");
                    }
                    else if (GWMConfigManager.Settings.ISCDN)
                    {
                        writer.WriteAttributeString(String.Empty, "currency", null, "CAD");
                    }
                    writer.WriteValue(_SubletList[i].TotalAmount);
                    writer.WriteEndElement();

                    writer.WriteEndElement();

                    writer.WriteStartElement("SubletCode", star);
                    writer.WriteEndElement();

                    writer.WriteStartElement("SubletWorkDescription", star);
                    writer.WriteEndElement();

                    writer.WriteStartElement("SubletInvoiceNumber", star);
                    writer.WriteValue(_SubletList[i].InvoiceNumber);
                    writer.WriteEndElement();

                    writer.WriteEndElement();
                }
            }
            writer.WriteEndElement();
        }
        #endregion
    }
}
