 
/*
 * Maps a business unit and code to a code value under an effective date, using four string
 * properties that default to empty and are set without checks.
 */
namespace Veltario.TALRARA
{
    class WarrantyClassByLaborOpCode
    {

       public WarrantyClassByLaborOpCode()
        {

        }

       string _BusinessUnit = string.Empty;
       internal string BusinessUnit
       {
          get { return _BusinessUnit; }
          set { _BusinessUnit = value; }
       }


       string _EffectiveDate= string.Empty;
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

       /// <summary>
       /// Holds a single value; more than one value per code needs more than one instance.
       /// </summary>
       string _CodeValue = string.Empty;
       internal string CodeValue
       {
           get { return _CodeValue; }
           set { _CodeValue = value; }
       }



    }
}
