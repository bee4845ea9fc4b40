 
/*
 * One labor dependency entry: a code, a business unit, an effective date and a code value, each a
 * string beginning as string.Empty and assigned without validation.
 */
namespace Veltario.TALRARA
{
   class LaborDependency
    {

       public LaborDependency()
        {

        }


       string _Code = string.Empty;
       internal string Code
       {
          get { return _Code; }
          set { _Code = value; }
       }


       string _BusinessUnit= string.Empty;
       internal string BusinessUnit
       {
           get { return _BusinessUnit; }
           set { _BusinessUnit = value; }
       }


       string _EffectiveDate = string.Empty;
       internal string EffectiveDate
       {
           get { return _EffectiveDate; }
           set { _EffectiveDate = value; }
       }

       /// <summary>
       /// Kept separate from Code; this class does not relate the two values to each other.
       /// </summary>
       string _CodeValue = string.Empty;
       internal string CodeValue
       {
           get { return _CodeValue; }
           set { _CodeValue = value; }
       }

    }
}
