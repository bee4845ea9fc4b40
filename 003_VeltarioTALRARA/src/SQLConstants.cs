/*
 * Holds the SQL text, as string constants, for maintaining a set of code and lookup tables: DELETE
 * statements that empty whole tables, parameterized INSERTs, SELECTs that test whether a keyed row
 * is present, and UPDATEs that rewrite a keyed row. The statements share placeholder names such as
 * @CODE, @LANGUAGE, @EFFECTIVE and @INSERTDATE, and the P_ constants hold those names so that a
 * caller can build SqlParameter objects whose names match the text. Nothing here opens a
 * connection or runs a query; a caller picks a statement, binds values by placeholder name and
 * executes it.
 */
using System;

namespace Veltario.TALRARA
{
    /// <summary>
    /// Has no access modifier, so it is internal to the assembly, and it declares only const
    /// members, so it holds no state.
    /// </summary>
    class SQLConstants
    {
        #region Parameters
        /// <summary>
        /// Each P_ value must match a placeholder in the statements below character for character,
        /// because SqlClient binds parameters to command text by name; a mismatched name leaves the
        /// placeholder unbound and the command fails when executed.
        /// </summary>
        internal const string P_ACTIVESTATUS = "@ACTIVESTATUS";
        internal const string P_BUSINESSUNIT = "@BUSINESSUNIT";
        /// <summary>
        /// Spelled as in the ComplaintCodes column CatagoryCode, which this placeholder fills.
        /// </summary>
        internal const string P_CATAGORYCODE = "@CATAGORYCODE";
        internal const string P_CODE = "@CODE";
        internal const string P_CODEVALUE = "@CODEVALUE";
        internal const string P_COMPCODE = "@COMPCODE";
        internal const string P_DATAELEMENTNAME = "@DATAELEMENTNAME";
        internal const string P_DESCRIPTION = "@DESCRIPTION";
        internal const string P_ENDDATE = "@ENDDATE";
        internal const string P_EFFECTIVEDATE = "@EFFECTIVE";
        internal const string P_GROUPCODE = "@GROUPCODE";
        internal const string P_INSERTDATE = "@INSERTDATE";
        internal const string P_LANGUAGE = "@LANGUAGE";
        internal const string P_OPCODE = "@OPCODE";
        internal const string P_RULEID = "@RULEID";
        internal const string P_TIMECODE = "@TIMECODE";
        internal const string P_TRANSCODE = "@TRANSCODE";
        internal const string P_TRANSFLAG = "@TRANSFLAG";
        internal const string P_UNITCODE = "@UNITCODE";
        internal const string P_WTYCLASSCODE = "@WTYCLASSCODE";
        #endregion

