/*
 * Holds the summary of one job: identifiers, two flags, and several amounts, each paired with a
 * currency string. It also keeps three growing collections of taxes, adjustment reasons and
 * disposition reasons. Calling code sets the scalar values directly through plain properties. The
 * collections are filled only by the three Read methods, each of which turns the children of one
 * XML node into a new entry and appends it. The array properties return null until the matching
 * Read method has run at least once, and return a newly built array afterwards.
 */
using System;
using System.Xml;

using System.Collections.Generic;

namespace TALRARA
{
    class SummJob
    {
        /// <summary>
        /// Strings start empty and amounts start at zero, so a property that was never set returns
        /// an empty string or 0, never null.
        /// </summary>
        string _JobNumber = string.Empty;
        string _LaborOp = string.Empty;
        bool _JobAdjustedInd = false;
        decimal _ApprovedAmt = 0;
        string _ApprovedAmtCurr = string.Empty;
        decimal _LaborAmt = 0;
        string _LaborAmtCurr = string.Empty;
        decimal _PartsAmt = 0;
        string _PartsAmtCurr = string.Empty;
        decimal _OtherAmt = 0;
        string _OtherAmtCurr = string.Empty;
        decimal _PartHandlingAmt = 0;
        string _PartHandlingAmtCurr = string.Empty; 
        /// <summary>
        /// Each collection stays null until its first Read call, and the matching array property
        /// passes that null through rather than returning an empty array. Keys are the entry count
        /// at insertion time (0, 1, 2, ...).
        /// </summary>
        Dictionary<int, Tax> _TaxList = null;
        Dictionary<int, AdjustmentReason> _AdjustmentReasonList = null;
        Dictionary<int, DispositionReason> _DispositionReasonList = null;
        bool _PartsReturnInd = false;

        internal string JobNumber
        {
            get
            {
                return _JobNumber;
            }
            set
            {
                _JobNumber = value;
            }
        }
        internal string LaborOp
        {
            get
            {
                return _LaborOp;
            }
            set
            {
                _LaborOp = value;
            }
        }
        internal bool JobAdjustedInd
        {
            get
            {
                return _JobAdjustedInd;
            }
            set
            {
                _JobAdjustedInd = value;
            }
        }
        internal decimal ApprovedAmt
        {
            get
            {
                return _ApprovedAmt;
            }
            set
            {
                _ApprovedAmt = value;
            }
        }
        internal string ApprovedAmtCurr
        {
            get
            {
                return _ApprovedAmtCurr;
            }
            set
            {
                _ApprovedAmtCurr = value;
            }
        }
        internal decimal LaborAmt
        {
            get
            {
                return _LaborAmt;
            }
            set
            {
                _LaborAmt = value;
            }
        }
        internal string LaborAmtCurr
        {
            get
            {
                return _LaborAmtCurr;
            }
            set
            {
                _LaborAmtCurr = value;
            }
        }
        internal decimal PartsAmt
        {
            get
            {
                return _PartsAmt;
            }
            set
            {
                _PartsAmt = value;
            }
        }
        internal string PartsAmtCurr
        {
            get
            {
                return _PartsAmtCurr;
            }
            set
            {
                _PartsAmtCurr = value;
            }
        }
        internal decimal OtherAmt
        {
            get
            {
                return _OtherAmt;
            }
            set
            {
                _OtherAmt = value;
            }
        }
        internal string OtherAmtCurr
        {
            get
            {
                return _OtherAmtCurr;
            }
            set
            {
                _OtherAmtCurr = value;
            }
        }
        internal decimal PartHandlingAmt
        {
            get
            {
                return _PartHandlingAmt;
            }
            set
            {
                _PartHandlingAmt = value;
            }
        }
        internal string PartHandlingAmtCurr
        {
            get
            {
                return _PartHandlingAmtCurr;
            }
            set
            {
                _PartHandlingAmtCurr = value;
            }
        }
        /// <summary>
        /// Builds a new array sized to the dictionary's count and copies the stored values into it.
        /// Replacing or reordering slots in the returned array leaves the stored dictionary
        /// unchanged.
        /// </summary>
        internal Tax[] Taxes
        {
            get
            {
                if (_TaxList == null)
                {
                    return null;
                }
                else
                {
                    Tax[] retVal = new Tax[_TaxList.Count];
                    _TaxList.Values.CopyTo(retVal, 0);
                    return retVal;
                }
            }
        }
        internal AdjustmentReason[] AdjustmentReasons
        {
            get
            {
                if (_AdjustmentReasonList == null)
                {
                    return null;
                }
                else
                {
                    AdjustmentReason[] retVal = new AdjustmentReason[_AdjustmentReasonList.Count];
                    _AdjustmentReasonList.Values.CopyTo(retVal, 0);
                    return retVal;
                }
            }
        }
        internal DispositionReason[] DispositionReasons
        {
            get
            {
                if (_DispositionReasonList == null)
                {
                    return null;
                }
                else
                {
                    DispositionReason[] retVal = new DispositionReason[_DispositionReasonList.Count];
                    _DispositionReasonList.Values.CopyTo(retVal, 0);
                    return retVal;
                }
            }
        }
        internal bool PartsReturnInd
        {
            get
            {
                return _PartsReturnInd;
            }
            set
            {
                _PartsReturnInd = value;
            }
        }

