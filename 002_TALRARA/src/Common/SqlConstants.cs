/*
 * Holds the program's SQL text as compile-time string constants, grouped into select, insert,
 * update, exists, delete and stored-procedure commands, with a nested table of the parameter names
 * those strings use. Nothing here opens a connection or runs a statement: a caller takes a string,
 * binds every @NAME inside it and executes it. Most statements address a repair order by the
 * triple RONum, ROOpenDate and BAC, add JobNum for one job, and add ProcessDate, OEMClaimNumber
 * and OEMVersionNumber for transaction-summary data, so one set of bound values can serve several
 * related statements. Strings containing {0} are composite-format templates and must be formatted
 * before they are valid SQL. The Execute_Command strings call stored procedures and pass the
 * client-side @ names to differently named procedure parameters.
 */
using System;
using System.Windows.Forms;

namespace TALRARA.Common
{
    /// <summary>
    /// Constant class for SQL queries/parameters
    /// </summary>
    class SqlConstants
    {
        #region SELECT QUERIES
        internal const string SelectAttachTYPE = "SELECT * FROM ValidFileTypes WHERE ExtensionCode = @CODE";
        /// <summary>
        /// Despite the name, the third filter is the EmpId column, not EmpGMIN; BAC, EmpType and
        /// EmpId must all match, which narrows the result to the rows for one employee of one type.
        /// </summary>
        internal const string SelectAdvisorTechGMIN = "SELECT * FROM AdvisorTechInfo WHERE BAC = @BAC AND EmpType = @EMPTYPE AND EmpId = @EMPID";
        /// <summary>
        /// Same table and first two filters as the query above without EmpId, so it returns every
        /// employee of one type for a BAC; ExistsEmpInfo drops the type filter as well, and
        /// DeleteEmpID removes the whole set for the BAC.
        /// </summary>
        internal const string SelectAdvisorTechInfo = "SELECT * FROM AdvisorTechInfo WHERE BAC = @BAC AND EmpType = @EMPTYPE";
        /// <summary>
        /// Builds the list of orders ready to send: an order qualifies when its rostatus is 'R' and
        /// at least one repairorderjob row with the same ronum also has status 'R'. claimtotal sums
        /// linetotal and jobcount counts rows over those same 'R' jobs; two 'R' jobs of 100 and 50
        /// plus one job in another status give claimtotal 150 and jobcount 2. The constant dosend
        /// column is 1 on every row. Moving a job away from 'R' with UpdateLinestatus takes it out
        /// of both totals, and once no 'R' job is left the order leaves the list.
        /// </summary>
        internal const string SelectRolistReady = "SELECT 1 AS [dosend], [ronum], [bac], [roopendate],[name],[vehicleyear],[vehiclemake]\r\n                                                    ,[vehiclemodel],[vin],\r\n                                                    (SELECT sum(linetotal) from repairorderjob where [ronum]=[ro].[ronum] and [status] = 'R' )as [claimtotal],\r\n                                                    (SELECT count([ronum]) FROM [repairorderjob] WHERE [ronum]=[ro].[ronum] and [status] = 'R') AS [jobcount]\r\n                                                     FROM [repairorder] AS [ro] WHERE [rostatus] = 'R' \r\n                                                    and (SELECT count([ronum]) FROM [repairorderjob] WHERE [ronum]=[ro].[ronum] and [status] = 'R') > 0";

        internal const string SelectRepairorder = "SELECT * FROM [repairorder] WHERE [ronum]=@RONUM AND [roopendate] = @OPENDATE AND BAC = @BAC";
        /// <summary>
        /// Archive twin of the order lookup; filtering on all three key parts keeps an order that
        /// reuses the same number under another BAC or open date out of the result.
        /// </summary>
        internal const string SelectRepairorderArchive = "SELECT * FROM [Archive_repairorder] WHERE [ronum]=@RONUM AND [roopendate] = @OPENDATE AND BAC = @BAC";
        internal const string SelectRepairorderjob = "SELECT * FROM [repairorderjob] WHERE [ronum]=@RONUM AND [roopendate] = @OPENDATE AND BAC = @BAC";
        /// <summary>
        /// Same three-part filter over Archive_repairorderjob, returning all archived jobs of the
        /// order.
        /// </summary>
        internal const string SelectRepairorderjobArchive = "SELECT * FROM [Archive_repairorderjob] WHERE [ronum]=@RONUM AND [roopendate] = @OPENDATE AND BAC = @BAC";
        /// <summary>
        /// Labor rows for every job of the order; InsertServicelabor writes this table with the
        /// same three key values plus JobNum.
        /// </summary>
        internal const string SelectServicelabor = "SELECT * FROM [servicelabor] WHERE [ronum]=@RONUM AND [roopendate] = @OPENDATE AND BAC = @BAC";
        /// <summary>
        /// Archive twin of the labor query, taking the identical three parameters.
        /// </summary>
        internal const string SelectServicelaborArchive = "SELECT * FROM [Archive_servicelabor] WHERE [ronum]=@RONUM AND [roopendate] = @OPENDATE AND BAC = @BAC";
        /// <summary>
        /// Part rows for the whole order; UpdateServicepartAddqty can add to the quantity of an
        /// existing row here instead of a new row being inserted for the same item.
        /// </summary>
        internal const string SelectServiceparts = "SELECT * FROM [serviceparts] WHERE [ronum]=@RONUM AND [roopendate] = @OPENDATE AND BAC = @BAC";
        /// <summary>
        /// Archive twin of the parts query.
        /// </summary>
        internal const string SelectServicepartsArchive = "SELECT * FROM [Archive_serviceparts] WHERE [ronum]=@RONUM AND [roopendate] = @OPENDATE AND BAC = @BAC";
        /// <summary>
        /// Transportation rows keyed like the other order tables; the Archive_transportation query
        /// below takes identical parameters.
        /// </summary>
        internal const string SelectTransportation = "SELECT * FROM [transportation] WHERE [ronum]=@RONUM AND [roopendate] = @OPENDATE AND BAC = @BAC";
        /// <summary>
        /// Archive twin of the transportation query.
        /// </summary>
        internal const string SelectTransportationArchive = "SELECT * FROM [Archive_transportation] WHERE [ronum]=@RONUM AND [roopendate] = @OPENDATE AND BAC = @BAC";
        /// <summary>
        /// Returns every WarrantyClaim row of the order across jobs and claim numbers; rows come
        /// from InsertWarrantyclaim and are changed by UpdateAddOemclaim or UpdateOemclaim.
        /// </summary>
        internal const string SelectWarrantyclaim = "SELECT * FROM [warrantyclaim] WHERE [ronum]=@RONUM AND [roopendate] = @OPENDATE AND BAC = @BAC";
        /// <summary>
        /// Archive twin of the warranty claim query.
        /// </summary>
        internal const string SelectWarrantyclaimArchive = "SELECT * FROM [Archive_warrantyclaim] WHERE [ronum]=@RONUM AND [roopendate] = @OPENDATE AND BAC = @BAC";
        /// <summary>
        /// Net item rows for the whole order; ExistsServicenetitems narrows the same table to one
        /// job and ServiceCode, the key UpdateServicenetitem also uses.
        /// </summary>
        internal const string SelectServicenetitems = "SELECT * FROM [servicenetitems] WHERE [ronum]=@RONUM AND [roopendate] = @OPENDATE AND BAC = @BAC";
        /// <summary>
        /// Archive twin of the net item query, the last of the live/archive pairs.
        /// </summary>
        internal const string SelectServicenetitemsArchive = "SELECT * FROM [Archive_servicenetitems] WHERE [ronum]=@RONUM AND [roopendate] = @OPENDATE AND BAC = @BAC";