        #region DELETE FROM -- Queries
        /// <summary>
        /// None of the DELETE statements has a WHERE clause, so running one removes every row of
        /// its table, not just the rows for one code or language.
        /// </summary>
        internal const string DELETE_ADJUSTMENTREASONCODE = "DELETE FROM AdjustmentReasonCodes";
        internal const string DELETE_AUTHORIZATIONCODE = "DELETE FROM AuthorizationCodes";
        internal const string DELETE_BUSINESSUNIT = "DELETE FROM BusinessUnits";
        /// <summary>
        /// Clears only ClaimAttachRules; the rows in ClaimAttachRules_DataElement and
        /// ClaimAttachRules_DataElement_Value are not touched by this statement.
        /// </summary>
        internal const string DELETE_CLAIMMANDATORYATTACHMENT = "DELETE FROM ClaimAttachRules";
        internal const string DELETE_CAUSECODE = "DELETE FROM CauseCodes";
        internal const string DELETE_CLARIFYINGQUESTIONS = "DELETE FROM ClarifyingQuestions";
        internal const string DELETE_COMPCODECAT = "DELETE FROM ComplaintCodeCatagory";
        internal const string DELETE_COMPLAINTCODES = "DELETE FROM ComplaintCodes";
        internal const string DELETE_CSRELATIONSHIP = "DELETE FROM ThreeCsRelationshipTable";
        internal const string DELETE_CURRENTTABLEVERSION = "DELETE FROM CurrentTableVersions";
        internal const string DELETE_DATAELEMENTS = "DELETE FROM DataElements";
        internal const string DELETE_FREIGHTPOSTAGECODES = "DELETE FROM FreightPostageCodes";
        internal const string DELETE_LABORDEPEND = "DELETE FROM LaborOpDependency";
        internal const string DELETE_LABORRATETYPE = "DELETE FROM LaborRateType";
        internal const string DELETE_LABORTIMEFIELDS = "DELETE FROM LaborTimeFields";
        internal const string DELETE_LABORTYPECODE = "DELETE FROM LaborTypeCodes";
        internal const string DELETE_NETITEMADDFIELDS = "DELETE FROM NetItemAdditionalFields";
        internal const string DELETE_NETITEMFIELDS = "DELETE FROM NetItemFields";
        /// <summary>
        /// Clears only PRAAttachRules; the _DataElement and _DataElement_Value tables for PRA rules
        /// are left as they are.
        /// </summary>
        internal const string DELETE_PRAMANDATORYATTACHMENT = "DELETE FROM PRAAttachRules";
        internal const string DELETE_RENTALREASONS = "DELETE FROM RentalReasons";
        internal const string DELETE_SYSTEMALERTS = "DELETE FROM SystemAlerts";
        internal const string DELETE_TRANSCODE = "DELETE FROM TransactionCodes";
        internal const string DELETE_TRANSFLAGS = "DELETE FROM TransactionFlags";
        internal const string DELETE_VALIDFILETYPES = "DELETE FROM ValidFileTypes";
        internal const string DELETE_WTYBYLABOROP = "DELETE FROM WarrantyClassByLaborOp";
        #endregion

        #region INSERT INTO -- Queries
        internal const string INSERT_ADJUSTMENTREASONCODE = "INSERT INTO AdjustmentReasonCodes (DebitReasonCode, LanguageCode, EffectiveDate, ReasonDescription, InsertDate) " +
                                                            "VALUES (@CODE, @LANGUAGE, @EFFECTIVE, @DESCRIPTION, @INSERTDATE)";

        internal const string INSERT_ALERT = "INSERT INTO SystemAlerts (EffectiveDate, LanguageCode, BusinessUnit, EndDate, AlertCode, AlertDesc, Severity, InsertDate) " +
                                                            "VALUES (@EFFECTIVE, @LANGUAGE, @BUSINESSUNIT, @ENDDATE, @CODE, @DESCRIPTION, @CODEVALUE, @INSERTDATE)";

        internal const string INSERT_AUTHORIZATIONCODE = "INSERT INTO AuthorizationCodes (AuthCode, LanguageCode, EffectiveDate, AuthDescription, InsertDate) " +
                                                            "VALUES (@CODE, @LANGUAGE, @EFFECTIVE, @DESCRIPTION, @INSERTDATE)";

        /// <summary>
        /// Business units carry no language; the row is identified by GroupCode plus UnitCode, the
        /// same pair BUSINESSUNIT_EXISTS and UPDATE_BUSINESSUNIT use.
        /// </summary>
        internal const string INSERT_BUSINESSUNIT = "INSERT INTO BusinessUnits (GroupCode, EffectiveDate, UnitCode, UnitDescription, InsertDate) " +
                                                    "VALUES (@GROUPCODE, @EFFECTIVE, @UNITCODE, @DESCRIPTION, @INSERTDATE)";

        internal const string INSERT_CAUSECODE = "INSERT INTO CauseCodes (CauseCode, LanguageCode, EffectiveDate, CauseDescription, InsertDate) " +
                                                            "VALUES (@CODE, @LANGUAGE, @EFFECTIVE, @DESCRIPTION, @INSERTDATE)";

