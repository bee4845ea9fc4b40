/*
 * Records one allowed file extension with its effective date as two strings that start empty and
 * are stored unchanged, with no normalisation of case or a leading dot.
 */
namespace Veltario.TALRARA
{
   class ValidFileTypes
    {

       public ValidFileTypes()
        {

        }

       string _EffectiveDate = string.Empty;
       internal string EffectiveDate
       {
           get { return _EffectiveDate; }
           set { _EffectiveDate = value; }
       }

       string _FileExt = string.Empty;
       internal string FileExt
       {
           get { return _FileExt; }
           set { _FileExt = value; }
       }

    }
}
