 
/*
 * Represents one labor rate type entry through four string properties (language code, effective
 * date, code, description) that default to empty and are not validated.
 */
namespace Veltario.TALRARA
{
   class LaborRateTypes
    {

       public LaborRateTypes()
        {

        }


      
       string _LanguageCode= string.Empty;
       internal string LanguageCode
       {
           get { return _LanguageCode; }
           set { _LanguageCode = value; }
       }


       /// <summary>
       /// Kept as raw text; callers needing a date must parse it themselves.
       /// </summary>
       string _EffectiveDate = string.Empty;
       internal string EffectiveDate
       {
           get { return _EffectiveDate; }
           set { _EffectiveDate = value; }
       }

       string _Code = string.Empty;
       internal string Code
       {
          get { return _Code; }
          set { _Code = value; }
       }

       string _Description = string.Empty;
       internal string Description
       {
           get { return _Description; }
           set { _Description = value; }
       }

    }
}