        internal const string INSERT_CLAIMATTACHRULE = "INSERT INTO ClaimAttachRules (RuleId, EffectiveDate, InsertDate) " +
                                                           "VALUES (@RULEID, @EFFECTIVE, @INSERTDATE)";

        /// <summary>
        /// Writes no dates; the RuleId and FieldName pair written here is exactly what
        /// CLAIMATTACHRULE_ELEMENT_EXISTS looks for.
        /// </summary>
        internal const string INSERT_CLAIMATTACHRULE_DATAELEMENT = "INSERT INTO ClaimAttachRules_DataElement (RuleId, FieldName) " +
                                                            "VALUES (@RULEID, @CODE)";

        /// <summary>
        /// The row is identified by all three columns, so one field name under a rule can hold
        /// several values, each checked by CLAIMATTACHRULE_ELEMENT_VALUE_EXISTS.
        /// </summary>
        internal const string INSERT_CLAIMATTACHRULE_DATAELEMENT_VALUE = "INSERT INTO ClaimAttachRules_DataElement_Value (RuleId, FieldName, FieldValue) " +
                                                   "VALUES (@RULEID, @CODE, @CODEVALUE)";

        internal const string INSERT_COMPCODECAT = "INSERT INTO ComplaintCodeCatagory (CompCode, LanguageCode, EffectiveDate, CompDescription, InsertDate) " +
                                                            "VALUES (@CODE, @LANGUAGE, @EFFECTIVE, @DESCRIPTION, @INSERTDATE)";

        internal const string INSERT_COMPLAINTCODE = "INSERT INTO ComplaintCodes (CompCode, LanguageCode, EffectiveDate, CompDescription, CatagoryCode, InsertDate) " +
                                                            "VALUES (@COMPCODE, @LANGUAGE, @EFFECTIVE, @DESCRIPTION, @CATAGORYCODE, @INSERTDATE)";

        internal const string INSERT_CSRELATIONSHIP = "INSERT INTO ThreeCsRelationshipTable (ComplaintCode, EffectiveDate, WtyClassCode, InsertDate) " +
                                                            "VALUES (@CODE, @EFFECTIVE, @WTYCLASSCODE, @INSERTDATE)";

        internal const string INSERT_CURRENTTABLEVERSION = "INSERT INTO CurrentTableVersions (TableName, EffectiveDate, TableDate, TableDescription) " +
                                                            "VALUES (@TABLENAME, @EFFECTIVE, @TABLEDATE, @DESCRIPTION)";

        /// <summary>
        /// DataElements rows are identified by DataElement, TransCode and TransFlag together, so
        /// one element name can appear once per transaction code and flag pair.
        /// </summary>
        internal const string INSERT_DATAELEMENT = "INSERT INTO DataElements (DataElement, TransCode, TransFlag, EffectiveDate, FieldActiveStatus, InsertDate) " +
                                                    "VALUES (@DATAELEMENTNAME, @TRANSCODE, @TRANSFLAG, @EFFECTIVE, @ACTIVESTATUS, @INSERTDATE)";

        internal const string INSERT_FREIGHTPOSTAGE = "INSERT INTO FreightPostageCodes (FPCode, LanguageCode, EffectiveDate, FPDescription, InsertDate) " +
                                                            "VALUES (@CODE, @LANGUAGE, @EFFECTIVE, @DESCRIPTION, @INSERTDATE)";

        internal const string INSERT_LABORDEPEND = "INSERT INTO LaborOpDependency (LaborOp, BusinessUnit, EffectiveDate, DependencyCode, InsertDate) " +
                                                            "VALUES (@OPCODE, @BUSINESSUNIT, @EFFECTIVE, @CODE, @INSERTDATE)";

        internal const string INSERT_LABORRATETYPE = "INSERT INTO LaborRateType (TypeCode, LanguageCode, EffectiveDate, TypeDescription, InsertDate) " +
                                                            "VALUES (@CODE, @LANGUAGE, @EFFECTIVE, @DESCRIPTION, @INSERTDATE)";

