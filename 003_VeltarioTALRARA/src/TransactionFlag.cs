 
/*
 * Carries one transaction flag entry: the transaction code, effective date, flag, flag description
 * and active status, all strings starting empty and stored as given.
 */
namespace Veltario.TALRARA
{
   class TransactionFlag
    {

       public TransactionFlag()
        {

        }


       string _TransCode = string.Empty;
       internal string TransCode
       {
          get { return _TransCode; }
          set { _TransCode = value; }
       }


       string _EffectiveDate= string.Empty;
       internal string EffectiveDate
       {
           get { return _EffectiveDate; }
           set { _EffectiveDate = value; }
       }


       /// <summary>
       /// Both this and FieldActiveStatus are text; an empty string is a valid stored value, not an
       /// error.
       /// </summary>
       string _TransFlag = string.Empty;
       internal string TransFlag
       {
           get { return _TransFlag; }
           set { _TransFlag = value; }
       }

       string _FlagDesc = string.Empty;
       internal string FlagDesc
       {
           get { return _FlagDesc; }
           set { _FlagDesc = value; }
       }


       string _FieldActiveStatus = string.Empty;
       internal string FieldActiveStatus
       {
           get { return _FieldActiveStatus; }
           set { _FieldActiveStatus = value; }
       }
    }

}