        internal const string SelectAcceptedros = "SELECT tsl.RONum, tsl.ROOpenDate, tsl.JobNum, tsl.LaborOp, ts.VIN, ts.ClaimType, \r\n                                                    tsl.ApprovedAmt, tsl.LaborAmt, tsl.PartsAmt, tsl.OtherAmt \r\n                                                    FROM TransactionSummary as ts, TransSumLine as tsl, DispositionReasons as dr \r\n                                                    WHERE ts.ProcessDate BETWEEN @PROCESSDATE1 AND @PROCESSDATE2 AND tsl.BAC = @BAC \r\n                                                    AND tsl.ProcessDate = ts.ProcessDate \r\n                                                    AND tsl.BAC = ts.BAC AND tsl.ProcessDate = tsl.ProcessDate AND tsl.RONum = ts.RONum  \r\n                                                    AND tsl.ROOpenDate = ts.ROOpenDate AND tsl.OEMClaimNumber = ts.OEMClaimNumber \r\n                                                    AND tsl.OEMVersionNumber = ts.OEMVersionNumber AND dr.BAC = tsl.BAC AND dr.RONum = tsl.RONum \r\n                                                    AND dr.JobNum = tsl.JobNum AND dr.ROOpenDate = tsl.ROOpenDate \r\n                                                    AND dr.OEMClaimNumber = tsl.OEMClaimNumber AND dr.OEMVersionNumber = tsl.OEMVersionNumber \r\n                                                    AND (dr.Status = 'Accepted and Paid' OR dr.Status = 'Accepted') ORDER BY RONum, JobNum";
        /// <summary>
        /// Returns the whole adjustment reason list for one language; the next query filters the
        /// same rows down to one DebitReasonCode.
        /// </summary>
        internal const string SelectAdjustreason = "SELECT DebitReasonCode, ReasonDescription FROM AdjustmentReasonCodes WHERE \r\n                                                     LanguageCode = @LANGUAGE";
        /// <summary>
        /// Looks up the description of a single DebitReasonCode; zero rows means the code has no
        /// entry in that language.
        /// </summary>
        internal const string SelectAdjustmentreason = "SELECT DebitReasonCode, ReasonDescription FROM AdjustmentReasonCodes WHERE \r\n                                                         LanguageCode = @LANGUAGE AND DebitReasonCode = @DEBITREASON";
        internal const string SelectAuthorizationcodes = "SELECT AuthCode, AuthDescription FROM AuthorizationCodes WHERE \r\n                                                           LanguageCode = @LANGUAGE";
        /// <summary>
        /// Raw link rows for a BAC; SelectBusinessunitsForBAC joins the same link table to
        /// BusinessUnits to add each unit's description.
        /// </summary>
        internal const string SelectBACBusinessunits = "SELECT * FROM BAC_BusinessUnits WHERE BAC = @BAC";
        /// <summary>
        /// No filter, so it returns one row per BACInfo row; ExistsBAC is the keyed form of the
        /// same lookup.
        /// </summary>
        internal const string SelectBacs = "SELECT BAC FROM BACInfo ";
        /// <summary>
        /// Business units are limited to those whose GroupCode is the fixed value 'GUS', and the
        /// query takes no parameters.
        /// </summary>
        internal const string SelectBusinessunits = "SELECT UnitCode, UnitDescription FROM BusinessUnits WHERE GroupCode = 'GUS'";
        internal const string SelectBusinessunitsForBAC = "SELECT bu.UnitCode, bu.UnitDescription FROM BusinessUnits bu, BAC_BusinessUnits bbu WHERE bbu.BusinessUnit = bu.UnitCode AND bbu.BAC = @BAC";
        /// <summary>
        /// Reads CanSend from the VersionData row whose AppName is 'ASI_GWM'; UpdateCansend writes
        /// this column, and SelectLookupdays reads another column of the same row.
        /// </summary>
        internal const string SelectCansend = "SELECT CanSend FROM VersionData WHERE AppName = 'ASI_GWM'";
        /// <summary>
        /// Cause codes and descriptions for one language.
        /// </summary>
        internal const string SelectCausecodes = "SELECT CauseCode, CauseDescription FROM CauseCodes WHERE LanguageCode = @LANGUAGE";
        /// <summary>
        /// Template: {0} must be replaced with a list of business unit values before use, and that
        /// text goes into the statement verbatim rather than as a bound parameter; an empty
        /// replacement leaves IN () and SQL Server rejects the statement. The inner query finds
        /// each RuleID owning a 'Business Unit' row that matches the list, and the outer query
        /// returns the other rows of those rules. A rule with rows (Business Unit, A), (Claim Type,
        /// B) and (Labor Op, C) returns just the B and C rows when A is listed.
        /// </summary>
        internal const string SelectClaimAttachmentrules = "SELECT * FROM ClaimAttachRules_DataElement_Value where RuleID IN \r\n                                                             (SELECT DISTINCT RuleID FROM ClaimAttachRules_DataElement_Value \r\n                                                             WHERE (FieldName = 'Business Unit' and FieldValue in ({0}))) \r\n                                                             AND FieldName <> 'Business Unit'";
        /// <summary>
        /// Reads ClaimSubmittedDate with the same key triple as SelectRepairorder, so both can
        /// share bound values; an unknown order yields no row, which is different from a row
        /// holding NULL.
        /// </summary>
        internal const string SelectLastSubmitteddate = "SELECT ClaimSubmittedDate FROM RepairOrder \r\n                                                          WHERE RONum = @RONUM AND BAC = @BAC AND ROOpenDate = @OPENDATE ";
        /// <summary>
        /// Complaint categories with their descriptions for one language.
        /// </summary>
        internal const string SelectCompcatagory = "SELECT CompCode, CompDescription FROM ComplaintCodeCatagory WHERE \r\n                                                     LanguageCode = @LANGUAGE";
        /// <summary>
        /// Returns the CatagoryCode that ComplaintCodes assigns to one complaint code;
        /// SelectCompcodes returns the same column for every code of the language at once.
        /// </summary>
        internal const string SelectCustcompcategory = "SELECT CatagoryCode FROM ComplaintCodes WHERE LanguageCode = @LANGUAGE \r\n                                                         AND CompCode = @CODE";
        /// <summary>
        /// Returns every data element for a transaction code and flag, including those marked 'NA';
        /// the next query leaves those out.
        /// </summary>
        internal const string SelectDataelements = "SELECT DataElement, FieldActiveStatus FROM DataElements WHERE TransCode = @TRANSCODE \r\n                                                     AND TransFlag = @TRANSFLAG";
        /// <summary>
        /// The FieldActiveStatus &lt;&gt; 'NA' test also drops rows whose status is NULL, because a
        /// comparison with NULL is not true in SQL.
        /// </summary>
        internal const string SelectDataelementsapplied = "SELECT DataElement, FieldActiveStatus FROM DataElements WHERE TransCode = @TRANSCODE \r\n                                                            AND TransFlag = @TRANSFLAG AND FieldActiveStatus <> 'NA'";
        internal const string SelectDependency = "SELECT TypeDescription, DependencyCode FROM LaborOpDependency ld, LaborTypeCodes lt \r\n                                                   WHERE ld.LaborOp = @CODE AND ld.DependencyCode = lt.TypeCode \r\n                                                   AND lt.LanguageCode = @LANGUAGE";
        /// <summary>
        /// Every complaint code of a language with its category, the bulk form of
        /// SelectCustcompcategory.
        /// </summary>
        internal const string SelectCompcodes = "SELECT CompCode, CompDescription, CatagoryCode FROM ComplaintCodes WHERE LanguageCode = @LANGUAGE";
        /// <summary>
        /// Freight and postage codes for one language.
        /// </summary>
        internal const string SelectFreightpostage = "SELECT FPCode, FPDescription FROM FreightPostageCodes WHERE LanguageCode = @LANGUAGE";
        /// <summary>
        /// Returns the description of a single TimeCode in one language; no row comes back when the
        /// pair is unknown.
        /// </summary>
        internal const string SelectLabortimedesc = "SELECT TimeDesc FROM LaborTimeFields WHERE LanguageCode = @LANGUAGE AND TimeCode = @TIMECODE";
        /// <summary>
        /// Lists the time codes for one transaction code and language, excluding 'NA' and, by the
        /// same NULL rule as above, rows with no status.
        /// </summary>
        internal const string SelectLabortimefiles = "SELECT TimeCode, TimeDesc FROM LaborTimeFields WHERE TransactionCode = @TRANSCODE AND LanguageCode = @LANGUAGE AND FieldActiveStatus <> 'NA'";
        /// <summary>
        /// Labor rate types for one language.
        /// </summary>
        internal const string SelectLaborratetypes = "SELECT TypeCode, TypeDescription FROM LaborRateType WHERE LanguageCode = @LANGUAGE";
        internal const string SelectLookupdays = "SELECT LookupDays FROM VersionData WHERE AppName = 'ASI_GWM'";
        internal const string SelectNetitemadditional = "SELECT AdditionalDesc, FieldActiveStatus FROM NetItemAdditionalFields \r\n                                                          WHERE NetItemCode = @NETITEMCODE AND BusinessUnit in ({0})";
        internal const string SelectNetitems = "SELECT NetItemCode, NetItemDescription, FieldActiveStatus, TransactionType FROM NetItemFields \r\n                                                 WHERE LanguageCode = @LANGUAGE AND BusinessUnit in ({0})";
        internal const string SelectNetitemspreaut = "SELECT NetItemCode, NetItemDescription, FieldActiveStatus FROM NetItemFields \r\n                                                       WHERE TransactionType = @TRANSCODE AND LanguageCode = @LANGUAGE \r\n                                                       AND BusinessUnit IN ({0}) AND FieldActiveStatus <> 'NA'";
        /// <summary>
        /// Rental reasons with their codes for one language.
        /// </summary>
        internal const string SelectRentalreasons = "SELECT RentalReason, RentalReasonCode FROM RentalReasons WHERE LanguageCode = @LANGUAGE";
        internal const string SelectOemclaimnums = "SELECT JobNum, OEMClaimNumber, OEMVersionNumber, LaborOp FROM TransSumLine \r\n                                                     WHERE BAC = @BAC AND ProcessDate = @PROCESSDATE AND RONum = @RONUM \r\n                                                     AND ROOpenDate = @OPENDATE";
        /// <summary>
        /// Same joins and date range as SelectAcceptedros, matching 'Pending' or 'Pending Invoice
        /// Verification'; DISTINCT removes repeats when one line has several such disposition rows,
        /// so a line with one row of each status yields a single result row.
        /// </summary>
        internal const string SelectPendingros = "SELECT DISTINCT tsl.RONum, tsl.ROOpenDate, tsl.JobNum, tsl.LaborOp, ts.VIN, ts.ClaimType, \r\n                                                   tsl.ApprovedAmt, tsl.LaborAmt, tsl.PartsAmt, tsl.OtherAmt \r\n                                                   FROM TransactionSummary as ts, TransSumLine as tsl, DispositionReasons as dr \r\n                                                   WHERE ts.ProcessDate BETWEEN @PROCESSDATE1 AND @PROCESSDATE2 AND tsl.BAC = @BAC \r\n                                                   AND tsl.ProcessDate = ts.ProcessDate \r\n                                                   AND tsl.BAC = ts.BAC AND tsl.ProcessDate = tsl.ProcessDate AND tsl.RONum = ts.RONum  \r\n                                                   AND tsl.ROOpenDate = ts.ROOpenDate AND tsl.OEMClaimNumber = ts.OEMClaimNumber \r\n                                                   AND tsl.OEMVersionNumber = ts.OEMVersionNumber AND dr.BAC = tsl.BAC AND dr.RONum = tsl.RONum \r\n                                                   AND dr.JobNum = tsl.JobNum AND dr.ROOpenDate = tsl.ROOpenDate \r\n                                                   AND dr.OEMClaimNumber = tsl.OEMClaimNumber AND dr.OEMVersionNumber = tsl.OEMVersionNumber \r\n                                                   AND (dr.Status = 'Pending' OR dr.Status = 'Pending Invoice Verification') ORDER BY RONum, JobNum";
        /// <summary>
        /// Same shape as SelectClaimAttachmentrules over PRAAttachRules_DataElement_Value; the {0}
        /// list is formatted in the same way and an empty list fails in the same way.
        /// </summary>
        internal const string SelectPAAttachmentrules = "SELECT * FROM PRAAttachRules_DataElement_Value where RuleID IN \r\n                                                          (SELECT DISTINCT RuleID FROM PRAAttachRules_DataElement_Value \r\n                                                          WHERE (FieldName = 'Business Unit' and FieldValue in ({0}))) \r\n                                                          AND FieldName <> 'Business Unit'";
        /// <summary>
        /// Matches status 'Rejected' alone; 'Unaccepted' lines are listed by SelectUnacceptedros,
        /// while SelectRejectedLines returns both statuses for one order.
        /// </summary>
        internal const string SelectRejectedros = "SELECT DISTINCT tsl.RONum, tsl.ROOpenDate, tsl.JobNum, tsl.LaborOp, ts.VIN, ts.ClaimType, \r\n                                                    tsl.ApprovedAmt, tsl.LaborAmt, tsl.PartsAmt, tsl.OtherAmt \r\n                                                    FROM TransactionSummary as ts, TransSumLine as tsl, DispositionReasons as dr \r\n                                                    WHERE ts.ProcessDate BETWEEN @PROCESSDATE1 AND @PROCESSDATE2 AND tsl.BAC = @BAC \r\n                                                    AND tsl.ProcessDate = ts.ProcessDate \r\n                                                    AND tsl.BAC = ts.BAC AND tsl.ProcessDate = tsl.ProcessDate AND tsl.RONum = ts.RONum  \r\n                                                    AND tsl.ROOpenDate = ts.ROOpenDate AND tsl.OEMClaimNumber = ts.OEMClaimNumber \r\n                                                    AND tsl.OEMVersionNumber = ts.OEMVersionNumber AND dr.BAC = tsl.BAC AND dr.RONum = tsl.RONum \r\n                                                    AND dr.JobNum = tsl.JobNum AND dr.ROOpenDate = tsl.ROOpenDate \r\n                                                    AND dr.OEMClaimNumber = tsl.OEMClaimNumber AND dr.OEMVersionNumber = tsl.OEMVersionNumber \r\n                                                    AND dr.Status = 'Rejected' ORDER BY RONum, JobNum";
        internal const string SelectSumadjustreason = "SELECT AdjustmentReason, AdjustedAmt, AdjustedCurr FROM AdjustReason \r\n                                                       WHERE ProcessDate = @PROCESSDATE AND RONum = @RONUM AND ROOpenDate = @OPENDATE \r\n                                                       AND BAC = @BAC AND JobNum = @LINENUM AND OEMClaimNumber = @OEMCLAIMNUM \r\n                                                       AND OEMVersionNumber = @OEMVERSION";
        /// <summary>
        /// Disposition status, code and text for one claim line under the same seven-part key,
        /// again possibly several rows per line.
        /// </summary>
        internal const string SelectSumdispositionreason = "SELECT Status, ReasonCode, Description FROM DispositionReasons \r\n                                                             WHERE ProcessDate = @PROCESSDATE AND RONum = @RONUM AND ROOpenDate = @OPENDATE \r\n                                                             AND BAC = @BAC AND JobNum = @LINENUM AND OEMClaimNumber = @OEMCLAIMNUM \r\n                                                             AND OEMVersionNumber = @OEMVERSION";
        internal const string SelectSummarytotals = "SELECT DISTINCT \r\n                                                      (SELECT COUNT(tsl.JobNum) FROM TransSumLine as tsl \r\n                                                      WHERE tsl.ProcessDate BETWEEN @PROCESSDATE1 AND @PROCESSDATE2 AND tsl.BAC = ts.BAC) \r\n                                                      as ROsProcessed, \r\n                                                      (SELECT COUNT (*) FROM (SELECT dr.RONum, dr.JobNum, dr.Status \r\n                                                      FROM TransSumLine as tsl, DispositionReasons as dr \r\n                                                      WHERE dr.ProcessDate = tsl.ProcessDate AND dr.BAC = tsl.BAC \r\n                                                      AND dr.RONum = tsl.RONum AND dr.JobNum = tsl.JobNum \r\n                                                      AND dr.ROOpenDate = tsl.ROOpenDate AND dr.OEMClaimNumber = tsl.OEMClaimNumber \r\n                                                      AND dr.OEMVersionNumber = tsl.OEMVersionNumber \r\n                                                      AND (dr.Status = 'Accepted and Paid' OR dr.Status = 'Accepted') \r\n                                                      AND tsl.ProcessDate BETWEEN @PROCESSDATE1 AND @PROCESSDATE2 AND tsl.BAC = ts.BAC) \r\n                                                      as AcceptedTable) as ROsAccepted, \r\n                                                      (SELECT COUNT (*) FROM (SELECT DISTINCT dr.RONum, dr.JobNum, dr.Status \r\n                                                      FROM TransSumLine as tsl, DispositionReasons as dr \r\n                                                      WHERE dr.ProcessDate = tsl.ProcessDate AND dr.BAC = tsl.BAC AND dr.RONum = tsl.RONum \r\n                                                      AND dr.JobNum = tsl.JobNum AND dr.ROOpenDate = tsl.ROOpenDate \r\n                                                      AND dr.OEMClaimNumber = tsl.OEMClaimNumber AND dr.OEMVersionNumber = tsl.OEMVersionNumber \r\n                                                      AND dr.Status = 'Unaccepted' AND tsl.ProcessDate BETWEEN @PROCESSDATE1 AND @PROCESSDATE2 \r\n                                                      AND tsl.BAC = ts.BAC) \r\n                                                      as UnacceptedTable) as ROsUnaccepted, \r\n                                                      (SELECT COUNT (*) FROM (SELECT DISTINCT dr.RONum, dr.JobNum, dr.Status \r\n                                                      FROM TransSumLine as tsl, DispositionReasons as dr \r\n                                                      WHERE dr.ProcessDate = tsl.ProcessDate AND dr.BAC = tsl.BAC AND dr.RONum = tsl.RONum \r\n                                                      AND dr.JobNum = tsl.JobNum AND dr.ROOpenDate = tsl.ROOpenDate \r\n                                                      AND dr.OEMClaimNumber = tsl.OEMClaimNumber AND dr.OEMVersionNumber = tsl.OEMVersionNumber \r\n                                                      AND dr.Status = 'Rejected' AND tsl.ProcessDate BETWEEN @PROCESSDATE1 AND @PROCESSDATE2 AND \r\n                                                      tsl.BAC = ts.BAC) \r\n                                                      as RejectedTable) as ROsRejected, \r\n                                                      (SELECT COUNT (*) FROM (SELECT DISTINCT dr.RONum, dr.JobNum, dr.Status \r\n                                                      FROM TransSumLine as tsl, DispositionReasons as dr \r\n                                                      WHERE dr.ProcessDate = tsl.ProcessDate AND dr.BAC = tsl.BAC AND dr.RONum = tsl.RONum \r\n                                                      AND dr.JobNum = tsl.JobNum AND dr.ROOpenDate = tsl.ROOpenDate \r\n                                                      AND dr.OEMClaimNumber = tsl.OEMClaimNumber AND dr.OEMVersionNumber = tsl.OEMVersionNumber \r\n                                                      AND (dr.Status = 'Pending' OR dr.Status = 'Pending Invoice Verification') \r\n                                                      AND tsl.ProcessDate BETWEEN @PROCESSDATE1 AND @PROCESSDATE2 AND tsl.BAC = ts.BAC) \r\n                                                      as PendingTable) as ROsPending \r\n                                                      FROM TransactionSummary as ts WHERE ts.ProcessDate BETWEEN @PROCESSDATE1 AND @PROCESSDATE2 \r\n                                                      AND ts.BAC = @BAC";
        /// <summary>
        /// {0} takes the business unit list. GetDate() reads the database server's clock, and both
        /// bounds are strict, so an alert is not returned at the exact instant of its EffectiveDate
        /// or EndDate.
        /// </summary>
        internal const string SelectSystemalerts = "SELECT * FROM SystemAlerts where BusinessUnit in ({0}) AND LanguageCode = @LANGUAGE AND \r\n                                                     (EffectiveDate < GetDate() AND EndDate > GetDate())";
        /// <summary>
        /// Transaction codes with their descriptions for one language.
        /// </summary>
        internal const string SelectTranscode = "SELECT TransactionCode, Description FROM TransactionCodes WHERE LanguageCode = @LANGUAGE";
        /// <summary>
        /// Takes no language parameter, unlike SelectTranscode; flags marked 'NA' or with a NULL
        /// status are left out.
        /// </summary>
        internal const string SelectTransflags = "SELECT TransactionFlag, TransactionDesc FROM TransactionFlags \r\n                                                   WHERE TransactionCode = @TRANSCODE AND FieldActiveStatus <> 'NA'";
        /// <summary>
        /// Joins one TransSumLine row to its TransactionSummary header on the six shared key
        /// columns; the line is picked by the seven bound values and the header is reached through
        /// the join, so a line whose header row is absent returns nothing.
        /// </summary>
        internal const string SelectTranssumline = "SELECT ts.ClaimSource, ts.TransCategory, ts.ToBePaidAmt, ts.ToBePaidCurr, ts.AuthNum, \r\n                                                     ts.AdjustedInd, ts.CreditInd, ts.DebitInd, ts.Notes, ts.ClaimSource, ts.ClaimType, \r\n                                                     tsl.ApprovedAmt, tsl.ApprovedCurr, tsl.LaborAmt, tsl.LaborCurr, tsl.PartsAmt, \r\n                                                     tsl.PartsCurr, tsl.OtherAmt, tsl.OtherCurr, tsl.HandlingAmt, tsl.HandlingCurr, \r\n                                                     tsl.PartsReturnInd FROM TransactionSummary ts, TransSumLine tsl \r\n                                                     WHERE tsl.ProcessDate = @PROCESSDATE AND tsl.RONum = @RONUM \r\n                                                     AND tsl.ROOpenDate = @OPENDATE AND tsl.BAC = @BAC AND tsl.JobNum = @LINENUM \r\n                                                     AND tsl.OEMClaimNumber = @OEMCLAIMNUM AND tsl.OEMVersionNumber = @OEMVERSION \r\n                                                     AND ts.ProcessDate = tsl.ProcessDate AND ts.RONum = tsl.RONum \r\n                                                     AND ts.ROOpenDate = tsl.ROOpenDate AND ts.BAC = tsl.BAC \r\n                                                     AND ts.OEMClaimNumber = tsl.OEMClaimNumber \r\n                                                     AND ts.OEMVersionNumber = tsl.OEMVersionNumber";
        /// <summary>
        /// One row per tax on the line; TaxType and TaxTypeID tell them apart, the same pair
        /// ExistsTranssumlinetax and UpdateTranssumlinetax add to the line key.
        /// </summary>
        internal const string SelectTranssumlinetax = "SELECT TaxType, TaxTypeID, TaxDesc, TaxAmt, TaxCurr FROM TransSumLineTax \r\n                                                        WHERE ProcessDate = @PROCESSDATE AND RONum = @RONUM AND ROOpenDate = @OPENDATE \r\n                                                        AND BAC = @BAC AND JobNum = @LINENUM AND OEMClaimNumber = @OEMCLAIMNUM \r\n                                                        AND OEMVersionNumber = @OEMVERSION";
        /// <summary>
        /// Distinct order headers for a BAC in the date range; the selected columns include
        /// ProcessDate, so one order processed on two dates appears twice.
        /// </summary>
        internal const string SelectTranssums = "SELECT DISTINCT RONum, ROOpenDate, VIN, Odometer, OdometerUnits, ProcessDate FROM TransactionSummary \r\n                                                  WHERE  BAC = @BAC AND ProcessDate BETWEEN @PROCESSDATE1 AND @PROCESSDATE2";
        /// <summary>
        /// Same joins and date range as the other status lists, matching 'Unaccepted' with DISTINCT
        /// applied.
        /// </summary>
        internal const string SelectUnacceptedros = "SELECT DISTINCT tsl.RONum, tsl.ROOpenDate, tsl.JobNum, tsl.LaborOp, ts.VIN, ts.ClaimType, \r\n                                                      tsl.ApprovedAmt, tsl.LaborAmt, tsl.PartsAmt, tsl.OtherAmt \r\n                                                      FROM TransactionSummary as ts, TransSumLine as tsl, DispositionReasons as dr \r\n                                                      WHERE ts.ProcessDate BETWEEN @PROCESSDATE1 AND @PROCESSDATE2 AND tsl.BAC = @BAC \r\n                                                      AND tsl.ProcessDate = ts.ProcessDate \r\n                                                      AND tsl.BAC = ts.BAC AND tsl.ProcessDate = tsl.ProcessDate AND tsl.RONum = ts.RONum  \r\n                                                      AND tsl.ROOpenDate = ts.ROOpenDate AND tsl.OEMClaimNumber = ts.OEMClaimNumber \r\n                                                      AND tsl.OEMVersionNumber = ts.OEMVersionNumber AND dr.BAC = tsl.BAC AND dr.RONum = tsl.RONum \r\n                                                      AND dr.JobNum = tsl.JobNum AND dr.ROOpenDate = tsl.ROOpenDate \r\n                                                      AND dr.OEMClaimNumber = tsl.OEMClaimNumber AND dr.OEMVersionNumber = tsl.OEMVersionNumber \r\n                                                      AND dr.Status = 'Unaccepted' ORDER BY RONum, JobNum";
        /// <summary>
        /// AssignedStatus is compared with the string 'false', which SQL Server converts to 0 for a
        /// bit column; UpdateSublets sets the flag to 1, after which the sublet stops appearing
        /// here.
        /// </summary>
        internal const string SelectUnassignedsublets = "SELECT RONum, ROOpenDate, BAC, JobNum, SubVendor, SubSale, SubNum FROM Sublets \r\n                                                          WHERE RONum = @RONUM \r\n                                                          AND ROOpenDate = @OPENDATE AND BAC = @BAC AND JobNum = @LINENUM AND AssignedStatus = 'false'";
        /// <summary>
        /// Returns the 'Unaccepted' and 'Rejected' disposition rows of one order on one process
        /// date across every job and claim number, as JobNum is not filtered.
        /// </summary>
        internal const string SelectRejectedLines = "SELECT * FROM DispositionReasons WHERE RONum = @RONUM AND ROOpenDate = @OPENDATE \r\n                                                      AND BAC = @BAC AND ProcessDate = @PROCESSDATE \r\n                                                      AND (Status = 'Unaccepted' OR Status = 'Rejected')";
        #endregion