        internal const string INSERT_LABORTIMEFIELDS = "INSERT INTO LaborTimeFields (TransactionCode, LanguageCode, TimeCode, TimeDesc, FieldActiveStatus, EffectiveDate, InsertDate) " +
                                                    "VALUES (@TRANSCODE, @LANGUAGE, @TIMECODE, @DESCRIPTION, @ACTIVESTATUS, @EFFECTIVE, @INSERTDATE)";

        internal const string INSERT_LABORTYPECODE = "INSERT INTO LaborTypeCodes (TypeCode, LanguageCode, EffectiveDate, TypeDescription, InsertDate) " +
                                                            "VALUES (@CODE, @LANGUAGE, @EFFECTIVE, @DESCRIPTION, @INSERTDATE)";

        internal const string INSERT_NETITEM = "INSERT INTO NetItemFields (NetItemCode, LanguageCode, EffectiveDate, TransactionType, BusinessUnit, NetItemDescription, FieldActiveStatus, InsertDate) " +
                                                    "VALUES (@CODE, @LANGUAGE, @EFFECTIVE, @TRANSCODE, @BUSINESSUNIT, @DESCRIPTION, @ACTIVESTATUS, @INSERTDATE)";

        internal const string INSERT_NETITEMADD = "INSERT INTO NetItemAdditionalFields (AdditionalDesc, NetItemCode, BusinessUnit, EffectiveDate, FieldActiveStatus, InsertDate) " +
                                                    "VALUES (@DESCRIPTION, @CODE, @BUSINESSUNIT, @EFFECTIVE, @ACTIVESTATUS, @INSERTDATE)";

        internal const string INSERT_PRAATTACHRULE = "INSERT INTO PRAAttachRules (RuleId, EffectiveDate, InsertDate) " +
                                                           "VALUES (@RULEID, @EFFECTIVE, @INSERTDATE)";

        internal const string INSERT_PRAATTACHRULE_DATAELEMENT = "INSERT INTO PRAAttachRules_DataElement (RuleId, FieldName) " +
                                                            "VALUES (@RULEID, @CODE)";

        internal const string INSERT_PRAATTACHRULE_DATAELEMENT_VALUE = "INSERT INTO PRAAttachRules_DataElement_Value (RuleId, FieldName, FieldValue) " +
                                                   "VALUES (@RULEID, @CODE, @CODEVALUE)";

        internal const string INSERT_QUESTION = "INSERT INTO ClarifyingQuestions (ComplaintCode, LanguageCode, QuestionID, ClarifyingQuestion, EffectiveDate, ValueDescription) " +
                                                            "VALUES (@CODE, @LANGUAGE, @QID, @QUESTION, @EFFECTIVE, @DESCRIPTION)";

        internal const string INSERT_RENTALREASON = "INSERT INTO RentalReasons (RentalReasonCode, LanguageCode, EffectiveDate, RentalReason, InsertDate) " +
                                                            "VALUES (@CODE, @LANGUAGE, @EFFECTIVE, @DESCRIPTION, @INSERTDATE)";

        internal const string INSERT_TRANSCODE = "INSERT INTO TransactionCodes (TransactionCode, LanguageCode, EffectiveDate, Description, CodeValue, InsertDate) " +
                                                            "VALUES (@CODE, @LANGUAGE, @EFFECTIVE, @DESCRIPTION, @CODEVALUE, @INSERTDATE)";

        internal const string INSERT_TRANSFLAG = "INSERT INTO TransactionFlags (TransactionCode, EffectiveDate, TransactionFlag, TransactionDesc, FieldActiveStatus, InsertDate) " +
                                                            "VALUES (@TRANSCODE, @EFFECTIVE, @TRANSFLAG, @DESCRIPTION, @ACTIVESTATUS, @INSERTDATE)";

