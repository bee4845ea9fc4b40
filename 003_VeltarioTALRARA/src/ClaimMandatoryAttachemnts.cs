/*
 * Gathers data-element rules from XML, each a name plus a list of string values, beside an
 * effective date held as text. ReadDataRules is called once per rule node and appends one
 * DataElements. DataValues later returns all collected rules as a new array.
 */
using System;
using System.Collections.Generic;
using System.Xml;
namespace Veltario.TALRARA
{
   class ClaimMandatoryAttachemnts
    {

       public ClaimMandatoryAttachemnts()
        {

        }



       string _EffectiveDate = string.Empty;
       internal string EffectiveDate
       {
           get { return _EffectiveDate; }
           set { _EffectiveDate = value; }
       }


       /// <summary>
       /// Created lazily by the first ReadDataRules call and keyed 0, 1, 2 in order of adding. It
       /// stays null until then, and DataValues reports that as null, not an empty array.
       /// </summary>
       Dictionary<int, DataElements> _DataElementList = null;
       internal void ReadDataRules(XmlNode child)
       {

           if (_DataElementList == null)
           {
               _DataElementList = new Dictionary<int, DataElements>();
           }
           DataElements value;
           value = new DataElements();

          


           // Walks the node's direct children. A Code child sets the name, and a later Code
           // overwrites an earlier one. Each Values child adds a value. Any other child, including
           // text or comment nodes, is skipped.
           foreach (XmlNode node in child)
           {
               switch (node.LocalName)
               {
                   case "Code":
                       value.ElementName = node.InnerText;
                       break;
                   case "Values":
                       

                       // Only the first child's InnerText is read, so a Values element with
                       // several items yields one value, and an empty one yields none.
                       if (node.FirstChild != null)
                       {
                           value.ReadCodeValue(node.FirstChild.InnerText);
                       }
                       break;

               }

           }

           // The element is appended even if no Code child appeared, leaving ElementName empty.
           // Nothing removes entries, so Count is the next free key: two calls store keys 0 and 1.
           _DataElementList.Add(_DataElementList.Count, value);
       }

       internal DataElements[] DataValues
       {

           get
           {
               if (_DataElementList == null)
               {
                   return null;
               }
               else
               {

                   DataElements[] retValue = new DataElements[_DataElementList.Count];

                   _DataElementList.Values.CopyTo(retValue, 0);

                   return retValue;
               }
           }
       }


       internal class DataElements
       {
           string _ElementName = string.Empty;
           internal string ElementName
           {
              get { return _ElementName; }
               set { _ElementName = value; }

           }

           Dictionary<int, DataElementValues> _ValuesList = null;
           internal void ReadCodeValue(string value)
           {

               if (_ValuesList == null)
               {
                   _ValuesList = new Dictionary<int, DataElementValues>();
               }
               DataElementValues retValue;
               retValue = new DataElementValues();

               retValue.ElementValue = value;

               // Same append-by-count scheme as the outer list. An element read without any Values
               // child keeps a null list, so its DataValues is null.
               _ValuesList.Add(_ValuesList.Count, retValue);
           }

           internal DataElementValues[] DataValues
           {

               get
               {
                   if (_ValuesList == null)
                   {
                       return null;
                   }
                   else
                   {

                       DataElementValues[] retValue = new DataElementValues[_ValuesList.Count];

                       _ValuesList.Values.CopyTo(retValue, 0);

                       return retValue;
                   }
               }
           }



           internal class DataElementValues
           {

               string _ElementValue = string.Empty;
               internal string ElementValue
               {
                   get { return _ElementValue; }
                   set { _ElementValue = value; }
               }



           }
       }





    }
}