        #region INSERT QUERIES
        internal const string InsertAdjustreason = "INSERT INTO AdjustReason (ReasonID, ProcessDate, RONum, ROOpenDate, BAC, JobNum, \r\n                                                     OEMClaimNumber, OEMVersionNumber, AdjustmentReason, AdjustedAmt, AdjustedCurr) \r\n                                                     VALUES (@REASONID, @PROCESSDATE, @RONUM, @OPENDATE, @BAC, @LINENUM, @OEMCLAIMNUM, \r\n                                                     @OEMVERSION, @ADJUSTREASON, @ADJUSTAMT, @ADJUSTCURR)";
        /// <summary>
        /// Stores a single BusinessUnit on the BACInfo row; the BAC's unit links live in
        /// BAC_BusinessUnits, written by the next statement.
        /// </summary>
        internal const string InsertBAC = "INSERT INTO BACInfo (BAC, LanguageCode, BusinessUnit) VALUES (@BAC, @LANGUAGE, @BUSINESSUNIT)";
        /// <summary>
        /// Adds one link row; DeleteBACBusinessunit removes every link of the BAC at once, with no
        /// per-unit delete among these strings.
        /// </summary>
        internal const string InsertBACBusinessunit = "INSERT INTO BAC_BusinessUnits (BAC, BusinessUnit) VALUES (@BAC, @BUSINESSUNIT)";
        /// <summary>
        /// The Status written here drives the 'Accepted', 'Pending', 'Rejected' and 'Unaccepted'
        /// filters of the list and summary queries, so the exact text matters for a row to be
        /// counted.
        /// </summary>
        internal const string InsertDispositionreason = "INSERT INTO DispositionReasons (ReasonID, ProcessDate, RONum, ROOpenDate, BAC, JobNum, \r\n                                                          OEMClaimNumber, OEMVersionNumber, Status, ReasonCode, Description) \r\n                                                          VALUES (@REASONID, @PROCESSDATE, @RONUM, @OPENDATE, @BAC, @LINENUM, @OEMCLAIMNUM, \r\n                                                          @OEMVERSION, @STATUS, @REASONCODE, @DESCRIPTION)";
        /// <summary>
        /// EmpID and EmpGMIN take separate parameters; the lookups in this class filter on EmpId
        /// and never on EmpGMIN.
        /// </summary>
        internal const string InsertAdvisortechinfo = "INSERT INTO AdvisorTechInfo (BAC, EmpID, EmpType, EmpName, EmpGMIN) VALUES \r\n                                                        (@BAC, @EMPID, @EMPTYPE, @EMPNAME, @EMPGMIN)";
        internal const string InsertServicelabor = "INSERT INTO ServiceLabor (JobNum, RONum, ROOpenDate, BAC, LaborOperationIDType, \r\n                                                     LaborOperationID, LaborAllowanceHours, LaborOperationComment, LaborId) VALUES (@LINENUM, \r\n                                                     @RONUM, @OPENDATE, @BAC, @LABOROPTYPE, @LABOROP, @HOURS, @COMMENTS, @LaborId)";
        /// <summary>
        /// Writes the full net item; UpdateServicenetitem later changes just TotalCost for the same
        /// job and ServiceCode.
        /// </summary>
        internal const string InsertServicenetitem = "INSERT INTO ServiceNetItems (JobNum, RONum, ROOpenDate, BAC, ServiceCode, Description, \r\n                                                       TotalCost, InvoiceNum, AdditionalInfo, TowingDistance, RentalDays, RentalVin) VALUES \r\n                                                       (@LINENUM, @RONUM, @OPENDATE, @BAC, @SERVICECODE, @DESCRIPTION, @TOTALCOST, @INVOICENUM, \r\n                                                       @ADDINFO, @TOWINGDIST, @RENTALDAYS, @RENTALVIN)";
        /// <summary>
        /// Inserts one part line; when the job already holds a row for the same ItemID,
        /// UpdateServicepartAddqty can raise that row's quantity instead.
        /// </summary>
        internal const string InsertServicepart = "INSERT INTO ServiceParts (JobNum, RONum, ROOpenDate, BAC, ItemID, ItemQty, \r\n                                                    PartsPrice, PriceCurr, PartSourceCode, OtherOEMPart) VALUES (@LINENUM, \r\n                                                    @RONUM, @OPENDATE, @BAC, @ITEMID, @QTY, @PRICE, @PRICECURR, @SOURCE, @OTHEROEM)";
        internal const string InsertSublet = "INSERT INTO Sublets (JobNum, RONum, ROOpenDate, BAC, SubNum, SubVendor, SubLaborOp, \r\n                                               SubCost, SubSale, AssignedStatus) VALUES (@LINENUM, @RONUM, @OPENDATE, @BAC, @SUBNUM, \r\n                                               @VENDOR, @LABOROP, @COST, @SALE, @STATUS)";
        internal const string InsertTransactionsummary = "INSERT INTO TransactionSummary (ProcessDate, RONum, ROOpenDate, BAC, OEMClaimNumber, \r\n                                                           OEMVersionNumber, VIN, Odometer, OdometerUnits, ToBePaidAmt, ToBePaidCurr, AdjustedInd, \r\n                                                           ClaimType, TransCategory, ClaimSource, Notes, AuthNum, DebitInd, CreditInd, Line1, \r\n                                                           Line2, Line3, City, State, ZipCode, Country) VALUES (@PROCESSDATE, @RONUM, @OPENDATE, \r\n                                                           @BAC, @OEMCLAIMNUM, @OEMVERSION, @VIN, @MILAGE, @MILAGEUNIT, @TOBEPAID, @TOBEPAIDCURR, \r\n                                                           @ADJUSTIND, @CLAIMTYPE, @TRANSCATEGORY, @CLAIMSOURCE, @NOTES, @AUTHNUM, @DEBITIND, \r\n                                                           @CREDITIND, @LINE1, @LINE2, @LINE3, @CITY, @STATE, @ZIPCODE, @COUNTRY)";
        internal const string InsertTranssumline = "INSERT INTO TransSumLine (ProcessDate, RONum, ROOpenDate, BAC, JobNum, OEMClaimNumber, \r\n                                                     OEMVersionNumber, LaborOp, AdjustedInd, ApprovedAmt, ApprovedCurr, LaborAmt, LaborCurr, \r\n                                                     PartsAmt, PartsCurr, OtherAmt, OtherCurr, HandlingAmt, HandlingCurr, PartsreturnInd) \r\n                                                     VALUES (@PROCESSDATE, @RONUM, @OPENDATE, @BAC, @LINENUM, @OEMCLAIMNUM, @OEMVERSION, \r\n                                                     @LABOROP, @ADJUSTIND, @APPROVEDAMT, @APPROVEDCURR, @LABORAMT, @LABORCURR, @PARTSAMT, \r\n                                                     @PARTSCURR, @OTHERAMT, @OTHERCURR, @HANDLINGAMT, @HANDLINGCURR, @RETURNIND)";
        /// <summary>
        /// Writes one tax under the line key plus TaxType and TaxTypeID, the pair that separates
        /// taxes on the same line.
        /// </summary>
        internal const string InsertTranssumlinetax = "INSERT INTO TransSumLineTax (ProcessDate, RONum, ROOpenDate, BAC, JobNum, \r\n                                                        OEMClaimNumber, OEMVersionNumber, TaxType, TaxTypeID, TaxDesc, TaxAmt, TaxCurr) \r\n                                                        VALUES (@PROCESSDATE, @RONUM, @OPENDATE, @BAC, @LINENUM, @OEMCLAIMNUM, @OEMVERSION, \r\n                                                        @TAXTYPE, @TAXTYPEID, @TAXDESC, @TAXAMT, @TAXCURR)";
        internal const string InsertWarrantyclaim = "INSERT INTO WarrantyClaim (JobNum, RONum, ROOpenDate, BAC, ClaimNumber, ClaimType, \r\n                                                      ClaimVersionNum, AdditionalCreditInd, FullDebitInd, PartialDebitInd, \r\n                                                      DebitReasonCode, AdjustmentReasonCode, SparePartDate, SparePartInvoiceNum, \r\n                                                      SparePartMilage, SparePartMilageUnits, AuthorizationRequestInd, \r\n                                                      AuthorizationRequestReason, ClaimCategory, Cust_Part, AuthCode, PreAuthNumber) \r\n                                                      VALUES (@LINENUM, @RONUM, @OPENDATE, @BAC, @OEMCLAIMNUM, '', @OEMVERSION, '', \r\n                                                      '', '', '', '', null, '', '', '', '', '', '', 0, '', '')";
        #endregion

