 
/*
 * Carries one labor time field entry: transaction code, language code, effective date, time code,
 * time description and active status, all strings that start as string.Empty and are stored
 * without checks.
 */
namespace Veltario.TALRARA
{
    class LaborTimeFields
    {

       public LaborTimeFields()
        {

        }


       string _TransCode = string.Empty;
       internal string TransCode
       {
          get { return _TransCode; }
          set { _TransCode = value; }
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

       /// <summary>
       /// Code and description are independent fields; nothing keeps them consistent if only one is
       /// changed.
       /// </summary>
       string _TimeCode = string.Empty;
       internal string TimeCode
       {
           get { return _TimeCode; }
           set { _TimeCode = value; }
       }

       string _TimeDesc = string.Empty;
       internal string TimeDesc
       {
           get { return _TimeDesc; }
           set { _TimeDesc = value; }
       }

       /// <summary>
       /// A free-text status rather than a flag type, so any value, including empty or null, is
       /// accepted.
       /// </summary>
       string _FieldActiveStatus = string.Empty;
       internal string FieldActiveStatus
       {
           get { return _FieldActiveStatus; }
           set { _FieldActiveStatus = value; }
       }
    }
}
