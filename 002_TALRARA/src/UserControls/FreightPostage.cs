namespace TALRARA.UserControls
{
    /// <summary>
    /// The freight/postage picker: the rental-reason picker, whose items come code first.
    /// </summary>
    internal class FreightPostage : RentalReason
    {
        internal FreightPostage()
        {
            lblReason.Text = "Freight/Postage:";
            Name = "FreightPostage";
        }

        internal new void AddReason(string code, string description)
        {
            base.AddReason(description, code);
        }
    }
}