        #region UPDATE QUERIES
        /// <summary>
        /// Sets claim number and version where ClaimNumber is still the empty string, so a job
        /// already carrying a claim number is left untouched and the statement then affects zero
        /// rows.
        /// </summary>
        internal const string UpdateAddOemclaim = "UPDATE WarrantyClaim SET ClaimNumber = @OEMCLAIMNUM, ClaimVersionNum = @OEMVERSION \r\n                                                    WHERE JobNum = @LINENUM AND RONum = @RONUM AND ROOpenDate = @OPENDATE AND \r\n                                                    BAC = @BAC AND ClaimNumber = ''";
        /// <summary>
        /// Has no WHERE clause and no parameters, so CanSend becomes 1 on each row of VersionData.
        /// </summary>
        internal const string UpdateCansend = "UPDATE [VersionData] SET CanSend = 1";
        /// <summary>
        /// Changes the status of one job; 'R' is the value SelectRolistReady counts, so moving a
        /// job to or from 'R' changes that list's totals.
        /// </summary>
        internal const string UpdateLinestatus = "UPDATE RepairOrderJob SET Status = @STATUS WHERE JobNum = @LINENUM AND \r\n                                                   RONum = @RONUM AND ROOpenDate = @OPENDATE AND BAC = @BAC";
        internal const string UpdateServicepartAddqty = "UPDATE [serviceparts] SET [itemqty]=[itemqty]+@QTY, [partsprice]=@PRICE \r\n                                                          WHERE [jobnum]=@LINENUM AND [ronum]=@RONUM \r\n                                                          AND [roopendate]=@OPENDATE AND [bac]=@BAC AND [itemid]=@ITEMID";
        /// <summary>
        /// Changes reason text and amount; the eight key columns in the WHERE are left as they are.
        /// </summary>
        internal const string UpdateAdjustreason = "UPDATE AdjustReason SET AdjustmentReason = @ADJUSTREASON, AdjustedAmt = @ADJUSTAMT, \r\n                                                     AdjustedCurr = @ADJUSTCURR  WHERE ReasonID = @REASONID AND ProcessDate = @PROCESSDATE \r\n                                                     AND RONum = @RONUM AND ROOpenDate = @OPENDATE AND BAC = @BAC AND JobNum = @LINENUM AND \r\n                                                     OEMClaimNumber = @OEMCLAIMNUM AND OEMVersionNumber = @OEMVERSION";
        /// <summary>
        /// Rewrites language and single business unit of an existing BAC; a BAC with no row is
        /// unaffected, which ExistsBAC can check beforehand.
        /// </summary>
        internal const string UpdateBAC = "UPDATE BACInfo SET LanguageCode = @LANGUAGE, BusinessUnit = @BUSINESSUNIT WHERE BAC = @BAC";
        /// <summary>
        /// Changes status, code and text of one disposition under the same eight-column key as its
        /// insert and exists statements.
        /// </summary>
        internal const string UpdateDispositionreason = "UPDATE DispositionReasons SET Status = @STATUS, ReasonCode = @REASONCODE, \r\n                                                          Description = @DESCRIPTION WHERE ReasonID = @REASONID \r\n                                                          AND ProcessDate = @PROCESSDATE AND RONum = @RONUM AND ROOpenDate = @OPENDATE \r\n                                                          AND BAC = @BAC AND JobNum = @LINENUM AND OEMClaimNumber = @OEMCLAIMNUM \r\n                                                          AND OEMVersionNumber = @OEMVERSION";
        /// <summary>
        /// Finds the row by its current claim number and changes just the version;
        /// ExistsWarrantyclaim uses the same WHERE and returns the stored ClaimVersionNum.
        /// </summary>
        internal const string UpdateOemclaim = "UPDATE WarrantyClaim SET ClaimVersionNum = @OEMVERSION \r\n                                                 WHERE JobNum = @LINENUM AND RONum = @RONUM AND ROOpenDate = @OPENDATE AND \r\n                                                 BAC = @BAC AND ClaimNumber = @OEMCLAIMNUM";
        /// <summary>
        /// Changes TotalCost alone; the other net item columns keep their inserted values.
        /// </summary>
        internal const string UpdateServicenetitem = "UPDATE ServiceNetItems SET TotalCost = @TOTALCOST WHERE JobNum = @LINENUM AND RONum = @RONUM \r\n                                                       AND ROOpenDate = @OPENDATE AND BAC = @BAC AND ServiceCode = @SERVICECODE";
        /// <summary>
        /// Marks one sublet assigned by setting AssignedStatus to 1, so it no longer satisfies the
        /// 'false' test in SelectUnassignedsublets.
        /// </summary>
        internal const string UpdateSublets = "UPDATE Sublets SET AssignedStatus = 1 WHERE JobNum = @LINENUM AND RONum = @RONUM AND \r\n                                                ROOpenDate = @OPENDATE AND BAC = @BAC AND SubNum = @SUBNUM";
        /// <summary>
        /// Rewrites every non-key column of the header using the same parameter names as
        /// InsertTransactionsummary, so one parameter set binds to either statement.
        /// </summary>
        internal const string UpdateTransactionsummary = "UPDATE TransactionSummary SET VIN = @VIN, Odometer = @MILAGE, OdometerUnits = @MILAGEUNIT, \r\n                                                           ToBePaidAmt = @TOBEPAID, ToBePaidCurr = @TOBEPAIDCURR, AdjustedInd = @ADJUSTIND, \r\n                                                           ClaimType = @CLAIMTYPE, TransCategory = @TRANSCATEGORY, ClaimSource = @CLAIMSOURCE, \r\n                                                           Notes = @NOTES, AuthNum = @AUTHNUM, DebitInd = @DEBITIND, CreditInd = @CREDITIND, \r\n                                                           Line1 = @LINE1, Line2 = @LINE2, Line3 = @LINE3, City = @CITY, State = @STATE, \r\n                                                           ZipCode = @ZIPCODE, Country = @COUNTRY WHERE ProcessDate = @PROCESSDATE \r\n                                                           AND RONum = @RONUM AND ROOpenDate = @OPENDATE AND BAC = @BAC \r\n                                                           AND OEMClaimNumber = @OEMCLAIMNUM AND OEMVersionNumber = @OEMVERSION";
        /// <summary>
        /// Same pattern for the line: all non-key columns are rewritten under the seven-part key
        /// shared with InsertTranssumline.
        /// </summary>
        internal const string UpdateTranssumline = "UPDATE TransSumLine SET LaborOp = @LABOROP, AdjustedInd = @ADJUSTIND, \r\n                                                     ApprovedAmt = @APPROVEDAMT, ApprovedCurr = @APPROVEDCURR, LaborAmt = @LABORAMT, \r\n                                                     LaborCurr = @LABORCURR, PartsAmt = @PARTSAMT, PartsCurr = @PARTSCURR, OtherAmt = @OTHERAMT, \r\n                                                     OtherCurr = @OTHERCURR, HandlingAmt = @HANDLINGAMT, HandlingCurr = @HANDLINGCURR, \r\n                                                     PartsreturnInd = @RETURNIND WHERE ProcessDate = @PROCESSDATE AND RONum = @RONUM \r\n                                                     AND ROOpenDate = @OPENDATE AND BAC = @BAC AND JobNum = @LINENUM \r\n                                                     AND OEMClaimNumber = @OEMCLAIMNUM AND OEMVersionNumber = @OEMVERSION";
        /// <summary>
        /// Changes description and amount alone; TaxType and TaxTypeID stay in the WHERE as part of
        /// the key.
        /// </summary>
        internal const string UpdateTranssumlinetax = "UPDATE TransSumLineTax SET TaxDesc = @TAXDESC, TaxAmt = @TAXAMT, TaxCurr = @TAXCURR \r\n                                                        WHERE ProcessDate = @PROCESSDATE AND RONum = @RONUM AND ROOpenDate = @OPENDATE \r\n                                                        AND BAC = @BAC AND JobNum = @LINENUM AND OEMClaimNumber = @OEMCLAIMNUM \r\n                                                        AND OEMVersionNumber = @OEMVERSION AND TaxType = @TAXTYPE AND TaxTypeID = @TAXTYPEID";
        #endregion

