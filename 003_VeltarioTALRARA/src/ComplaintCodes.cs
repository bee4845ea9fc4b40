 
/*
 * Describes one complaint code entry with five strings: the complaint code, language code,
 * effective date, a category code and a description, all empty by default and set without checks.
 */
namespace Veltario.TALRARA
{
   class ComplaintCodes
    {

       public ComplaintCodes()
        {

        }


       string _CompCode = string.Empty;
       internal string CompCode
       {
          get { return _CompCode; }
          set { _CompCode = value; }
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

       /// <summary>
       /// Links this entry to a category only by matching text; nothing here checks that such a
       /// category exists.
       /// </summary>
       string _CatagoryCode = string.Empty;
       internal string CatagoryCode
       {
           get { return _CatagoryCode; }
           set { _CatagoryCode = value; }
       }

       string _Description = string.Empty;
       internal string Description
       {
           get { return _Description; }
           set { _Description = value; }
       }


    }
}
