 
/*
 * Stores one business unit row: a group code, a unit code, a description and an effective date,
 * all strings that default to empty. No parsing or validation is applied on set.
 */
namespace Veltario.TALRARA
{
   class BusinessUnits
    {

       public BusinessUnits()
        {

        }


       /// <summary>
       /// This record has separate group and unit codes; a lookup by one code alone may match
       /// several entries.
       /// </summary>
       string _GroupCode = string.Empty;
       internal string GroupCode
       {
          get { return _GroupCode; }
          set { _GroupCode = value; }
       }


       string _UnitCode= string.Empty;
       internal string UnitCode
       {
           get { return _UnitCode; }
           set { _UnitCode = value; }
       }

       string _Description = string.Empty;
       internal string Description
       {
           get { return _Description; }
           set { _Description = value; }
       }


       string _EffectiveDate = string.Empty;
       internal string EffectiveDate
       {
           get { return _EffectiveDate; }
           set { _EffectiveDate = value; }
       }


    }
}
