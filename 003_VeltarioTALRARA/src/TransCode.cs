/*
 * Stores one transaction code entry: code, language code, effective date, description and a code
 * value, five strings that begin as string.Empty with no validation on set.
 */
namespace Veltario.TALRARA
{
    class TransCode
    {

          public TransCode()
        {

        }


          string _Code = string.Empty;
          internal string Code
          {
             get { return _Code; }
             set { _Code = value; }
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

          /// <summary>
          /// A second string beside Code; this class does not define how the two relate.
          /// </summary>
          string _CodeValue = string.Empty;
          internal string CodeValue
          {
              get { return _CodeValue; }
              set { _CodeValue = value; }
          }



    }
}