        internal const string INSERT_VALIDFILETYPE = "INSERT INTO ValidFileTypes (EffectiveDate, ExtensionCode, InsertDate) " +
                                                            "VALUES (@EFFECTIVE, @CODE, @INSERTDATE)";

        internal const string INSERT_WARRANTYBYLABOROP = "INSERT INTO WarrantyClassByLaborOp (Code, BusinessUnit, EffectiveDate, CodeValue, InsertDate) " +
                                                            "VALUES (@CODE, @BUSINESSUNIT, @EFFECTIVE, @DESCRIPTION, @INSERTDATE)";
        #endregion

        #region IF EXISTS -- Queries
        /// <summary>
        /// Returns one row per match and no rows when the key is absent; its WHERE uses the same
        /// DebitReasonCode and LanguageCode key as UPDATE_ADJUSTMENTREASONCODE, so a row found here
        /// is a row that update would change.
        /// </summary>
        internal const string ADJUSTMENTREASONCODE_EXISTS = "SELECT DebitReasonCode FROM AdjustmentReasonCodes WHERE DebitReasonCode = @CODE AND LanguageCode = @LANGUAGE";

        internal const string AUTHORIZATIONCODE_EXISTS = "SELECT AuthCode FROM AuthorizationCodes WHERE AuthCode = @CODE AND LanguageCode = @LANGUAGE";

        /// <summary>
        /// Key is GroupCode plus UnitCode, the same as UPDATE_BUSINESSUNIT, so a unit code under
        /// another group counts as absent.
        /// </summary>
        internal const string BUSINESSUNIT_EXISTS = "SELECT GroupCode FROM BusinessUnits WHERE GroupCode = @GROUPCODE AND UnitCode = @UNITCODE";

        internal const string CAUSECODE_EXISTS = "SELECT CauseCode FROM CauseCodes WHERE CauseCode = @CODE AND LanguageCode = @LANGUAGE";

        /// <summary>
        /// Selects every column of any row with this RuleId and FieldName, the pair written by
        /// INSERT_CLAIMATTACHRULE_DATAELEMENT.
        /// </summary>
        internal const string CLAIMATTACHRULE_ELEMENT_EXISTS = "Select * FROM ClaimAttachRules_DataElement where RuleId = @RULEID AND FieldName = @CODE";

        /// <summary>
        /// Also matches on FieldValue, so the same rule and field with a different value is
        /// reported as absent.
        /// </summary>
        internal const string CLAIMATTACHRULE_ELEMENT_VALUE_EXISTS = "Select * FROM ClaimAttachRules_DataElement_Value where RuleId = @RULEID AND FieldName = @CODE AND FieldValue = @CODEVALUE";

        internal const string COMPCODECAT_EXISTS = "SELECT CompCode FROM ComplaintCodeCatagory WHERE CompCode = @CODE AND LanguageCode = @LANGUAGE";

        /// <summary>
        /// Matches on description as well as code, question id and language, so a code whose
        /// description text has changed is reported as absent.
        /// </summary>
        internal const string COMPCLAIR_EXISTS = "SELECT CompCode FROM ComplaintCodeClairify WHERE CompCode = @CODE AND CompDescription = @DESCRIPTION AND QuestionID = @QID AND LanguageCode = @LANGUAGE";

        internal const string COMPLAINTCODE_EXISTS = "SELECT CompCode FROM ComplaintCodes WHERE CompCode = @COMPCODE AND LanguageCode = @LANGUAGE";

        /// <summary>
        /// The check is per pair: the same ComplaintCode linked to a different WtyClassCode is not
        /// found by this query.
        /// </summary>
        internal const string CSRELATIONSHIP_EXISTS = "SELECT ComplaintCode FROM ThreeCsRelationshipTable WHERE ComplaintCode = @CODE AND WtyClassCode = @WTYCLASSCODE";

        /// <summary>
        /// Table versions are keyed by TableName alone, the same key UPDATE_CURRENTTABLEVERSION
        /// uses.
        /// </summary>
        internal const string CURRENTTABLEVERSION_EXISTS = "SELECT TableName FROM CurrentTableVersions WHERE TableName = @TABLENAME";