        /// <summary>
        /// Sql parameters
        /// </summary>
        internal class SqlParameters
        {
            internal const string AdditionalInfo = "@ADDINFO";
            internal const string Adjustamt = "@ADJUSTAMT";
            internal const string AdjustCurr = "@ADJUSTCURR";
            internal const string Adjustedind = "@ADJUSTIND";
            internal const string Adjustreason = "@ADJUSTREASON";
            internal const string Approvedamt = "@APPROVEDAMT";
            internal const string Approvedcurr = "@APPROVEDCURR";
            internal const string Authcode = "@AUTHCODE";
            internal const string Authnum = "@AUTHNUM";
            /// <summary>
            /// Among these strings it appears in Exists.ExistsRonum alone, as the strict lower
            /// bound on ROOpenDate.
            /// </summary>
            internal const string Ayearago = "@AYEARAGO";
            internal const string BAC = "@BAC";
            internal const string Basetime = "@BASETIME";
            internal const string Businessunit = "@BUSINESSUNIT";
            internal const string Causecode = "@CAUSECODE";
            internal const string Causedesc = "@CAUSEDESC";
            internal const string City = "@CITY";
            internal const string Claimcategory = "@CLAIMCATEGORY";
            internal const string Claimsource = "@CLAIMSOURCE";
            internal const string Claimtype = "@CLAIMTYPE";
            /// <summary>
            /// Shared by three lookups with different meanings: ExtensionCode in SelectAttachTYPE,
            /// CompCode in SelectCustcompcategory and LaborOp in SelectDependency.
            /// </summary>
            internal const string Code = "@CODE";
            internal const string Comments = "@COMMENTS";
            internal const string Complaintcode = "@COMPLAINTCODE";
            internal const string Complaintdesc = "@COMPLAINTDESC";
            internal const string Contactname = "@CONTACTNAME";
            internal const string Contactphone = "@CONTACTPHONE";
            internal const string Correctiondesc = "@CORRRECTIONDESC";
            internal const string Cost = "@COST";
            internal const string Country = "@COUNTRY";
            internal const string Creditind = "@CREDITIND";
            /// <summary>
            /// Bound by Update.UpdateLookupDays to write the LookupDays column.
            /// </summary>
            internal const string Days = "@DAYS";
            internal const string Dealername = "@DEALERNAME";
            internal const string Debitind = "@DEBITIND";
            internal const string Debitreason = "@DEBITREASON";
            internal const string Deductibleamt = "@DEDUCTIBLEAMT";
            /// <summary>
            /// Used by InsertDispositionreason, UpdateDispositionreason and InsertServicenetitem,
            /// each for its own table's Description column.
            /// </summary>
            internal const string Description = "@DESCRIPTION";
            internal const string Empid = "@EMPID";
            internal const string Empgmin = "@EMPGMIN";
            internal const string Empname = "@EMPNAME";
            internal const string Emptype = "@EMPTYPE";
            internal const string FileName = "@FILENAME";
            internal const string Handlingamt = "@HANDLINGAMT";
            internal const string Handlingcurr = "@HANDLINGCURR";
            internal const string Hours = "@HOURS";
            internal const string Invoicenum = "@INVOICENUM";
            internal const string Itemid = "@ITEMID";
            internal const string Laboramt = "@LABORAMT";
            internal const string Laborcurr = "@LABORCURR";
            internal const string Laborop = "@LABOROP";
            internal const string Laboroptype = "@LABOROPTYPE";
            internal const string Laborratetype = "@LABORRATETYPE";
            internal const string Labortotal = "@LABORTOTAL";
            /// <summary>
            /// The language filter of the code and reason lists; any row whose LanguageCode differs
            /// is excluded.
            /// </summary>
            internal const string Language = "@LANGUAGE";
            internal const string Line1 = "@LINE1";
            internal const string Line2 = "@LINE2";
            internal const string Line3 = "@LINE3";
            internal const string Linenum = "@LINENUM";
            internal const string Milage = "@MILAGE";
            internal const string Milageunit = "@MILAGEUNIT";
            internal const string Miscnotes = "@MISCNOTES";
            internal const string Netitemcode = "@NETITEMCODE";
            internal const string Netitemtotal = "@NETITEMTOTAL";
            internal const string Notes = "@NOTES";
            internal const string Oemclaimnum = "@OEMCLAIMNUM";
            /// <summary>
            /// Binds OEMVersionNumber in transaction tables and ClaimVersionNum in WarrantyClaim.
            /// </summary>
            internal const string Oemversion = "@OEMVERSION";
            internal const string Olhtime = "@OLHTIME";
            internal const string Opendate = "@OPENDATE";
            internal const string Operationid = "@OPERATIONID";
            internal const string Otheramt = "@OTHERAMT";
            internal const string Othercurr = "@OTHERCURR";
            internal const string Otheroem = "@OTHEROEM";
            internal const string PartNum = "@PARTNUMBER";
            internal const string Partsamt = "@PARTSAMT";
            internal const string Partscurr = "@PARTSCURR";
            internal const string Partstotal = "@PARTSTOTAL";
            internal const string Pass = "@PASS";
            internal const string Price = "@PRICE";
            internal const string Pricecurr = "@PRICECURR";
            /// <summary>
            /// A single process date for per-line lookups and writes, as opposed to the range
            /// bounds that follow.
            /// </summary>
            internal const string Processdate = "@PROCESSDATE";
            internal const string Processdate1 = "@PROCESSDATE1";
            internal const string Processdate2 = "@PROCESSDATE2";
            internal const string Qty = "@QTY";
            internal const string Reasoncode = "@REASONCODE";
            /// <summary>
            /// Part of the key of AdjustReason and DispositionReasons rows, which can hold several
            /// reasons per claim line.
            /// </summary>
            internal const string Reasonid = "@REASONID";
            internal const string Refernum = "@REFERNUM";
            internal const string Rentaldays = "@RENTALDAYS";
            internal const string Rentalvin = "@RENTALVIN";
            /// <summary>
            /// Bound to the PartsreturnInd column of TransSumLine.
            /// </summary>
            internal const string Returnind = "@RETURNIND";
            internal const string Responsepayload = "@RESPONSEPAYLOAD";
            internal const string Ronum = "@RONUM";
            internal const string Sale = "@SALE";
            internal const string Section = "@SECTION";
            internal const string Sentpayload = "@SENTPAYLOAD";
            internal const string Servicecode = "@SERVICECODE";
            internal const string Source = "@SOURCE";
            internal const string State = "@STATE";
            /// <summary>
            /// Written to RepairOrderJob.Status, DispositionReasons.Status and
            /// Sublets.AssignedStatus, so the meaning of the value depends on the statement it is
            /// bound to.
            /// </summary>
            internal const string Status = "@STATUS";
            internal const string Submitteddate = "@SUBMITTEDDATE";
            internal const string Subnum = "@SUBNUM";
            internal const string Successful = "@SUCCESSFUL";
            internal const string Supptime = "@SUPPTIME";
            internal const string Taxamt = "@TAXAMT";
            internal const string Taxcurr = "@TAXCURR";
            internal const string Taxdesc = "@TAXDESC";
            internal const string Taxtype = "@TAXTYPE";
            internal const string Taxtotal = "@TAXTOTAL";
            internal const string Taxtypeid = "@TAXTYPEID";
            internal const string Timecode = "@TIMECODE";
            internal const string Tobepaidamt = "@TOBEPAID";
            internal const string Tobepaidcurr = "@TOBEPAIDCURR";
            internal const string Totalcost = "@TOTALCOST";
            internal const string Towingdist = "@TOWINGDIST";
            internal const string Transcategory = "@TRANSCATEGORY";
            /// <summary>
            /// Binds TransCode in DataElements, TransactionCode in LaborTimeFields and
            /// TransactionFlags, and TransactionType in SelectNetitemspreaut.
            /// </summary>
            internal const string Transcode = "@TRANSCODE";
            internal const string Transflag = "@TRANSFLAG";
            internal const string Vendor = "@VENDOR";
            internal const string Vin = "@VIN";
            internal const string Zipcode = "@ZIPCODE";
        }

