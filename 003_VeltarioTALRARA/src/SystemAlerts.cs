 
/*
 * Holds one system alert: effective and end dates, language, business unit, alert code, alert
 * description and severity, all strings defaulting to string.Empty and stored as assigned.
 */
namespace Veltario.TALRARA
{
   class SystemAlerts
    {

       public SystemAlerts()
        {

        }


       string _EffectiveDate = string.Empty;
       internal string EffectiveDate
       {
           get { return _EffectiveDate; }
           set { _EffectiveDate = value; }
       }

       string _Language = string.Empty;
       internal string Language
       {
           get { return _Language; }
           set { _Language = value; }
       }

       string _BusinessUnit = string.Empty;
       internal string BusinessUnit
       {
           get { return _BusinessUnit; }
           set { _BusinessUnit = value; }
       }

       /// <summary>
       /// Both dates are text, and nothing here checks that EndDate is later than EffectiveDate or
       /// that either is set.
       /// </summary>
       string _EndDate = string.Empty;
       internal string EndDate
       {
           get { return _EndDate; }
           set { _EndDate = value; }
       }

       string _AlertCode= string.Empty;
       internal string AlertCode
       {
           get { return _AlertCode; }
           set { _AlertCode = value; }
       }

       string _AlertDesc = string.Empty;
       internal string AlertDesc
       {
           get { return _AlertDesc; }
           set { _AlertDesc = value; }
       }

       /// <summary>
       /// Severity is a string, not a number or enum, so ranking alerts by it compares text: "10"
       /// sorts before "9".
       /// </summary>
       string _Severity = string.Empty;
       internal string Severity
       {
           get { return _Severity; }
           set { _Severity = value; }
       }

    }
}