        /// <summary>
        /// Also returns FieldActiveStatus, so the current status of a found element can be read
        /// from this result without another query.
        /// </summary>
        internal const string DATAELEMENT_EXISTS = "SELECT DataElement, FieldActiveStatus FROM DataElements WHERE DataElement = @DATAELEMENTNAME AND TransCode = @TRANSCODE AND TransFlag = @TRANSFLAG";

        internal const string FREIGHTPOSTAGE_EXISTS = "SELECT FPCode FROM FreightPostageCodes WHERE FPCode = @CODE AND LanguageCode = @LANGUAGE";

        /// <summary>
        /// Key is LaborOp plus BusinessUnit; DependencyCode is not matched, so a row with a
        /// different dependency still counts as present and UPDATE_LABORDEPEND would overwrite it.
        /// </summary>
        internal const string LABORDEPEND_EXISTS = "SELECT LaborOp FROM LaborOpDependency WHERE LaborOp = @OPCODE AND BusinessUnit = @BUSINESSUNIT";

        internal const string LABORRATETYPE_EXISTS = "SELECT TypeCode FROM LaborRateType WHERE TypeCode = @CODE AND LanguageCode = @LANGUAGE";

        /// <summary>
        /// Key is transaction code, time code and language, matching UPDATE_LABORTIMEFIELDS.
        /// </summary>
        internal const string LABORTIMEFIELDS_EXISTS = "SELECT TimeCode FROM LaborTimeFields WHERE TransactionCode = @TRANSCODE AND TimeCode = @TIMECODE AND LanguageCode = @LANGUAGE";

        internal const string LABORTYPECODE_EXISTS = "SELECT TypeCode FROM LaborTypeCodes WHERE TypeCode = @CODE AND LanguageCode = @LANGUAGE";

        /// <summary>
        /// Four-column key: code, transaction type, language and business unit, the same columns
        /// UPDATE_NETITEM filters on.
        /// </summary>
        internal const string NETITEM_EXISTS = "SELECT NetItemCode FROM NetItemFields WHERE NetItemCode = @CODE AND TransactionType = @TRANSCODE AND LanguageCode = @LANGUAGE AND BusinessUnit = @BUSINESSUNIT";

        /// <summary>
        /// The description text is part of the key, so the same net item code with new additional
        /// text is treated as a different row.
        /// </summary>
        internal const string NIADD_EXISTS = "SELECT AdditionalDesc FROM NetItemAdditionalFields WHERE AdditionalDesc = @DESCRIPTION AND NetItemCode = @CODE AND BusinessUnit = @BUSINESSUNIT";

        internal const string PRAATTACHRULE_ELEMENT_EXISTS = "Select * FROM PRAAttachRules_DataElement where RuleId = @RULEID AND FieldName = @CODE";

        internal const string PRAATTACHRULE_ELEMENT_VALUE_EXISTS = "Select * FROM PRAAttachRules_DataElement_Value where RuleId = @RULEID AND FieldName = @CODE AND FieldValue = @CODEVALUE";

        /// <summary>
        /// Key is complaint code, language and question id, so one complaint code can hold several
        /// questions per language.
        /// </summary>
        internal const string QUESTION_EXISTS = "SELECT QuestionID FROM ClarifyingQuestions WHERE ComplaintCode = @CODE AND LanguageCode = @LANGUAGE AND QuestionID = @QID";

        internal const string RENTALREASON_EXISTS = "SELECT RentalReasonCode FROM RentalReasons WHERE RentalReasonCode = @CODE AND LanguageCode = @LANGUAGE";

        internal const string TRANSCODE_EXISTS = "SELECT TransactionCode FROM TransactionCodes WHERE TransactionCode = @CODE AND LanguageCode = @LANGUAGE";