        /// <summary>
        /// Exists clauses from all queries
        /// </summary>
        internal class Exists
        {
            /// <summary>
            /// Each Exists string repeats the WHERE clause of the matching update, so a non-empty
            /// result shows the update would find its row; this one keys on the seven line columns
            /// plus ReasonID.
            /// </summary>
            internal const string ExistsAdjustreason = "SELECT * FROM AdjustReason WHERE  RONum = @RONUM AND ROOpenDate = @OPENDATE \r\n                  AND BAC = @BAC AND ProcessDate = @PROCESSDATE AND OEMClaimNumber = @OEMCLAIMNUM \r\n                  AND OEMVersionNumber = @OEMVERSION AND JobNum = @LINENUM AND ReasonID = @REASONID";
            /// <summary>
            /// Keyed lookup of one BAC, the same key UpdateBAC and DeleteBAC use.
            /// </summary>
            internal const string ExistsBAC = "SELECT * FROM BACInfo WHERE BAC = @BAC";
            /// <summary>
            /// Same eight-column key as UpdateDispositionreason.
            /// </summary>
            internal const string ExistsDispositionreason = "SELECT * FROM DispositionReasons WHERE  RONum = @RONUM AND ROOpenDate = @OPENDATE \r\n                  AND BAC = @BAC AND ProcessDate = @PROCESSDATE AND OEMClaimNumber = @OEMCLAIMNUM \r\n                  AND OEMVersionNumber = @OEMVERSION AND JobNum = @LINENUM AND ReasonID = @REASONID";
            /// <summary>
            /// True for a BAC holding any employee at all, regardless of type or id.
            /// </summary>
            internal const string ExistsEmpInfo = "SELECT * FROM AdvisorTechInfo WHERE BAC = @BAC";
            /// <summary>
            /// Selects only JobNum, since the presence of a row is all the query reports.
            /// </summary>
            internal const string ExistsJob = "SELECT JobNum FROM RepairOrderJob WHERE JobNum = @LINENUM AND RONum = @RONUM \r\n                  AND ROOpenDate = @OPENDATE AND BAC = @BAC";
            /// <summary>
            /// Same key triple as SelectRepairorder, used here as a presence test.
            /// </summary>
            internal const string ExistsRO = "SELECT * FROM RepairOrder WHERE RONum = @RONUM AND ROOpenDate = @OPENDATE AND BAC = @BAC";
            internal const string ExistsRonum = "SELECT BAC, ROOpenDate FROM RepairOrder WHERE RONum = @RONUM AND ROOpenDAte > @AYEARAGO";
            /// <summary>
            /// Same job and ServiceCode key as UpdateServicenetitem.
            /// </summary>
            internal const string ExistsServicenetitems = "SELECT * FROM ServiceNetItems WHERE JobNum = @LINENUM AND RONum = @RONUM AND \r\n                  ROOpenDate = @OPENDATE AND BAC = @BAC AND ServiceCode = @SERVICECODE";
            /// <summary>
            /// Same job and SubNum key as UpdateSublets.
            /// </summary>
            internal const string ExistsSublets = "SELECT * FROM Sublets WHERE JobNum = @LINENUM AND RONum = @RONUM AND \r\n                  ROOpenDate = @OPENDATE AND BAC = @BAC AND SubNum = @SUBNUM";
            /// <summary>
            /// Same six-column header key as UpdateTransactionsummary.
            /// </summary>
            internal const string ExistsTransactionsummary = "SELECT * FROM TransactionSummary WHERE  RONum = @RONUM AND ROOpenDate = @OPENDATE \r\n                  AND BAC = @BAC AND ProcessDate = @PROCESSDATE AND OEMClaimNumber = @OEMCLAIMNUM \r\n                  AND OEMVersionNumber = @OEMVERSION";
            /// <summary>
            /// Same seven-column line key as UpdateTranssumline.
            /// </summary>
            internal const string ExistsTranssumline = "SELECT * FROM TransSumLine WHERE  RONum = @RONUM AND ROOpenDate = @OPENDATE \r\n                  AND BAC = @BAC AND ProcessDate = @PROCESSDATE AND OEMClaimNumber = @OEMCLAIMNUM \r\n                  AND OEMVersionNumber = @OEMVERSION AND JobNum = @LINENUM";
            /// <summary>
            /// Adds TaxType and TaxTypeID to the line key, matching UpdateTranssumlinetax.
            /// </summary>
            internal const string ExistsTranssumlinetax = "SELECT * FROM TransSumLineTax WHERE  RONum = @RONUM AND ROOpenDate = @OPENDATE\r\n                  AND BAC = @BAC AND ProcessDate = @PROCESSDATE AND OEMClaimNumber = @OEMCLAIMNUM\r\n                  AND OEMVersionNumber = @OEMVERSION AND JobNum = @LINENUM AND TaxType = @TAXTYPE\r\n                  AND TaxTypeID = @TAXTYPEID";
            /// <summary>
            /// Returns ClaimVersionNum rather than every column, so the stored version is read by
            /// the same query that tests for the claim; its WHERE matches UpdateOemclaim.
            /// </summary>
            internal const string ExistsWarrantyclaim = "SELECT ClaimVersionNum FROM WarrantyClaim WHERE JobNum = @LINENUM AND \r\n                  RONum = @RONUM AND ROOpenDate = @OPENDATE AND BAC = @BAC AND \r\n                  ClaimNumber = @OEMCLAIMNUM";
        }

