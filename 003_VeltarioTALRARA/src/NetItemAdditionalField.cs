 
/*
 * Holds one net item's additional field: an additional description, the net item code, effective
 * date, business unit and active status, all strings that start empty and are stored unchanged.
 */
namespace Veltario.TALRARA
{
    class NetItemAdditionalField
    {

        public NetItemAdditionalField()
        {

        }


        string _AdditionalDesc = string.Empty;
        internal string AdditionalDesc
        {
            get { return _AdditionalDesc; }
            set { _AdditionalDesc = value; }
        }

        /// <summary>
        /// Ties this extra field to a net item only by equal code text; no link to a
        /// NetItemTypeCode object is kept.
        /// </summary>
        string _NetItemCode = string.Empty;
        internal string NetItemCode
        {
            get { return _NetItemCode; }
            set { _NetItemCode = value; }
        }

        string _EffectiveDate = string.Empty;
        internal string EffectiveDate
        {
            get { return _EffectiveDate; }
            set { _EffectiveDate = value; }
        }

        string _BusinessUnit = string.Empty;
        internal string BusinessUnit
        {
            get { return _BusinessUnit; }
            set { _BusinessUnit = value; }
        }

        string _FieldActiveStatus = string.Empty;
        internal string FieldActiveStatus
        {
            get { return _FieldActiveStatus; }
            set { _FieldActiveStatus = value; }
        }
    }
}
