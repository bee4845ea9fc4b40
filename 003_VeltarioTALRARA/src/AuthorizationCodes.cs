 
/*
 * Carries one authorization code record as four string properties (code, language code, effective
 * date, description) that start empty. They are read and written with no checking.
 */
namespace Veltario.TALRARA
{
   class AuthorizationCodes
    {

       public AuthorizationCodes()
        {

        }


       /// <summary>
       /// The setter keeps the value as given; trimming, casing and null checks are left to the
       /// caller.
       /// </summary>
       string _Code = string.Empty;
       internal string Code
       {
          get { return _Code; }
          set { _Code = value; }
       }


       string _LanguageCode= string.Empty;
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