        /// <summary>
        /// Select Queries
        /// </summary>
        internal class Select
        {
            /// <summary>
            /// {0} is a table name placed into FROM by formatting, as SQL parameters cannot stand
            /// for table names; the result is one row per distinct InsertDate of that table.
            /// </summary>
            internal const string SelectInsertDate = "SELECT DISTINCT InsertDate FROM {0}";
        }

        /// <summary>
        /// Update Queries
        /// </summary>
        internal class Update
        {
            /// <summary>
            /// Writes LookupDays on the same 'ASI_GWM' row that SelectLookupdays reads.
            /// </summary>
            internal const string UpdateLookupDays = "UPDATE VersionData SET LookupDays = @DAYS WHERE AppName = 'ASI_GWM'";
        }

        /// <summary>
        /// For the ExectueCommand table, SELECT
        /// </summary>
        internal class Execute_Command
        {
            internal class Select
            {
                internal const string AllSetupData = "EXECUTE Select_All_SetupData";
                /// <summary>
                /// Passes BAC and order number to the archive list procedure, without an open date.
                /// </summary>
                internal const string ArchivedROs = "EXECUTE Select_Archive_ROList @BAC_CODE = @BAC, @RO = @RONUM";
                internal const string ArchiveStats = "EXECUTE SelectArchiveStats";
                /// <summary>
                /// Uses the same three keys, BAC, open date and order number, as the other
                /// pre-authorization reads.
                /// </summary>
                internal const string ExistsPreauthdetails = "EXECUTE Select_PreAuthDetails @BAC_CODE = @BAC, @OPEN_DATE = @OPENDATE, @RO = @RONUM";
                internal const string ExistsPreauthnetitem = "EXECUTE Select_PreAuthNetItem @BAC_CODE = @BAC, @OPEN_DATE = @OPENDATE, @RO = @RONUM, \r\n                                                               @SERVICE_CODE = @SERVICECODE";
                /// <summary>
                /// Sums DeductibleAmount for one order into a money variable and returns it as one
                /// column named ReturnStatus, using the T-SQL form 'name' = expression. SUM over no
                /// rows gives NULL, so an order with no Deductible rows returns NULL rather than 0.
                /// </summary>
                internal const string FindEnteredDeductible = "DECLARE @DEDUCT_AMT money; \r\n                                                                SELECT @DEDUCT_AMT = SUM(DeductibleAmount) \r\n                                                                FROM Deductible WHERE RONum = @RONUM AND ROOpenDate = @OPENDATE AND BAC = @BAC \r\n                                                                SELECT 'ReturnStatus' = @DEDUCT_AMT;";
                internal const string PreAuthParts = "EXECUTE Select_PreAuthParts @BAC_CODE = @BAC, @OPEN_DATE = @OPENDATE, @RO = @RONUM";
                /// <summary>
                /// Takes the BAC alone and returns the saved pre-authorization list for it.
                /// </summary>
                internal const string PreAuthLIST = "EXECUTE Select_PreAuthSavedList @BAC_CODE = @BAC";
                internal const string PREAUTHNETITEMS = "EXECUTE Select_PreAuthNetItems @BAC_CODE = @BAC, @OPEN_DATE = @OPENDATE, @RO = @RONUM";
                internal const string RenameRos = "DECLARE\t@RETURN_STATUS int; \r\n                                                    EXECUTE @RETURN_STATUS = Fix_SetRepairOrdersToReprocess; \r\n                                                    SELECT 'ReturnStatus' = @RETURN_STATUS;";
                /// <summary>
                /// Reads a single named section, where AllSetupData reads them all.
                /// </summary>
                internal const string SetupData = "EXECUTE Select_SetupData @SECTION_NAME = @SECTION";
            }