        /// <summary>
        /// Key is transaction code plus flag, matching UPDATE_TRANSFLAG.
        /// </summary>
        internal const string TRANSFLAG_EXISTS = "SELECT TransactionCode FROM TransactionFlags WHERE TransactionCode = @TRANSCODE AND TransactionFlag = @TRANSFLAG";

        /// <summary>
        /// Key is Code plus BusinessUnit, matching UPDATE_WARRANTYBYLABOROP.
        /// </summary>
        internal const string WARRANTYBYLABOROP_EXISTS = "SELECT Code FROM WarrantyClassByLaborOp WHERE Code = @CODE AND BusinessUnit = @BUSINESSUNIT";


        #endregion

        #region UPDATE -- Queries
        /// <summary>
        /// The UPDATE statements rewrite the descriptive columns together with EffectiveDate and
        /// InsertDate for the row whose key matches, and leave the key columns as they are; when no
        /// row matches, zero rows are affected and nothing is inserted.
        /// </summary>
        internal const string UPDATE_ADJUSTMENTREASONCODE = "UPDATE AdjustmentReasonCodes SET ReasonDescription = @DESCRIPTION, EffectiveDate = @EFFECTIVE, InsertDate = @INSERTDATE " +
                                                                "WHERE DebitReasonCode = @CODE AND LanguageCode = @LANGUAGE";

        internal const string UPDATE_AUTHORIZATIONCODE = "UPDATE AuthorizationCodes SET AuthDescription = @DESCRIPTION, EffectiveDate = @EFFECTIVE, InsertDate = @INSERTDATE " +
                                                                "WHERE AuthCode = @CODE AND LanguageCode = @LANGUAGE";

        internal const string UPDATE_BUSINESSUNIT = "UPDATE BusinessUnits SET UnitDescription = @DESCRIPTION, EffectiveDate = @EFFECTIVE, InsertDate = @INSERTDATE " +
                                                        " WHERE GroupCode = @GROUPCODE AND " +
                                                        " UnitCode = @UNITCODE";

        internal const string UPDATE_CAUSECODE = "UPDATE CauseCodes SET CauseDescription = @DESCRIPTION, EffectiveDate = @EFFECTIVE, InsertDate = @INSERTDATE " +
                                                                " WHERE CauseCode = @CODE AND LanguageCode = @LANGUAGE";

        internal const string UPDATE_COMPCODECAT = "UPDATE ComplaintCodeCatagory SET CompDescription = @DESCRIPTION, EffectiveDate = @EFFECTIVE, InsertDate = @INSERTDATE " +
                                                            " WHERE CompCode = @CODE AND LanguageCode = @LANGUAGE";

        internal const string UPDATE_COMPLAINTCODE = "UPDATE ComplaintCodes SET EffectiveDate = @EFFECTIVE, CompDescription = @DESCRIPTION, CatagoryCode = @CATAGORYCODE, InsertDate = @INSERTDATE " +
                                                            " WHERE CompCode = @COMPCODE AND LanguageCode = @LANGUAGE";

        internal const string UPDATE_CURRENTTABLEVERSION = "UPDATE CurrentTableVersions SET EffectiveDate = @EFFECTIVE, TableDate = @TABLEDATE, TableDescription = @DESCRIPTION, InsertDate = @INSERTDATE " +
                                                                " WHERE TableName = @TABLENAME";

        /// <summary>
        /// Can switch an element's FieldActiveStatus while keeping its name, transaction code and
        /// flag.
        /// </summary>
        internal const string UPDATE_DATAELEMENT = "UPDATE DataElements SET EffectiveDate = @EFFECTIVE, FieldActiveStatus = @ACTIVESTATUS, InsertDate = @INSERTDATE WHERE DataElement = @DATAELEMENTNAME AND TransCode = @TRANSCODE AND TransFlag = @TRANSFLAG";

        internal const string UPDATE_FREIGHTPOSTAGE = "UPDATE FreightPostageCodes SET EffectiveDate = @EFFECTIVE, FPDescription = @DESCRIPTION, InsertDate = @INSERTDATE " +
                                                            "WHERE FPCode = @CODE AND LanguageCode = @LANGUAGE";

