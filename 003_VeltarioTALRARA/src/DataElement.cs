/*
 * Data holder describing one data element: its name, effective date, transaction code, transaction
 * flag and an active-status value, all plain strings that start empty and are stored as given.
 */
namespace Veltario.TALRARA
{
    class DataElement
    {
        public DataElement()
        {

        }

        string _DataElementName = string.Empty;
        internal string DataElementName
        {
            get { return _DataElementName; }
            set { _DataElementName = value; }
        }


        string _EffectiveDate = string.Empty;
        internal string EffectiveDate
        {
            get { return _EffectiveDate; }
            set { _EffectiveDate = value; }
        }


        string _TransCode = string.Empty;
        internal string TransCode
        {
            get { return _TransCode; }
            set { _TransCode = value; }
        }

        string _TransFlag = string.Empty;
        internal string TransFlag
        {
            get { return _TransFlag; }
            set { _TransFlag = value; }
        }


        /// <summary>
        /// The status is free text, not a bool; any meaning of its values is decided by whoever
        /// reads it.
        /// </summary>
        string _FieldActiveStatus = string.Empty;
        internal string FieldActiveStatus
        {
            get { return _FieldActiveStatus; }
            set { _FieldActiveStatus = value; }
        }

    }
}
