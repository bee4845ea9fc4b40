/*
 * Records one entry with a code, an effective date and a growing list of code values.
 * ReadCodeValue appends one value per call, and WtyClassCode returns the values gathered so far as
 * a new array.
 */
using System;
using System.Collections.Generic;
 
namespace Veltario.TALRARA
{
   class CsRelationshipCodes
    {

       public CsRelationshipCodes()
        {

        }


       string _Code = string.Empty;
       internal string Code
       {
          get { return _Code; }
          set { _Code = value; }
       }


       string _EffectiveDate = string.Empty;
       internal string EffectiveDate
       {
           get { return _EffectiveDate; }
           set { _EffectiveDate = value; }
       }

       /// <summary>
       /// Null until the first ReadCodeValue call, so WtyClassCode returns null rather than an
       /// empty array for an entry without values.
       /// </summary>
       Dictionary<int, CodeValues> _CodesList = null;
       internal void ReadCodeValue(string codeValue)
       {

           if (_CodesList == null)
           {
               _CodesList = new Dictionary<int, CodeValues>();
           }

           CodeValues value;
           value = new CodeValues();

           value.CodeValue = codeValue;

           // The key is the count before adding, so three calls give keys 0, 1 and 2. Duplicate
           // values are kept as separate entries.
           _CodesList.Add(_CodesList.Count, value);
       }

       internal CodeValues[] WtyClassCode
       {

           get
           {
               if (_CodesList == null)
               {
                   return null;
               }
               else
               {

                   // The array is new, but its CodeValues objects are shared with this holder.
                   CodeValues[] retValue = new CodeValues[_CodesList.Count];

                   _CodesList.Values.CopyTo(retValue, 0);

                   return retValue;
               }
           }
       }


           internal class CodeValues
       {

           string _CodeValue = string.Empty;
           internal string CodeValue
           {
               get { return _CodeValue; }
               set { _CodeValue = value; }
           }



       }

    }
}