        internal const string UPDATE_LABORDEPEND = "UPDATE LaborOpDependency SET DependencyCode = @CODE, EffectiveDate = @EFFECTIVE, InsertDate = @INSERTDATE " +
                                                    "WHERE LaborOp = @OPCODE AND BusinessUnit = @BUSINESSUNIT";

        internal const string UPDATE_LABORRATETYPE = "UPDATE LaborRateType SET EffectiveDate = @EFFECTIVE, TypeDescription = @DESCRIPTION, InsertDate = @INSERTDATE " +
                                                    "WHERE TypeCode = @CODE AND LanguageCode = @LANGUAGE";

        internal const string UPDATE_LABORTIMEFIELDS = "UPDATE LaborTimeFields SET TimeDesc = @DESCRIPTION, FieldActiveStatus = @ACTIVESTATUS, EffectiveDate = @EFFECTIVE, InsertDate = @INSERTDATE " +
                                                    "WHERE TransactionCode = @TRANSCODE AND LanguageCode = @LANGUAGE AND TimeCode = @TIMECODE";

        internal const string UPDATE_LABORTYPECODE = "UPDATE LaborTypeCodes SET TypeDescription = @DESCRIPTION, EffectiveDate = @EFFECTIVE, InsertDate = @INSERTDATE " +
                                                        "WHERE TypeCode = @CODE AND LanguageCode = @LANGUAGE";

        internal const string UPDATE_NETITEM = "UPDATE NetItemFields SET EffectiveDate = @EFFECTIVE, NetItemDescription = @DESCRIPTION, FieldActiveStatus = @ACTIVESTATUS, InsertDate = @INSERTDATE " +
                                                        "WHERE NetItemCode = @CODE AND LanguageCode = @LANGUAGE AND TransactionType = @TRANSCODE AND BusinessUnit = @BUSINESSUNIT";

        internal const string UPDATE_NETITEMADD = "UPDATE NetItemAdditionalFields SET EffectiveDate = @EFFECTIVE, FieldActiveStatus = @ACTIVESTATUS, InsertDate = @INSERTDATE " +
                                                                "WHERE AdditionalDesc = @DESCRIPTION AND NetItemCode = @CODE AND BusinessUnit = @BUSINESSUNIT";

        internal const string UPDATE_RENTALREASON = "UPDATE RentalReasons SET EffectiveDate = @EFFECTIVE, RentalReason = @DESCRIPTION, InsertDate = @INSERTDATE " +
                                                            "WHERE RentalReasonCode = @CODE AND LanguageCode = @LANGUAGE";

        internal const string UPDATE_TRANSCODE = "UPDATE TransactionCodes SET Description = @DESCRIPTION, CodeValue = @CODEVALUE, EffectiveDate = @EFFECTIVE, InsertDate = @INSERTDATE " +
                                                        "WHERE TransactionCode = @CODE AND LanguageCode = @LANGUAGE";

        /// <summary>
        /// Key is transaction code plus flag; description, status and dates are overwritten.
        /// </summary>
        internal const string UPDATE_TRANSFLAG = "UPDATE TransactionFlags SET EffectiveDate = @EFFECTIVE, TransactionDesc = @DESCRIPTION, FieldActiveStatus = @ACTIVESTATUS, InsertDate = @INSERTDATE " +
                                                    "WHERE TransactionCode = @TRANSCODE AND TransactionFlag = @TRANSFLAG";

        internal const string UPDATE_WARRANTYBYLABOROP = "UPDATE WarrantyClassByLaborOp SET EffectiveDate = @EFFECTIVE, CodeValue = @DESCRIPTION, InsertDate = @INSERTDATE " +
                                                            "WHERE Code = @CODE AND BusinessUnit = @BUSINESSUNIT";
        #endregion
    }
}
