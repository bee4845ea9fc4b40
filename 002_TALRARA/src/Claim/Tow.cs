/*
 * Holds tow details for a claim (amount, invoice number and distance) as strings that start empty
 * rather than null. All three can be read and written, and none is parsed or checked here.
 */
namespace TALRARA.Claim
{
    class Tow
    {
        private string _TowAmount = string.Empty;
        internal string TowAmount
        {
            get { return _TowAmount; }
            set { _TowAmount = value; }
        }

        private string _InvoiceNum = string.Empty;
        internal string InvoiceNum
        {
            get { return _InvoiceNum; }
            set { _InvoiceNum = value; }
        }

        private string _TowDistance = string.Empty;
        internal string TowDistance
        {
            get { return _TowDistance; }
            set { _TowDistance = value; }
        }
    }
}
