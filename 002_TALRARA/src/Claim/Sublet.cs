/*
 * Holds one sublet's total amount and invoice number as text. Labor.AddSublet creates it, and
 * Labor.CreateLabor writes both values for BASE labor entries.
 */
using System;

namespace TALRARA.Claim
{
    class Sublet
    {
        private String _TotalAmount = String.Empty;
        private String _InvoiceNumber = String.Empty;

        #region Getters/Setters
        internal String TotalAmount
        {
            get { return _TotalAmount; }
            set { _TotalAmount = value; }
        }

        internal String InvoiceNumber
        {
            get { return _InvoiceNumber; }
            set { _InvoiceNumber = value; }
        }

        #endregion
    }
}
