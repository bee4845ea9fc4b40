/*
 * Holds rental-car details for a claim as plain strings (amount, invoice, reason, vin and days),
 * each starting as an empty string rather than null. Nothing here parses or checks the values, so
 * amounts and day counts stay as text.
 */
namespace TALRARA.Claim
{
    class RentalCar
    {
        private string _RentalAmount = string.Empty;
        internal string RentalAmount
        {
            get { return _RentalAmount; }
            set { _RentalAmount = value; }
        }

        private string _RentalInvoice = string.Empty;
        internal string RentalInvoice
        {
            set { _RentalInvoice = value; }
        }

        private string _RentalReason = string.Empty;
        internal string RentalReason
        {
            get { return _RentalReason; }
            set { _RentalReason = value; }
        }

        private string _RentalVin = string.Empty;
        internal string RentalVin
        {
            get { return _RentalVin; }
            set { _RentalVin = value; }
        }

        private string _RentalDays = string.Empty;
        /// <summary>
        /// The day count is text, so callers must parse it to get a number.
        /// </summary>
        internal string RentalDays
        {
            get { return _RentalDays; }
            set { _RentalDays = value; }
        }
    }

}