        /// <summary>
        /// Creates the tax dictionary on first use, then fills one Tax from the child elements of
        /// Node. Children are matched by LocalName, so a namespace prefix does not affect the
        /// match. Unrecognised children are skipped, and a missing child leaves that Tax field at
        /// whatever the Tax constructor gave it.
        /// </summary>
        internal void ReadTax(XmlNode Node)
        {
            if (_TaxList == null)
            {
                _TaxList = new Dictionary<int,Tax>();
            }

            Tax t = new Tax();
            foreach (XmlNode node in Node)
            {
                switch (node.LocalName)
                {
                    case "TaxType":
                        // InnerText is already a string. Trim strips surrounding whitespace, so "
                        // VAT " is stored as "VAT".
                        t.TaxType = node.InnerText.ToString().Trim();
                        break;
                    case "TaxDescription":
                        // The text of the TaxDescription element is stored in the RegistNum field.
                        t.RegistNum = node.InnerText.ToString().Trim();
                        break;
                    case "TaxAmount":
                        decimal theValue = (decimal)0.0;
                        // TryParse uses the current culture and sets its output to zero on
                        // failure. Under an en-US culture, "12.50" gives 12.50 while "abc" or an
                        // empty element gives 0, and no exception is raised.
                        if (!decimal.TryParse(node.InnerText.ToString(), out theValue))
                        {
                            theValue = (decimal)0.0;
                        }
                        t.TaxAmt = theValue;
                        // Scans the attributes for the first one whose local name is "currency"
                        // and stops there. If no such attribute exists, TaxCurr keeps its prior
                        // value.
                        if (node.Attributes.Count > 0)
                        {
                            for (int iLoop = 0; iLoop < node.Attributes.Count; iLoop++)
                            {
                                if (node.Attributes[iLoop].LocalName == "currency")
                                {
                                    t.TaxCurr = node.Attributes[iLoop].InnerText;
                                    break;
                                }
                            }
                        }
                        break;

                    case "TaxTypeId":
                        t.TaxTypeId = node.InnerText.ToString().Trim();
                        break;
                }
            }

            // Using the current count as the key appends the entry: the first tax gets key 0 and
            // the second gets key 1. Nothing here removes entries, so keys never repeat.
            _TaxList.Add(_TaxList.Count, t);
        }

        /// <summary>
        /// Follows the same lazy-create, parse and append steps as ReadTax. The reason text here is
        /// stored without trimming, so surrounding whitespace from the XML is kept.
        /// </summary>
        internal void ReadAdjustmentReason(XmlNode Node)
        {
            if (_AdjustmentReasonList == null)
            {
                _AdjustmentReasonList = new Dictionary<int, AdjustmentReason>();
            }

            AdjustmentReason ar = new AdjustmentReason();
            foreach (XmlNode node in Node)
            {
                switch (node.LocalName)
                {
                    case "AdjustedReason":
                        ar.AdjustedReason = node.InnerText.ToString();
                        break;
                    case "AdjustedAmount":
                        decimal theValue = (decimal)0.0;
                        // An unparsable or empty AdjustedAmount becomes 0 instead of failing the
                        // read.
                        if (!decimal.TryParse(node.InnerText.ToString(), out theValue))
                        {
                            theValue = (decimal)0.0;
                        }
                        ar.AdjustedAmt = theValue;
                        // Only an attribute with the local name "currency" sets AdjustedAmtCurr,
                        // and the scan stops at the first match.
                        if (node.Attributes.Count > 0)
                        {
                            for (int iLoop = 0; iLoop < node.Attributes.Count; iLoop++)
                            {
                                if (node.Attributes[iLoop].LocalName == "currency")
                                {
                                    ar.AdjustedAmtCurr = node.Attributes[iLoop].InnerText;
                                    break;
                                }
                            }
                        }
                        break;
                }
            }

            // Appends the adjustment under the next sequential key, so the first adjustment is
            // stored at 0.
            _AdjustmentReasonList.Add(_AdjustmentReasonList.Count, ar);
        }

        /// <summary>
        /// Creates the disposition dictionary on first use, then copies three text children into
        /// one DispositionReason. No parsing or trimming is done, and other child elements are
        /// ignored.
        /// </summary>
        internal void ReadDispositionReason(XmlNode Node)
        {
            if (_DispositionReasonList == null)
            {
                _DispositionReasonList = new Dictionary<int, DispositionReason>();
            }

            DispositionReason dr = new DispositionReason();
            foreach (XmlNode node in Node)
            {
                switch (node.LocalName)
                {
                    case "DispositionStatus":
                        dr.Status = node.InnerText.ToString();
                        break;
                    case "DispositionReasonCode":
                        dr.ReasonCode = node.InnerText.ToString();
                        break;
                    case "DispositionReasonCodeDesc":
                        dr.Description = node.InnerText.ToString();
                        break;
                }
            }

            // Appends under the next sequential key, matching the scheme used for taxes and
            // adjustments.
            _DispositionReasonList.Add(_DispositionReasonList.Count, dr);
        }
    }
}
