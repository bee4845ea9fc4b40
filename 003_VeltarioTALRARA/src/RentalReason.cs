/*
 * One rental reason entry: rental code, language code, effective date and description as string
 * properties initialised to empty and written without checks.
 */
namespace Veltario.TALRARA
{
    class RentalReason
    {
        public RentalReason()
        {

        }


       /// <summary>
       /// Unlike the other code classes, the code property here is named RentalCode rather than
       /// Code, so generic lookups by a Code property will not find it.
       /// </summary>
       string _RentalCode = string.Empty;
          internal string RentalCode
          {
              get { return _RentalCode; }
              set { _RentalCode = value; }
          }


          string _LanguageCode = string.Empty;
          internal string LanguageCode
          {
              get { return _LanguageCode; }
              set { _LanguageCode = value; }
          }

          string _EffectiveDate = string.Empty;
          internal string EffectiveDate
          {
              get { return _EffectiveDate; }
              set { _EffectiveDate = value; }
          }

          string _Description = string.Empty;
          internal string Description
          {
              get { return _Description; }
              set { _Description = value; }
          }

    }
}