            /// <summary>
            /// For the ExectueCommand table, UPDATE
            /// </summary>
            internal class Update
            {
                /// <summary>
                /// Passes 30 values; Insert.PreAuthDetails binds the identical list to
                /// Insert_PreAuthDetails, so one parameter set serves either procedure.
                /// </summary>
                internal const string PreAuthDetails = "EXECUTE Update_PreAuthDetails @BAC_CODE = @BAC, @OPEN_DATE = @OPENDATE, @RO = @RONUM, @REFER_NUM = @REFERNUM, \r\n                                                         @DEALER_NAME = @DEALERNAME, @BUSINESS_UNIT = @BUSINESSUNIT, @VIN_NUM = @VIN, @CONTACT_NAME = @CONTACTNAME, \r\n                                                         @CONTACT_PHONE = @CONTACTPHONE, @MILEAGE_IN = @MILAGE, @CAUSE_CODE = @CAUSECODE, @CAUSE_DESC = @CAUSEDESC, \r\n                                                         @COMPLAINT_CODE = @COMPLAINTCODE, @COMPLAINT_DESC = @COMPLAINTDESC, @CORRECTION_DESC = @CORRRECTIONDESC, \r\n                                                         @MISC_NOTES = @MISCNOTES, @LABOR_OP = @LABOROP, @LABOR_RATE_TYPE = @LABORRATETYPE, @BASE_TIME = @BASETIME, \r\n                                                         @SUPP_TIME = @SUPPTIME, @OLH_TIME = @OLHTIME, @CLAIM_TYPE = @CLAIMTYPE, @LABOR_TOTAL = @LABORTOTAL, \r\n                                                         @PARTS_TOTAL = @PARTSTOTAL, @NI_TOTAL = @NETITEMTOTAL, @TAX_TOTAL = @TAXTOTAL, \r\n                                                         @DEDUCTIBLE_AMT = @DEDUCTIBLEAMT, @AUTH_CODE = @AUTHCODE, @CLAIM_CATEGORY = @CLAIMCATEGORY, \r\n                                                         @SUBMITTED_DATE = @SUBMITTEDDATE";
                internal const string PreAuthNetitem = "EXECUTE Update_PreAuthNetItem @BAC_CODE = @BAC, @OPEN_DATE = @OPENDATE, @RO = @RONUM, \r\n                                                         @SERVICE_CODE = @SERVICECODE, @REFER_NUM = @REFERNUM, @TOTAL_COST = @TOTALCOST, \r\n                                                         @INVOICE_NUM = @INVOICENUM, @RENTAL_VIN = @RENTALVIN, @RENTAL_DAYS = @RENTALDAYS, \r\n                                                         @TOWING_DISTANCE = @TOWINGDIST, @RENTAL_REASON = @REASONCODE, @ADDITIONAL_INFO = @ADDINFO";
                internal const string SetupData = "EXECUTE Update_SetupData @SECTION_NAME = @SECTION, @PASS_TEXT = @PASS";
            }

            /// <summary>
            /// For the ExectueCommand table, INSERT
            /// </summary>
            internal class Insert
            {
                internal const string PreAuthDetails = "EXECUTE Insert_PreAuthDetails @BAC_CODE = @BAC, @OPEN_DATE = @OPENDATE, @RO = @RONUM, @REFER_NUM = @REFERNUM, \r\n                                                         @DEALER_NAME = @DEALERNAME, @BUSINESS_UNIT = @BUSINESSUNIT, @VIN_NUM = @VIN, @CONTACT_NAME = @CONTACTNAME, \r\n                                                         @CONTACT_PHONE = @CONTACTPHONE, @MILEAGE_IN = @MILAGE, @CAUSE_CODE = @CAUSECODE, @CAUSE_DESC = @CAUSEDESC, \r\n                                                         @COMPLAINT_CODE = @COMPLAINTCODE, @COMPLAINT_DESC = @COMPLAINTDESC, @CORRECTION_DESC = @CORRRECTIONDESC, \r\n                                                         @MISC_NOTES = @MISCNOTES, @LABOR_OP = @LABOROP, @LABOR_RATE_TYPE = @LABORRATETYPE, @BASE_TIME = @BASETIME, \r\n                                                         @SUPP_TIME = @SUPPTIME, @OLH_TIME = @OLHTIME, @CLAIM_TYPE = @CLAIMTYPE, @LABOR_TOTAL = @LABORTOTAL, \r\n                                                         @PARTS_TOTAL = @PARTSTOTAL, @NI_TOTAL = @NETITEMTOTAL, @TAX_TOTAL = @TAXTOTAL, \r\n                                                         @DEDUCTIBLE_AMT = @DEDUCTIBLEAMT, @AUTH_CODE = @AUTHCODE, @CLAIM_CATEGORY = @CLAIMCATEGORY, \r\n                                                         @SUBMITTED_DATE = @SUBMITTEDDATE";
                /// <summary>
                /// Parameter list identical to Update.PreAuthNetitem above.
                /// </summary>
                internal const string PreAuthNetitem = "EXECUTE Insert_PreAuthNetItem @BAC_CODE = @BAC, @OPEN_DATE = @OPENDATE, @RO = @RONUM, \r\n                                                         @SERVICE_CODE = @SERVICECODE, @REFER_NUM = @REFERNUM, @TOTAL_COST = @TOTALCOST, \r\n                                                         @INVOICE_NUM = @INVOICENUM, @RENTAL_VIN = @RENTALVIN, @RENTAL_DAYS = @RENTALDAYS, \r\n                                                         @TOWING_DISTANCE = @TOWINGDIST, @RENTAL_REASON = @REASONCODE, @ADDITIONAL_INFO = @ADDINFO";
                /// <summary>
                /// Adds one part number per call; Delete.PreAuthParts removes the order's parts by
                /// the same three keys with no part number.
                /// </summary>
                internal const string PreAuthParts = "EXECUTE Insert_PreAuthParts @BAC_CODE = @BAC, @OPEN_DATE = @OPENDATE, @RO = @RONUM, \r\n                                                       @PART_NUMBER = @PARTNUMBER";
                /// <summary>
                /// Same two parameters as Update.SetupData.
                /// </summary>
                internal const string SetupData = "EXECUTE Insert_SetupData @SECTION_NAME = @SECTION, @PASS_TEXT = @PASS";
                internal const string SubmittedAttachment = "EXECUTE Insert_SubmittedAttachment @BAC_CODE = @BAC, @SUBMIT_DATE = @SUBMITTEDDATE, @OPERATION_ID = @OPERATIONID, \r\n                                                              @CLAIM_NUMBER = @OEMCLAIMNUM, @SUCCESSFUL_SUBMIT = @SUCCESSFUL, @SENT_PAYLOAD = @SENTPAYLOAD, \r\n                                                              @RESPONSE_PAYLOAD = @RESPONSEPAYLOAD, @FILE_NAME = @FILENAME";
            }

            /// <summary>
            /// For the ExectueCommand table, DELETE
            /// </summary>
            internal class Delete
            {
                /// <summary>
                /// Clears every pre-authorized part of one order, as no part number is passed.
                /// </summary>
                internal const string PreAuthParts = "EXECUTE Delete_PreAuthParts @BAC_CODE = @BAC, @OPEN_DATE = @OPENDATE, @RO = @RONUM";
            }

            /// <summary>
            /// For the ExectueCommand table, ARCHIVE
            /// </summary>
            internal class Archive
            {
                /// <summary>
                /// Takes no parameters and passes no filter to the archiving procedure.
                /// </summary>
                internal const string ArchiveRO = "EXECUTE ArchiveRepairOrders";
            }
        }

        /// <summary>
        /// To delete data
        /// </summary>
        internal class Delete
        {
            internal const string DeleteBAC = "DELETE FROM DispositionReasons where BAC = @BAC  \r\n                                                DELETE FROM AdjustReason where BAC = @BAC \r\n                                                DELETE FROM TransSumLineTax where BAC = @BAC \r\n                                                DELETE FROM TransSumLine where BAC = @BAC  \r\n                                                DELETE FROM TransactionSummary where BAC = @BAC \r\n                                                DELETE FROM BAC_BusinessUnits where BAC = @BAC \r\n                                                DELETE FROM PreAuthNetItems where BAC = @BAC  \r\n                                                DELETE FROM PreAuthDetails where BAC = @BAC  \r\n                                                DELETE FROM BACInfo where BAC = @BAC";
            /// <summary>
            /// Removes every unit link of the BAC, the same statement that appears inside
            /// DeleteBAC.
            /// </summary>
            internal const string DeleteBACBusinessunit = "DELETE FROM BAC_BusinessUnits where BAC = @BAC";
            /// <summary>
            /// Removes every employee of the BAC regardless of type, the set that ExistsEmpInfo
            /// tests for.
            /// </summary>
            internal const string DeleteEmpID = "DELETE FROM AdvisorTechInfo WHERE BAC = @BAC";
        }
    }
}
