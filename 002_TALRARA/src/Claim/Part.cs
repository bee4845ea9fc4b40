/*
 * Holds one replaced part of a job, with its serial numbers, and writes it as a ServiceParts
 * element. Job.AddParts fills the fields and passes the row's serial list to AddSerialNums.
 * Job.WriteServiceParts later calls CreatePartsList once per part.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace TALRARA.Claim
{
    class Part
    {
        private String _ItemID = String.Empty;
        private String _ItemQty = String.Empty;
        private String _UnitCost = String.Empty;
        private String _PartSource = String.Empty;
        /// <summary>
        /// Job.AddParts sets this to 0 or 1. CreatePartsList writes 1 only when this is 1, and 0
        /// for any other value.
        /// </summary>
        private int _OtherOEMPart = 0;

        Dictionary<Int32, SerialNumbers> _SerialList = new Dictionary<Int32, SerialNumbers>();

        #region Getters/Setters

        internal String ItemID
        {
            get { return _ItemID; }
            set { _ItemID = value; }
        }

        internal String ItemQty
        {
            set { _ItemQty = value; }
        }

        internal String UnitCost
        {
            set { _UnitCost = value; }
        }

        internal String PartSource
        {
            set { _PartSource = value; }
        }

        /// <summary>
        /// Returns a new array holding this part's SerialNumbers references.
        /// </summary>
        internal SerialNumbers[] Jobs
        {
            get
            {
                if (_SerialList == null)
                {
                    return null;
                }
                else
                {
                    SerialNumbers[] parts = new SerialNumbers[_SerialList.Count];
                    _SerialList.Values.CopyTo(parts, 0);
                    return parts;
                }
            }
        }

        internal int OtherOEMPart
        {
            set { _OtherOEMPart = value; }
        }

        /// <summary>
        /// Splits on commas and keeps each non-blank piece untrimmed, keyed by insertion count. For
        /// example, "A1, B2,," stores "A1" and " B2" and drops the two empty pieces; an empty
        /// string stores nothing.
        /// </summary>
        internal void AddSerialNums(String serials)
        {
            string[] split = serials.Split(',');
            if (split.Length > 0)
            {
                for (int i = 0; i < split.Length; i++)
                {
                    if (split[i].Trim() != String.Empty)
                    {
                        if (_SerialList == null)
                        {
                            _SerialList = new Dictionary<Int32, SerialNumbers>();
                        }
                        SerialNumbers snum = new SerialNumbers();
                        snum.SerialNumber = split[i];
                        _SerialList.Add(_SerialList.Count, snum);
                    }
                }
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Writes the ServiceParts element; the xsi prefix must already be declared by an enclosing
        /// element.
        /// </summary>
        internal void CreatePartsList(XmlWriter writer, String star)
        {
            writer.WriteStartElement("ServiceParts", star);
            writer.WriteAttributeString("xsi", "type", null, "talrara:ServicePartsExtended");

            writer.WriteStartElement("ItemId", star);
            writer.WriteValue(_ItemID);
            writer.WriteEndElement();

            writer.WriteStartElement("ItemQuantity", star);
            writer.WriteAttributeString(String.Empty, "uom", null, "ea");
            writer.WriteValue(_ItemQty);
            writer.WriteEndElement();

            // Price is written when the part is not flagged 1, is source "T", or has a cost of
            // exactly "0.00" or "0". A source "M" part flagged 1 with cost "12.50" gets no Price.
            // The same part with cost "0.0" also gets none, since the match is by text.
            if (_OtherOEMPart == 0 || _PartSource == "T" || _UnitCost == "0.00" || _UnitCost == "0")
            {
                writer.WriteStartElement("Price", star);

                writer.WriteStartElement("PriceType", star);
                writer.WriteValue("Parts");
                writer.WriteEndElement();

                writer.WriteStartElement("UnitCost", star);
                if (!GWMConfigManager.Settings.ISCDN)
                {
                    writer.WriteAttributeString(String.Empty, "currency", null, "USD");
                }
                else if (GWMConfigManager.Settings.ISCDN)
                {
                    writer.WriteAttributeString(String.Empty, "currency", null, "CAD");
                }
                writer.WriteValue(_UnitCost);
                writer.WriteEndElement();

                writer.WriteEndElement();
            }

            writer.WriteStartElement("PartSourceCode", star);
            writer.WriteValue(_PartSource);
            writer.WriteEndElement();

            // ReplacementSerialNumbers is left out entirely when there are no serials, and entries
            // are written in key order.
            if (_SerialList.Count > 0)
            {
                writer.WriteStartElement("ReplacementSerialNumbers", star);

                for (int i = 0; i < _SerialList.Count; i++)
                {
                    writer.WriteStartElement("ReplacementSerialNumber", star);
                    writer.WriteValue(_SerialList[i].SerialNumber);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }

            // OtherOEMPart is always written, in the TALRARA namespace, unlike the other children.
            if (_OtherOEMPart == 1)
            {
                writer.WriteStartElement("OtherOEMPart", "http://www.oem.example/2006/TALRARA");
                writer.WriteValue(1);
                writer.WriteEndElement();
            }
            else
            {
                writer.WriteStartElement("OtherOEMPart", "http://www.oem.example/2006/TALRARA");
                writer.WriteValue(0);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }
        #endregion
    }
}
