 
/*
 * Describes one net item type entry with seven strings: item code, language code, effective date,
 * transaction code, business unit, description and active status. Each defaults to string.Empty,
 * and each setter stores its argument unchanged.
 */
namespace Veltario.TALRARA
{
  class NetItemTypeCode
    {

        public NetItemTypeCode()
        {
        }

        string _NetItemCode = string.Empty;
        internal string NetItemCode
        {
            get { return _NetItemCode; }
            set { _NetItemCode = value; }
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
        /// Like BusinessUnit, this is a plain code held as text; any matching against other tables
        /// happens outside this class.
        /// </summary>
        string _TransCode = string.Empty;
        internal string TransCode
        {
            get { return _TransCode; }
            set { _TransCode = value; }
        }

        string _BusinessUnit = string.Empty;
        internal string BusinessUnit
        {
            get { return _BusinessUnit; }
            set { _BusinessUnit = value; }
        }

        string _Description = string.Empty;
        internal string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        /// <summary>
        /// Free-text status; this class attaches no meaning to its values.
        /// </summary>
        string _FieldActiveStatus = string.Empty;
        internal string FieldActiveStatus
        {
            get { return _FieldActiveStatus; }
            set { _FieldActiveStatus = value; }
        }

    }

}
