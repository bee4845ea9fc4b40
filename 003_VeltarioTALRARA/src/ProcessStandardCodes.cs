/*
 * Reads one reference-code file through ClsTransactionCodes and rewrites one SQL Server table from
 * it. ProcessCodes hands the XML document to the loader and, when loading succeeds, calls
 * SaveCodes, which picks the first non-null record array in a fixed order, deletes every row of
 * that array's table, and writes the records back one at a time. For most tables each record is
 * first looked up by its key with a New… method that returns true when a row already exists, and
 * is then sent to the matching Insert… or Update… method. Alert and file-type records are inserted
 * without any lookup, and 3Cs relationships are inserted only when absent. Attachment rules are
 * spread over a rule row, element rows and value rows. Every database call opens and closes its
 * own SqlConnection from the connection string passed down, and every statement that sets an
 * InsertDate column uses the same lastUpdated value.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Xml;

namespace Veltario.TALRARA
{
    /// <summary>
    /// Has no fields, so every call works only from its arguments. The connection string is
    /// threaded through each private method, and each of them opens a fresh connection, so no two
    /// statements share a connection or a transaction.
    /// </summary>
    public class ProcessStandardCodes
    {
        /// <summary>
        /// Returns true only when the loader accepts the file and SaveCodes then finishes without
        /// an exception. A false from LoadFile returns false before any table is touched. An
        /// exception from loading or saving is caught below and also gives false, so the result
        /// alone doesn't tell a rejected file apart from a failed write.
        /// </summary>
        public bool ProcessCodes(XmlDocument doc, string fileName, DateTime lastUpdatedDate, string connString)
        {
            // Any exception from LoadFile, ClearTable, the insert and update helpers, or the
            // ArgumentNullException in UpdateLaborDependency ends in the catch below. By then the
            // chosen table may already have been emptied and partly refilled, because each
            // statement ran on its own connection and the rows already written stay.
            try
            {
                // A new loader is made for every call. SaveCodes reads its record arrays only
                // after LoadFile has returned true.
                var codes = new ClsTransactionCodes();

                // The loader also receives the file name and the connection string. When it
                // returns false, no table is cleared or written and the method returns false at
                // once.
                if (codes.LoadFile(doc, fileName, connString))
                {
                    // lastUpdatedDate becomes the InsertDate of every inserted or updated row that
                    // has that column, so all such rows from one file share one timestamp.
                    SaveCodes(codes, connString, lastUpdatedDate);
                    codes.Dispose();

                    return true;
                }

                return false;
            }
            catch (Exception)
            {
                // The exception is discarded here. Unlike the lookup helpers for the code tables,
                // nothing is passed to ModCommon.HandleException, so the caller sees only the
                // false result.
                return false;
            }
        }

        /// <summary>
        /// Acts on exactly one record array. The else-if chain tests the arrays in the order
        /// written, from TransCodes down to FreightPostage, and saves only the first non-null one;
        /// any later non-null array is ignored. For example, if both CauseCode and CompCodes were
        /// loaded, only CauseCodes is rewritten. An array that is non-null but empty still selects
        /// its branch, so its table is cleared and left empty.
        /// </summary>
        private void SaveCodes(ClsTransactionCodes newCodes, string connString, DateTime lastUpdated)
        {
            // TransCodes is tested first, so when it is present it takes precedence over every
            // other array in the loaded file.
            if (newCodes.TransCodes != null)
            {
                // The table is emptied before the loop, so the existence check below can only find
                // rows added earlier in this same loop. A code that is missing from the new file
                // therefore disappears from the table instead of lingering.
                ClearTable("DELETE FROM TransactionCodes", connString);

                // The condition !(i > Length - 1) is the same as i < Length. With three records, i
                // takes 0, 1 and 2 and the loop stops at 3, since 3 > 2. With zero records, 0 > -1
                // holds at once and no row is written.
                for (var i = 0; !(i > newCodes.TransCodes.Length - 1); i++)
                {
                    // NewTransCode returns true when a row with this code and language already
                    // exists, so true selects the update. Take two records both keyed code A and
                    // language EN. The first finds nothing and is inserted. The second finds that
                    // row and overwrites its description, code value and effective date, so the
                    // later record in the file wins.
                    if (!NewTransCode(newCodes.TransCodes[i].Code, newCodes.TransCodes[i].LanguageCode, connString))
                        InsertTransCode(newCodes.TransCodes[i].Code, newCodes.TransCodes[i].Description,
                            newCodes.TransCodes[i].CodeValue, newCodes.TransCodes[i].LanguageCode,
                            newCodes.TransCodes[i].EffectiveDate, connString, lastUpdated);
                    else
                        UpdateTransCode(newCodes.TransCodes[i].Code, newCodes.TransCodes[i].Description,
                            newCodes.TransCodes[i].CodeValue, newCodes.TransCodes[i].LanguageCode,
                            newCodes.TransCodes[i].EffectiveDate, connString, lastUpdated);
                }
            }
            else if (newCodes.TransFlags != null)
            {
                // Transaction flags are emptied before the rewrite for the same reason as
                // transaction codes: lookups in the loop below can only match flags written
                // earlier in this run.
                ClearTable("DELETE FROM TransactionFlags", connString);

                for (var i = 0; !(i > newCodes.TransFlags.Length - 1); i++)
                {
                    // Flags are keyed on the pair of transaction code and flag, with no language.
                    // Two records sharing both values collapse into one row that keeps the later
                    // record's description, effective date and active status.
                    if (!NewTransFlag(newCodes.TransFlags[i].TransCode, newCodes.TransFlags[i].TransFlag,
                        connString))
                        InsertTransFlag(newCodes.TransFlags[i].TransCode, newCodes.TransFlags[i].TransFlag,
                            newCodes.TransFlags[i].FlagDesc, newCodes.TransFlags[i].EffectiveDate,
                            newCodes.TransFlags[i].FieldActiveStatus, connString, lastUpdated);
                    else
                        UpdateTransFlag(newCodes.TransFlags[i].TransCode, newCodes.TransFlags[i].TransFlag,
                            newCodes.TransFlags[i].FlagDesc, newCodes.TransFlags[i].EffectiveDate,
                            newCodes.TransFlags[i].FieldActiveStatus, connString, lastUpdated);
                }
            }
            else if (newCodes.LaborTypeCodes != null)
            {
                // Clearing LaborTypeCodes first means a type code dropped from the file is removed
                // rather than kept from an earlier load.
                ClearTable("DELETE FROM LaborTypeCodes", connString);

                for (var i = 0; !(i > newCodes.LaborTypeCodes.Length - 1); i++)
                {
                    // The key is type code plus language code. A repeated pair in the file updates
                    // the row inserted for its first occurrence, so the last description and
                    // effective date win.
                    if (!NewLaborTypeCode(newCodes.LaborTypeCodes[i].Code,
                        newCodes.LaborTypeCodes[i].LanguageCode, connString))
                        InsertLaborTypeCode(newCodes.LaborTypeCodes[i].Code,
                            newCodes.LaborTypeCodes[i].Description,
                            newCodes.LaborTypeCodes[i].LanguageCode, newCodes.LaborTypeCodes[i].EffectiveDate,
                            connString, lastUpdated);
                    else
                        UpdateLaborTypeCode(newCodes.LaborTypeCodes[i].Code,
                            newCodes.LaborTypeCodes[i].Description,
                            newCodes.LaborTypeCodes[i].LanguageCode, newCodes.LaborTypeCodes[i].EffectiveDate,
                            connString, lastUpdated);
                }
            }
            else if (newCodes.LaborDependencies != null)
            {
                // The clear covers every business unit. A file that lists only some business units
                // leaves the others with no dependency rows.
                ClearTable("DELETE FROM LaborOpDependency", connString);

                for (var i = 0; !(i > newCodes.LaborDependencies.Length - 1); i++)
                {
                    // Dependencies are keyed on the record's Code together with its BusinessUnit.
                    // The record's CodeValue is stored as the dependency, so a repeated Code and
                    // BusinessUnit pair keeps the later CodeValue and effective date.
                    if (!NewLaborDependency(newCodes.LaborDependencies[i].Code,
                        newCodes.LaborDependencies[i].BusinessUnit, connString))
                        InsertLaborDependency(newCodes.LaborDependencies[i].Code,
                            newCodes.LaborDependencies[i].CodeValue, newCodes.LaborDependencies[i].BusinessUnit,
                            newCodes.LaborDependencies[i].EffectiveDate, connString, lastUpdated);
                    else
                        UpdateLaborDependency(newCodes.LaborDependencies[i].Code,
                            newCodes.LaborDependencies[i].CodeValue, newCodes.LaborDependencies[i].BusinessUnit,
                            newCodes.LaborDependencies[i].EffectiveDate, connString, lastUpdated);
                }
            }
            else if (newCodes.CsRelationshipCode != null)
            {
                // Relationship rows come from a two-level structure. Each complaint record carries
                // its own list of warranty class codes, and one row is written for each complaint
                // and class pair.
                ClearTable("DELETE FROM ThreeCsRelationshipTable", connString);

                for (var i = 0; !(i > newCodes.CsRelationshipCode.Length - 1); i++)
                {
                    // A complaint record without a WtyClassCode array adds no rows and is passed
                    // over without error. This guard keeps the inner loop from reading Length on a
                    // null array.
                    if (newCodes.CsRelationshipCode[i].WtyClassCode != null)
                    {
                        // Uses the same loop form as the outer loop. For a record with two class
                        // codes, j takes 0 and 1.
                        for (var j = 0; !(j > newCodes.CsRelationshipCode[i].WtyClassCode.Length - 1); j++)
                        {
                            // This branch inserts and never updates. When a complaint code and
                            // class value pair was already written by an earlier record, the pair
                            // is skipped, so the first record's effective date is the one kept.
                            // This is the opposite of the last-wins rule in the other branches.
                            if (!New3CsRelationships(newCodes.CsRelationshipCode[i].Code,
                                newCodes.CsRelationshipCode[i].WtyClassCode[j].CodeValue, connString))
                                Insert3CsRelationships(newCodes.CsRelationshipCode[i].Code,
                                    newCodes.CsRelationshipCode[i].WtyClassCode[j].CodeValue,
                                    newCodes.CsRelationshipCode[i].EffectiveDate, connString, lastUpdated);
                        }
                    }
                }
            }
            else if (newCodes.AdjustmentReasonCode != null)
            {
                // Adjustment reason codes are cleared and rebuilt. The table's rows after this
                // branch are exactly the distinct code and language pairs in the file.
                ClearTable("DELETE FROM AdjustmentReasonCodes", connString);

                for (var i = 0; !(i > newCodes.AdjustmentReasonCode.Length - 1); i++)
                {
                    // The key is the debit reason code plus language. A later duplicate replaces
                    // the earlier row's reason description and effective date through
                    // UpdateAdjustmentReasonCode.
                    if (!NewAdjustmentReasonCode(newCodes.AdjustmentReasonCode[i].Code,
                        newCodes.AdjustmentReasonCode[i].LanguageCode, connString))
                        InsertAdjustmentReasonCode(newCodes.AdjustmentReasonCode[i].Code,
                            newCodes.AdjustmentReasonCode[i].Description,
                            newCodes.AdjustmentReasonCode[i].LanguageCode,
                            newCodes.AdjustmentReasonCode[i].EffectiveDate, connString, lastUpdated);
                    else
                        UpdateAdjustmentReasonCode(newCodes.AdjustmentReasonCode[i].Code,
                            newCodes.AdjustmentReasonCode[i].Description, newCodes.AdjustmentReasonCode[i].LanguageCode,
                            newCodes.AdjustmentReasonCode[i].EffectiveDate, connString, lastUpdated);
                }
            }
            else if (newCodes.AuthorizationCode != null)
            {
                // All authorization codes for every language are removed before the file's records
                // are written back.
                ClearTable("DELETE FROM AuthorizationCodes", connString);

                for (var i = 0; !(i > newCodes.AuthorizationCode.Length - 1); i++)
                {
                    // Uses the same insert-or-update choice keyed on authorization code and
                    // language code. Only description, effective date and InsertDate can change on
                    // a duplicate.
                    if (!NewAuthorizationCode(newCodes.AuthorizationCode[i].Code,
                        newCodes.AuthorizationCode[i].LanguageCode, connString))
                        InsertAuthorizationCode(newCodes.AuthorizationCode[i].Code,
                            newCodes.AuthorizationCode[i].Description, newCodes.AuthorizationCode[i].LanguageCode,
                            newCodes.AuthorizationCode[i].EffectiveDate, connString, lastUpdated);
                    else
                        UpdateAuthorizationCode(newCodes.AuthorizationCode[i].Code,
                            newCodes.AuthorizationCode[i].Description, newCodes.AuthorizationCode[i].LanguageCode,
                            newCodes.AuthorizationCode[i].EffectiveDate, connString, lastUpdated);
                }
            }
            else if (newCodes.BusinessUnit != null)
            {
                // Business units are cleared as a whole, so the file must list every group and
                // unit pair that should remain.
                ClearTable("DELETE FROM BusinessUnits", connString);

                for (var i = 0; !(i > newCodes.BusinessUnit.Length - 1); i++)
                {
                    // Business units have no language. A row is identified by group code and unit
                    // code together, so the same unit code under two groups gives two rows.
                    if (!NewBusinessUnit(newCodes.BusinessUnit[i].GroupCode, newCodes.BusinessUnit[i].UnitCode,
                        connString))
                        InsertBusinessUnit(newCodes.BusinessUnit[i].GroupCode, newCodes.BusinessUnit[i].UnitCode,
                            newCodes.BusinessUnit[i].Description, newCodes.BusinessUnit[i].EffectiveDate, connString,
                            lastUpdated);
                    else
                        UpdateBusinessUnit(newCodes.BusinessUnit[i].GroupCode, newCodes.BusinessUnit[i].UnitCode,
                            newCodes.BusinessUnit[i].Description, newCodes.BusinessUnit[i].EffectiveDate, connString,
                            lastUpdated);
                }
            }
            else if (newCodes.CauseCode != null)
            {
                // Cause codes are rebuilt from scratch. Rows for languages not present in this
                // file are removed too.
                ClearTable("DELETE FROM CauseCodes", connString);

                for (var i = 0; !(i > newCodes.CauseCode.Length - 1); i++)
                {
                    // The key is cause code plus language code. For duplicates, the last record's
                    // description and effective date survive.
                    if (!NewCauseCode(newCodes.CauseCode[i].Code, newCodes.CauseCode[i].LanguageCode, connString))
                        InsertCauseCode(newCodes.CauseCode[i].Code, newCodes.CauseCode[i].Description,
                            newCodes.CauseCode[i].LanguageCode, newCodes.CauseCode[i].EffectiveDate, connString,
                            lastUpdated);
                    else
                        UpdateCauseCode(newCodes.CauseCode[i].Code, newCodes.CauseCode[i].Description,
                            newCodes.CauseCode[i].LanguageCode, newCodes.CauseCode[i].EffectiveDate, connString,
                            lastUpdated);
                }
            }
            else if (newCodes.CompCodeCat != null)
            {
                // The table name keeps the spelling ComplaintCodeCatagory, which the lookup,
                // insert and update statements below also use.
                ClearTable("DELETE FROM ComplaintCodeCatagory", connString);

                for (var i = 0; !(i > newCodes.CompCodeCat.Length - 1); i++)
                {
                    // Categories are matched on their code and language. A repeated pair updates
                    // the category's description and effective date.
                    if (!NewCompCodeCat(newCodes.CompCodeCat[i].Code, newCodes.CompCodeCat[i].LanguageCode, connString))
                        InsertCompCodeCat(newCodes.CompCodeCat[i].Code, newCodes.CompCodeCat[i].Description,
                            newCodes.CompCodeCat[i].LanguageCode, newCodes.CompCodeCat[i].EffectiveDate, connString,
                            lastUpdated);
                    else
                        UpdateCompCodeCat(newCodes.CompCodeCat[i].Code, newCodes.CompCodeCat[i].Description,
                            newCodes.CompCodeCat[i].LanguageCode, newCodes.CompCodeCat[i].EffectiveDate, connString,
                            lastUpdated);
                }
            }
            else if (newCodes.CompCodes != null)
            {
                // Complaint codes are cleared in a separate branch from their categories. A file
                // carrying CompCodeCat never reaches this branch, because the category branch
                // comes first in the chain.
                ClearTable("DELETE FROM ComplaintCodes", connString);

                for (var i = 0; !(i > newCodes.CompCodes.Length - 1); i++)
                {
                    // The category code isn't part of the match. A later record with the same code
                    // and language but another category moves the existing row to that category.
                    if (!NewComplaintCode(newCodes.CompCodes[i].CompCode, newCodes.CompCodes[i].LanguageCode, connString))
                        InsertComplaintCode(newCodes.CompCodes[i].CompCode, newCodes.CompCodes[i].Description,
                            newCodes.CompCodes[i].LanguageCode, newCodes.CompCodes[i].EffectiveDate,
                            newCodes.CompCodes[i].CatagoryCode, connString, lastUpdated);
                    else
                        UpdateComplaintCode(newCodes.CompCodes[i].CompCode, newCodes.CompCodes[i].Description,
                            newCodes.CompCodes[i].LanguageCode, newCodes.CompCodes[i].EffectiveDate,
                            newCodes.CompCodes[i].CatagoryCode, connString, lastUpdated);
                }
            }
            else if (newCodes.LaborTime != null)
            {
                // The whole labor time field table is cleared, covering all transaction codes and
                // languages.
                ClearTable("DELETE FROM LaborTimeFields", connString);

                for (var i = 0; !(i > newCodes.LaborTime.Length - 1); i++)
                {
                    // The match needs the transaction code, the time code and the language all
                    // equal. The update then rewrites the description, active status and effective
                    // date of that one row.
                    if (
                        !NewLaborTimeFields(newCodes.LaborTime[i].TransCode, newCodes.LaborTime[i].TimeCode,
                            newCodes.LaborTime[i].LanguageCode, connString))
                        InsertLaborTimeFields(newCodes.LaborTime[i].TransCode, newCodes.LaborTime[i].TimeCode,
                            newCodes.LaborTime[i].TimeDesc, newCodes.LaborTime[i].EffectiveDate,
                            newCodes.LaborTime[i].FieldActiveStatus, newCodes.LaborTime[i].LanguageCode, connString,
                            lastUpdated);
                    else
                        UpdateLaborTimeFields(newCodes.LaborTime[i].TransCode, newCodes.LaborTime[i].TimeCode,
                            newCodes.LaborTime[i].TimeDesc, newCodes.LaborTime[i].EffectiveDate,
                            newCodes.LaborTime[i].FieldActiveStatus, newCodes.LaborTime[i].LanguageCode, connString,
                            lastUpdated);
                }
            }
            else if (newCodes.RentalReasons != null)
            {
                // Rental reasons are cleared and rewritten from the file's records.
                ClearTable("DELETE FROM RentalReasons", connString);

                for (var i = 0; !(i > newCodes.RentalReasons.Length - 1); i++)
                {
                    // The key is rental reason code plus language. The insert and update helpers
                    // take the description, then the effective date, then the language, and this
                    // call follows that order.
                    if (!NewRentalReason(newCodes.RentalReasons[i].RentalCode, newCodes.RentalReasons[i].LanguageCode,
                        connString))
                        InsertRentalReason(newCodes.RentalReasons[i].RentalCode, newCodes.RentalReasons[i].Description,
                            newCodes.RentalReasons[i].EffectiveDate, newCodes.RentalReasons[i].LanguageCode, connString,
                            lastUpdated);
                    else
                        UpdateRentalReason(newCodes.RentalReasons[i].RentalCode, newCodes.RentalReasons[i].Description,
                            newCodes.RentalReasons[i].EffectiveDate, newCodes.RentalReasons[i].LanguageCode, connString,
                            lastUpdated);
                }
            }
            else if (newCodes.NetItemTypeCodes != null)
            {
                // Net item fields are cleared for every business unit and transaction type before
                // the file's records are written.
                ClearTable("DELETE FROM NetItemFields", connString);

                for (var i = 0; !(i > newCodes.NetItemTypeCodes.Length - 1); i++)
                {
                    // Four values together identify a net item row: code, language, transaction
                    // code and business unit. The same net item code under another business unit
                    // or transaction type is a separate row.
                    if (
                        !NewNetItem(newCodes.NetItemTypeCodes[i].NetItemCode,
                            newCodes.NetItemTypeCodes[i].LanguageCode,
                            newCodes.NetItemTypeCodes[i].TransCode, newCodes.NetItemTypeCodes[i].BusinessUnit,
                            connString))
                        InsertNetItem(newCodes.NetItemTypeCodes[i].NetItemCode,
                            newCodes.NetItemTypeCodes[i].Description,
                            newCodes.NetItemTypeCodes[i].LanguageCode, newCodes.NetItemTypeCodes[i].EffectiveDate,
                            newCodes.NetItemTypeCodes[i].TransCode, newCodes.NetItemTypeCodes[i].BusinessUnit,
                            newCodes.NetItemTypeCodes[i].FieldActiveStatus, connString, lastUpdated);
                    else
                        UpdateNetItem(newCodes.NetItemTypeCodes[i].NetItemCode,
                            newCodes.NetItemTypeCodes[i].Description,
                            newCodes.NetItemTypeCodes[i].LanguageCode, newCodes.NetItemTypeCodes[i].EffectiveDate,
                            newCodes.NetItemTypeCodes[i].TransCode, newCodes.NetItemTypeCodes[i].BusinessUnit,
                            newCodes.NetItemTypeCodes[i].FieldActiveStatus, connString, lastUpdated);
                }
            }
            else if (newCodes.DataElements != null)
            {
                // DataElements is cleared, so only the elements, transaction codes and flags in
                // this file remain afterwards.
                ClearTable("DELETE FROM DataElements", connString);

                for (var i = 0; !(i > newCodes.DataElements.Length - 1); i++)
                {
                    // The key is element name, transaction code and transaction flag. On a repeat,
                    // only the effective date and active status are rewritten.
                    if (
                        !NewDataElement(newCodes.DataElements[i].DataElementName,
                            newCodes.DataElements[i].TransCode, newCodes.DataElements[i].TransFlag, connString))
                        InsertDataElement(newCodes.DataElements[i].DataElementName,
                            newCodes.DataElements[i].EffectiveDate, newCodes.DataElements[i].TransCode,
                            newCodes.DataElements[i].TransFlag, newCodes.DataElements[i].FieldActiveStatus, connString,
                            lastUpdated);
                    else
                        UpdateDataElement(newCodes.DataElements[i].DataElementName,
                            newCodes.DataElements[i].EffectiveDate, newCodes.DataElements[i].TransCode,
                            newCodes.DataElements[i].TransFlag, newCodes.DataElements[i].FieldActiveStatus, connString,
                            lastUpdated);
                }
            }
            else if (newCodes.NetItemAdditionalFields != null)
            {
                // Additional net item fields are cleared before the rewrite, across all net items
                // and business units.
                ClearTable("DELETE FROM NetItemAdditionalFields", connString);

                for (var i = 0; !(i > newCodes.NetItemAdditionalFields.Length - 1); i++)
                {
                    // The additional description is itself part of the key, with the net item code
                    // and business unit. A changed description therefore yields a separate row
                    // instead of an update.
                    if (!NewNIAddField(newCodes.NetItemAdditionalFields[i].AdditionalDesc,
                        newCodes.NetItemAdditionalFields[i].NetItemCode,
                        newCodes.NetItemAdditionalFields[i].BusinessUnit, connString))
                        InsertNIAddField(newCodes.NetItemAdditionalFields[i].AdditionalDesc,
                            newCodes.NetItemAdditionalFields[i].NetItemCode,
                            newCodes.NetItemAdditionalFields[i].BusinessUnit,
                            newCodes.NetItemAdditionalFields[i].EffectiveDate,
                            newCodes.NetItemAdditionalFields[i].FieldActiveStatus, connString, lastUpdated);
                    else
                        UpdateNIAddField(newCodes.NetItemAdditionalFields[i].AdditionalDesc,
                            newCodes.NetItemAdditionalFields[i].NetItemCode,
                            newCodes.NetItemAdditionalFields[i].BusinessUnit,
                            newCodes.NetItemAdditionalFields[i].EffectiveDate,
                            newCodes.NetItemAdditionalFields[i].FieldActiveStatus, connString, lastUpdated);
                }
            }
            else if (newCodes.WarrantyClassByLaborOp != null)
            {
                // WarrantyClassByLaborOp is cleared first, so only code and business unit pairs in
                // the file survive.
                ClearTable("DELETE FROM WarrantyClassByLaborOp", connString);

                for (var i = 0; !(i > newCodes.WarrantyClassByLaborOp.Length - 1); i++)
                {
                    // The key is code plus business unit. A repeated pair keeps the later record's
                    // code value and effective date.
                    if (!NewWarrantyClassByLaborOp(newCodes.WarrantyClassByLaborOp[i].Code,
                        newCodes.WarrantyClassByLaborOp[i].BusinessUnit, connString))
                        InsertWarrantyClassByLaborOp(newCodes.WarrantyClassByLaborOp[i].Code,
                            newCodes.WarrantyClassByLaborOp[i].BusinessUnit,
                            newCodes.WarrantyClassByLaborOp[i].CodeValue,
                            newCodes.WarrantyClassByLaborOp[i].EffectiveDate, connString, lastUpdated);
                    else
                        UpdateWarrantyClassByLaborOp(newCodes.WarrantyClassByLaborOp[i].Code,
                            newCodes.WarrantyClassByLaborOp[i].BusinessUnit,
                            newCodes.WarrantyClassByLaborOp[i].CodeValue,
                            newCodes.WarrantyClassByLaborOp[i].EffectiveDate, connString, lastUpdated);
                }
            }
            else if (newCodes.LaborRateType != null)
            {
                // Labor rate types are cleared and rebuilt from the file.
                ClearTable("DELETE FROM LaborRateType", connString);

                for (var i = 0; !(i > newCodes.LaborRateType.Length - 1); i++)
                {
                    // The key is type code plus language. For duplicates, the later description
                    // and effective date are kept.
                    if (!NewLaborRateType(newCodes.LaborRateType[i].Code, newCodes.LaborRateType[i].LanguageCode,
                        connString))
                        InsertLaborRateType(newCodes.LaborRateType[i].Code, newCodes.LaborRateType[i].Description,
                            newCodes.LaborRateType[i].LanguageCode, newCodes.LaborRateType[i].EffectiveDate, connString,
                            lastUpdated);
                    else
                        UpdateLaborRateType(newCodes.LaborRateType[i].Code, newCodes.LaborRateType[i].Description,
                            newCodes.LaborRateType[i].LanguageCode, newCodes.LaborRateType[i].EffectiveDate, connString,
                            lastUpdated);
                }
            }
            else if (newCodes.ValidTypes != null)
            {
                // Valid file types are cleared and refilled with no per-record lookup.
                ClearTable("DELETE FROM ValidFileTypes", connString);

                // Each record is inserted as is. An extension listed twice in the file produces
                // two insert statements.
                for (var i = 0; !(i > newCodes.ValidTypes.Length - 1); i++)
                    InsertFileType(newCodes.ValidTypes[i].EffectiveDate,
                        newCodes.ValidTypes[i].FileExt, connString, lastUpdated);
            }
            else if (newCodes.Alerts != null)
            {
                // System alerts are cleared and refilled. Alerts not present in this file are gone
                // afterwards.
                ClearTable("DELETE FROM SystemAlerts", connString);

                // Alerts have no lookup, so each record in the array becomes its own insert, even
                // when every field repeats another record.
                for (var i = 0; !(i > newCodes.Alerts.Length - 1); i++)
                    InsertAlert(newCodes.Alerts[i].EffectiveDate, newCodes.Alerts[i].Language,
                        newCodes.Alerts[i].BusinessUnit, newCodes.Alerts[i].EndDate, newCodes.Alerts[i].AlertCode,
                        newCodes.Alerts[i].AlertDesc, newCodes.Alerts[i].Severity, connString, lastUpdated);
            }
            else if (newCodes.ClaimAttachments != null)
            {
                // Only the parent rules table is cleared here. The schema's cascading foreign keys
                // empty the element and value tables with it.
                ClearTable("DELETE FROM ClaimAttachRules", connString);

                // The loop passes the whole loader and the index i rather than the record. The
                // helper reads the record's nested data by that index and derives the rule id from
                // it.
                for (var i = 0; !(i > newCodes.ClaimAttachments.Length - 1); i++)
                    InsertClaimMandatoryAttachment(newCodes, newCodes.ClaimAttachments[i].EffectiveDate, i, connString,
                        lastUpdated);
            }
            else if (newCodes.PRAAttachments != null)
            {
                // Only the parent rules table is cleared here. The schema's cascading foreign keys
                // empty the element and value tables with it.
                ClearTable("DELETE FROM PRAAttachRules", connString);

                // PRA rules are written the same way as claim rules, each from its index in the
                // PRAAttachments array.
                for (var i = 0; !(i > newCodes.PRAAttachments.Length - 1); i++)
                    InsertPRAMandatoryAttachment(newCodes, newCodes.PRAAttachments[i].EffectiveDate, i, connString,
                        lastUpdated);
            }
            else if (newCodes.FreightPostage != null)
            {
                // Freight and postage codes are cleared and then rebuilt from the file.
                ClearTable("DELETE FROM FreightPostageCodes", connString);

                for (var i = 0; !(i > newCodes.FreightPostage.Length - 1); i++)
                {
                    // The key is freight postage code plus language. A repeated pair updates the
                    // description and effective date of the row written for its first occurrence.
                    if (!NewFreightPostageCode(newCodes.FreightPostage[i].Code,
                        newCodes.FreightPostage[i].LanguageCode, connString))
                        InsertFreightPostageCode(newCodes.FreightPostage[i].Code,
                            newCodes.FreightPostage[i].Description,
                            newCodes.FreightPostage[i].LanguageCode, newCodes.FreightPostage[i].EffectiveDate,
                            connString, lastUpdated);
                    else
                        UpdateFreightPostageCode(newCodes.FreightPostage[i].Code,
                            newCodes.FreightPostage[i].Description,
                            newCodes.FreightPostage[i].LanguageCode, newCodes.FreightPostage[i].EffectiveDate,
                            connString, lastUpdated);
                }
            }
        }

        #region Clear Table

        /// <summary>
        /// Runs one DELETE statement on its own connection; every caller passes a fixed statement
        /// with no parameters. An exception from Open or ExecuteNonQuery isn't caught here. The
        /// finally closes the connection, and the exception travels through SaveCodes to
        /// ProcessCodes, so no rows are written for that file.
        /// </summary>
        private void ClearTable(string deleteStatement, string connString)
        {
            var connDel = new SqlConnection(connString);

            try
            {
                connDel.Open();
                var cmdDel = new SqlCommand(deleteStatement, connDel);
                // The affected-row count is ignored, so clearing an already empty table succeeds
                // the same as clearing a full one.
                cmdDel.ExecuteNonQuery();
            }
            finally
            {
                // The close is reached both after a successful delete and after a failure in Open
                // or in the command.
                connDel.Close();
            }
        }

        #endregion

        #region Transaction Codes

        /**********************
        * Transaction Code Processing 
        * *********************/
        private bool NewTransCode(string code, string languageCode, string connString)
        {
            // Despite its name, this returns true when a TransactionCodes row with this code and
            // language already exists, which sends SaveCodes to UpdateTransCode. Only the presence
            // of a row matters; the selected column's value is never read.
            var transConn = new SqlConnection(connString);

            try
            {
                transConn.Open();

                var cmdTransConn = new SqlCommand(
                    "SELECT TransactionCode FROM TransactionCodes WHERE TransactionCode = @CODE AND LanguageCode = @LANGUAGE",
                    transConn);

                cmdTransConn.Parameters.Add(DbHelper.CreateParameter("@CODE", SqlDbType.VarChar, 50, code));
                cmdTransConn.Parameters.Add(DbHelper.CreateParameter("@LANGUAGE", SqlDbType.VarChar, 10, languageCode));

                var rdrTransConn = cmdTransConn.ExecuteReader();

                try
                {
                    // HasRows is evaluated before either finally block runs, so the result is
                    // taken while the reader is still open. The reader is then closed first and
                    // the connection after it.
                    return rdrTransConn.HasRows;
                }
                finally
                {
                    rdrTransConn.Close();
                }
            }
            catch (Exception ex)
            {
                // A failed lookup is passed to ModCommon.HandleException along with an empty
                // string and the connection string, and is reported as no row. SaveCodes then
                // tries an insert for that record.
                ModCommon.HandleException(ex, "", connString);
                return false;
            }
            finally
            {
                transConn.Close();
            }
        }

        /// <summary>
        /// Writes one TransactionCodes row from a loaded record. EffectiveDate is bound as VarChar
        /// of size 25 rather than as a date, so it is sent in the text form the loader produced.
        /// InsertDate takes the run's lastUpdated value. Exceptions aren't caught here and end the
        /// whole save in ProcessCodes.
        /// </summary>
        private void InsertTransCode(string code, string description, string codeValue, string languageCode,
            string effectiveDate,
            string connString, DateTime lastUpdated)
        {
            var transCodeCon = new SqlConnection(connString);

            try
            {
                transCodeCon.Open();

                var cmdTransCodeCon = new SqlCommand(
                    "INSERT INTO TransactionCodes (TransactionCode, LanguageCode, EffectiveDate, Description, CodeValue, InsertDate) VALUES (@CODE, @LANGUAGE, @EFFECTIVE, @DESCRIPTION, @CODEVALUE, @INSERTDATE)",
                    transCodeCon);

                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@CODE", SqlDbType.VarChar, 50, code));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@LANGUAGE", SqlDbType.VarChar, 10, languageCode));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@EFFECTIVE", SqlDbType.VarChar, 25,
                    effectiveDate));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@DESCRIPTION", SqlDbType.VarChar, 256,
                    description));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@CODEVALUE", SqlDbType.VarChar, 1000, codeValue));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@INSERTDATE", SqlDbType.DateTime, 0,
                    lastUpdated));

                // If the statement fails, the finally still closes the connection before the
                // exception leaves the method.
                cmdTransCodeCon.ExecuteNonQuery();
            }
            finally
            {
                transCodeCon.Close();
            }
        }

        /// <summary>
        /// Overwrites the description, code value and effective date of the row that matches both
        /// code and language, and moves its InsertDate to this run's timestamp. After the table
        /// clear, SaveCodes calls this only when an earlier record in the same file had the same
        /// key.
        /// </summary>
        private void UpdateTransCode(string code, string description, string codeValue, string languageCode,
            string effectiveDate,
            string connString, DateTime lastUpdated)
        {
            var transCodeConn = new SqlConnection(connString);

            try
            {
                transCodeConn.Open();
                var cmdTransCodeConn = new SqlCommand(
                    "UPDATE TransactionCodes SET Description = @DESCRIPTION, CodeValue = @CODEVALUE, EffectiveDate = @EFFECTIVE, InsertDate = @INSERTDATE WHERE TransactionCode = @CODE AND LanguageCode = @LANGUAGE",
                    transCodeConn);

                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@CODE", SqlDbType.VarChar, 50, code));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@LANGUAGE", SqlDbType.VarChar, 10, languageCode));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@EFFECTIVE", SqlDbType.VarChar, 25,
                    effectiveDate));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@DESCRIPTION", SqlDbType.VarChar, 256,
                    description));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@CODEVALUE", SqlDbType.VarChar, 1000, codeValue));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@INSERTDATE", SqlDbType.DateTime, 0,
                    lastUpdated));

                // If no row matches, ExecuteNonQuery affects zero rows and raises no error; the
                // count isn't checked.
                cmdTransCodeConn.ExecuteNonQuery();
            }
            finally
            {
                transCodeConn.Close();
            }
        }

        #endregion

        #region Transaction Flags

        /********************************
        * Transaction Flags Processing 
        * *****************************/
        private bool NewTransFlag(string transCode, string flagCode, string connString)
        {
            // Checks for a TransactionFlags row with the same transaction code and flag. True
            // means such a row exists. Both parameters are VarChar of size 50, and no language
            // takes part in this match.
            var transFlagConn = new SqlConnection(connString);

            try
            {
                transFlagConn.Open();
                var cmdTransFlagConn = new SqlCommand(
                    "SELECT TransactionCode FROM TransactionFlags WHERE TransactionCode = @TRANSCODE AND TransactionFlag = @TRANSFLAG",
                    transFlagConn);

                cmdTransFlagConn.Parameters.Add(DbHelper.CreateParameter("@TRANSCODE", SqlDbType.VarChar, 50, transCode));
                cmdTransFlagConn.Parameters.Add(DbHelper.CreateParameter("@TRANSFLAG", SqlDbType.VarChar, 50, flagCode));

                var rdrTransFlagConn = cmdTransFlagConn.ExecuteReader();

                try
                {
                    return rdrTransFlagConn.HasRows;
                }
                finally
                {
                    rdrTransFlagConn.Close();
                }
            }
            catch (Exception ex)
            {
                // As in the other code lookups, a failure is reported through
                // ModCommon.HandleException and treated as absent, so the flag is then inserted.
                ModCommon.HandleException(ex, "", connString);
                return false;
            }
            finally
            {
                transFlagConn.Close();
            }
        }

        /// <summary>
        /// The flag description goes to the TransactionDesc column and the active status to
        /// FieldActiveStatus, both as text. The argument order, code, flag, description, effective
        /// date and status, matches the call in SaveCodes.
        /// </summary>
        private void InsertTransFlag(string transCode, string flagCode, string flagDesc, string effectiveDate,
            string fieldActiveStatus,
            string connString, DateTime lastUpdated)
        {
            var transFlagCon = new SqlConnection(connString);

            try
            {
                transFlagCon.Open();

                var cmdTransFlagCon = new SqlCommand(
                    "INSERT INTO TransactionFlags (TransactionCode, EffectiveDate, TransactionFlag, TransactionDesc, FieldActiveStatus, InsertDate) VALUES (@TRANSCODE, @EFFECTIVE, @TRANSFLAG, @DESCRIPTION, @ACTIVESTATUS, @INSERTDATE)",
                    transFlagCon);

                cmdTransFlagCon.Parameters.Add(DbHelper.CreateParameter("@TRANSCODE", SqlDbType.VarChar, 50, transCode));
                cmdTransFlagCon.Parameters.Add(DbHelper.CreateParameter("@TRANSFLAG", SqlDbType.VarChar, 50, flagCode));
                cmdTransFlagCon.Parameters.Add(DbHelper.CreateParameter("@EFFECTIVE", SqlDbType.VarChar, 25,
                    effectiveDate));
                cmdTransFlagCon.Parameters.Add(DbHelper.CreateParameter("@DESCRIPTION", SqlDbType.VarChar, 256, flagDesc));
                cmdTransFlagCon.Parameters.Add(DbHelper.CreateParameter("@ACTIVESTATUS", SqlDbType.VarChar, 50,
                    fieldActiveStatus));
                cmdTransFlagCon.Parameters.Add(DbHelper.CreateParameter("@INSERTDATE", SqlDbType.DateTime, 0,
                    lastUpdated));

                cmdTransFlagCon.ExecuteNonQuery();
            }
            finally
            {
                transFlagCon.Close();
            }
        }

        /// <summary>
        /// Updates only the non-key columns of the code and flag row: effective date, description,
        /// active status and InsertDate.
        /// </summary>
        private void UpdateTransFlag(string transCode, string flagCode, string flagDesc, string effectiveDate,
            string fieldActiveStatus,
            string connString, DateTime lastUpdated)
        {
            var transFlagConn = new SqlConnection(connString);

            try
            {
                transFlagConn.Open();
                var cmdTransFlagConn = new SqlCommand(
                    "UPDATE TransactionFlags SET EffectiveDate = @EFFECTIVE, TransactionDesc = @DESCRIPTION, FieldActiveStatus = @ACTIVESTATUS, InsertDate = @INSERTDATE WHERE TransactionCode = @TRANSCODE AND TransactionFlag = @TRANSFLAG",
                    transFlagConn);

                cmdTransFlagConn.Parameters.Add(DbHelper.CreateParameter("@TRANSCODE", SqlDbType.VarChar, 50, transCode));
                cmdTransFlagConn.Parameters.Add(DbHelper.CreateParameter("@TRANSFLAG", SqlDbType.VarChar, 50, flagCode));
                cmdTransFlagConn.Parameters.Add(DbHelper.CreateParameter("@EFFECTIVE", SqlDbType.VarChar, 25,
                    effectiveDate));
                cmdTransFlagConn.Parameters.Add(DbHelper.CreateParameter("@DESCRIPTION", SqlDbType.VarChar, 256, flagDesc));
                cmdTransFlagConn.Parameters.Add(DbHelper.CreateParameter("@ACTIVESTATUS", SqlDbType.VarChar, 50,
                    fieldActiveStatus));
                cmdTransFlagConn.Parameters.Add(DbHelper.CreateParameter("@INSERTDATE", SqlDbType.DateTime, 0,
                    lastUpdated));

                cmdTransFlagConn.ExecuteNonQuery();
            }
            finally
            {
                transFlagConn.Close();
            }
        }

        #endregion

        #region Labor Type Codes

        /***********************
        * Labor Type Code Processing 
        * ***********************/
        private bool NewLaborTypeCode(string code, string languageCode, string connString)
        {
            // Looks up LaborTypeCodes by TypeCode and LanguageCode, and returns true when that
            // pair already has a row.
            var transConn = new SqlConnection(connString);

            try
            {
                transConn.Open();

                var cmdTransConn = new SqlCommand(
                    "SELECT TypeCode FROM LaborTypeCodes WHERE TypeCode = @CODE AND LanguageCode = @LANGUAGE",
                    transConn);

                cmdTransConn.Parameters.Add(DbHelper.CreateParameter("@CODE", SqlDbType.VarChar, 50, code));
                cmdTransConn.Parameters.Add(DbHelper.CreateParameter("@LANGUAGE", SqlDbType.VarChar, 50, languageCode));

                var rdrTransConn = cmdTransConn.ExecuteReader();

                try
                {
                    return rdrTransConn.HasRows;
                }
                finally
                {
                    rdrTransConn.Close();
                }
            }
            catch (Exception ex)
            {
                // The exception is reported and the record is treated as new, so it goes down the
                // insert path.
                ModCommon.HandleException(ex, "", connString);
                return false;
            }
            finally
            {
                transConn.Close();
            }
        }

        /// <summary>
        /// The record's Description is stored in the TypeDescription column, alongside the type
        /// code, language and effective date.
        /// </summary>
        private void InsertLaborTypeCode(string code, string description, string languageCode, string effectiveDate,
            string connString, DateTime lastUpdated)
        {
            var transCodeCon = new SqlConnection(connString);

            try
            {
                transCodeCon.Open();

                var cmdTransCodeCon = new SqlCommand(
                    "INSERT INTO LaborTypeCodes (TypeCode, LanguageCode, EffectiveDate, TypeDescription, InsertDate) VALUES (@CODE, @LANGUAGE, @EFFECTIVE, @DESCRIPTION, @INSERTDATE)",
                    transCodeCon);

                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@CODE", SqlDbType.VarChar, 50, code));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@LANGUAGE", SqlDbType.VarChar, 50, languageCode));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@EFFECTIVE", SqlDbType.VarChar, 25,
                    effectiveDate));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@DESCRIPTION", SqlDbType.VarChar, 256,
                    description));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@INSERTDATE", SqlDbType.DateTime, 0,
                    lastUpdated));

                cmdTransCodeCon.ExecuteNonQuery();
            }
            finally
            {
                transCodeCon.Close();
            }
        }

        /// <summary>
        /// Rewrites TypeDescription, EffectiveDate and InsertDate for one type code in one
        /// language. Other languages of the same code are separate rows and are untouched.
        /// </summary>
        private void UpdateLaborTypeCode(string code, string description, string languageCode, string effectiveDate,
            string connString, DateTime lastUpdated)
        {
            var transCodeConn = new SqlConnection(connString);

            try
            {
                transCodeConn.Open();
                var cmdTransCodeConn = new SqlCommand(
                    "UPDATE LaborTypeCodes SET TypeDescription = @DESCRIPTION, EffectiveDate = @EFFECTIVE, InsertDate = @INSERTDATE WHERE TypeCode = @CODE AND LanguageCode = @LANGUAGE",
                    transCodeConn);

                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@CODE", SqlDbType.VarChar, 50, code));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@LANGUAGE", SqlDbType.VarChar, 50, languageCode));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@EFFECTIVE", SqlDbType.VarChar, 25,
                    effectiveDate));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@DESCRIPTION", SqlDbType.VarChar, 256,
                    description));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@INSERTDATE", SqlDbType.DateTime, 0,
                    lastUpdated));

                cmdTransCodeConn.ExecuteNonQuery();
            }
            finally
            {
                transCodeConn.Close();
            }
        }

        #endregion

        #region Labor Operation Dependency

        /***********************
        * Labor Operation Dependency Processing 
        * ***********************/
        private bool NewLaborDependency(string code, string businessUnit, string connString)
        {
            // The record's Code is compared against the LaborOp column, together with the business
            // unit, so the same operation in two business units counts as two rows.
            var transConn = new SqlConnection(connString);

            try
            {
                transConn.Open();

                var cmdTransConn = new SqlCommand(
                    "SELECT LaborOp FROM LaborOpDependency WHERE LaborOp = @OPCODE AND BusinessUnit = @BUSINESSUNIT",
                    transConn);

                cmdTransConn.Parameters.Add(DbHelper.CreateParameter("@OPCODE", SqlDbType.VarChar, 50, code));
                cmdTransConn.Parameters.Add(DbHelper.CreateParameter("@BUSINESSUNIT", SqlDbType.VarChar, 10,
                    businessUnit));

                var rdrTransConn = cmdTransConn.ExecuteReader();

                try
                {
                    return rdrTransConn.HasRows;
                }
                finally
                {
                    rdrTransConn.Close();
                }
            }
            catch (Exception ex)
            {
                ModCommon.HandleException(ex, "", connString);
                return false;
            }
            finally
            {
                transConn.Close();
            }
        }

        private void InsertLaborDependency(string opCode, string dependencyCode, string businessUnit,
            string effectiveDate,
            string connString, DateTime lastUpdated)
        {
            var transCodeCon = new SqlConnection(connString);

            try
            {
                transCodeCon.Open();

                var cmdTransCodeCon = new SqlCommand(
                    "INSERT INTO LaborOpDependency (LaborOp, BusinessUnit, EffectiveDate, DependencyCode, InsertDate) VALUES (@OPCODE, @BUSINESSUNIT, @EFFECTIVE, @CODE, @INSERTDATE)",
                    transCodeCon);

                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@OPCODE", SqlDbType.VarChar, 50, opCode));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@BUSINESSUNIT", SqlDbType.VarChar, 10,
                    businessUnit));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@EFFECTIVE", SqlDbType.VarChar, 25,
                    effectiveDate));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@CODE", SqlDbType.VarChar, 50,
                    dependencyCode));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@INSERTDATE", SqlDbType.DateTime, 0,
                    lastUpdated));

                cmdTransCodeCon.ExecuteNonQuery();
            }
            finally
            {
                transCodeCon.Close();
            }
        }

        /// <summary>
        /// Changes the dependency code, effective date and InsertDate of an existing operation and
        /// business unit pair.
        /// </summary>
        private void UpdateLaborDependency(string opCode, string dependencyCode, string businessUnit,
            string effectiveDate,
            string connString, DateTime lastUpdated)
        {
            // The null check runs before any connection is opened. SaveCodes doesn't catch the
            // ArgumentNullException it throws, so it makes ProcessCodes return false.
            if (businessUnit == null) throw new ArgumentNullException("businessUnit");

            var transCodeConn = new SqlConnection(connString);

            try
            {
                transCodeConn.Open();
                var cmdTransCodeConn = new SqlCommand(
                    "UPDATE LaborOpDependency SET DependencyCode = @CODE, EffectiveDate = @EFFECTIVE, InsertDate = @INSERTDATE WHERE LaborOp = @OPCODE AND BusinessUnit = @BUSINESSUNIT",
                    transCodeConn);

                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@OPCODE", SqlDbType.VarChar, 50, opCode));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@BUSINESSUNIT", SqlDbType.VarChar, 10,
                    businessUnit));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@EFFECTIVE", SqlDbType.VarChar, 25,
                    effectiveDate));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@CODE", SqlDbType.VarChar, 50,
                    dependencyCode));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@INSERTDATE", SqlDbType.DateTime, 0,
                    lastUpdated));

                cmdTransCodeConn.ExecuteNonQuery();
            }
            finally
            {
                transCodeConn.Close();
            }
        }

        #endregion

        #region  3Cs Relationship

        /***********************
        * 3Cs Relationship Type Code Processing 
        * ***********************/
        private bool New3CsRelationships(string code, string wtyClassCode, string connString)
        {
            // Checks whether a complaint code and warranty class pair is already stored; the match
            // uses only these two columns. True makes SaveCodes skip the pair.
            var transConn = new SqlConnection(connString);

            try
            {
                transConn.Open();

                var cmdTransConn = new SqlCommand(
                    "SELECT ComplaintCode FROM ThreeCsRelationshipTable WHERE ComplaintCode = @CODE AND WtyClassCode = @WTYCLASSCODE",
                    transConn);

                cmdTransConn.Parameters.Add(DbHelper.CreateParameter("@CODE", SqlDbType.VarChar, 50, code));
                cmdTransConn.Parameters.Add(DbHelper.CreateParameter("@WTYCLASSCODE", SqlDbType.VarChar, 50,
                    wtyClassCode));

                var rdrTransConn = cmdTransConn.ExecuteReader();

                try
                {
                    return rdrTransConn.HasRows;
                }
                finally
                {
                    rdrTransConn.Close();
                }
            }
            catch (Exception ex)
            {
                // A failed check counts as absent, so the pair is then inserted.
                ModCommon.HandleException(ex, "", connString);
                return false;
            }
            finally
            {
                transConn.Close();
            }
        }

        /// <summary>
        /// Writes one complaint and class pair with the complaint record's effective date. Every
        /// class code under one complaint record gets that same date.
        /// </summary>
        private void Insert3CsRelationships(string complaintCode, string wtyClassCode, string effectiveDate,
            string connString, DateTime lastUpdated)
        {
            var transCodeCon = new SqlConnection(connString);

            try
            {
                transCodeCon.Open();

                //No description for these complaint codes
                var cmdTransCodeCon = new SqlCommand(
                    "INSERT INTO ThreeCsRelationshipTable (ComplaintCode, EffectiveDate, WtyClassCode, InsertDate) VALUES (@CODE, @EFFECTIVE, @WTYCLASSCODE, @INSERTDATE)",
                    transCodeCon);

                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@CODE", SqlDbType.VarChar, 50, complaintCode));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@EFFECTIVE", SqlDbType.VarChar, 25,
                    effectiveDate));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@WTYCLASSCODE", SqlDbType.VarChar, 50,
                    wtyClassCode));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@INSERTDATE", SqlDbType.DateTime, 0,
                    lastUpdated));

                cmdTransCodeCon.ExecuteNonQuery();
            }
            finally
            {
                transCodeCon.Close();
            }
        }

        #endregion

        #region  Adjustment Reason Code

        /***********************
        * Adjustment Reason Code
        * ***********************/
        private bool NewAdjustmentReasonCode(string code, string languageCode, string connString)
        {
            // Matches on DebitReasonCode plus language. The code parameter is declared five
            // characters wide here and in both writers below.
            var transConn = new SqlConnection(connString);

            try
            {
                transConn.Open();

                var cmdTransConn = new SqlCommand(
                    "SELECT DebitReasonCode FROM AdjustmentReasonCodes WHERE DebitReasonCode = @CODE AND LanguageCode = @LANGUAGE",
                    transConn);

                cmdTransConn.Parameters.Add(DbHelper.CreateParameter("@CODE", SqlDbType.VarChar, 5, code));
                cmdTransConn.Parameters.Add(DbHelper.CreateParameter("@LANGUAGE", SqlDbType.VarChar, 50, languageCode));

                var rdrTransConn = cmdTransConn.ExecuteReader();

                try
                {
                    return rdrTransConn.HasRows;
                }
                finally
                {
                    rdrTransConn.Close();
                }
            }
            catch (Exception ex)
            {
                ModCommon.HandleException(ex, "", connString);
                return false;
            }
            finally
            {
                transConn.Close();
            }
        }

        /// <summary>
        /// Inserts one adjustment reason. The description lands in ReasonDescription, and
        /// InsertDate carries the run's timestamp.
        /// </summary>
        private void InsertAdjustmentReasonCode(string code, string description, string languageCode,
            string effectiveDate,
            string connString, DateTime lastUpdated)
        {
            var transCodeCon = new SqlConnection(connString);

            try
            {
                transCodeCon.Open();

                var cmdTransCodeCon = new SqlCommand(
                    "INSERT INTO AdjustmentReasonCodes (DebitReasonCode, LanguageCode, EffectiveDate, ReasonDescription, InsertDate) VALUES (@CODE, @LANGUAGE, @EFFECTIVE, @DESCRIPTION, @INSERTDATE)",
                    transCodeCon);

                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@CODE", SqlDbType.VarChar, 5, code));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@LANGUAGE", SqlDbType.VarChar, 50, languageCode));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@EFFECTIVE", SqlDbType.VarChar, 25,
                    effectiveDate));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@DESCRIPTION", SqlDbType.VarChar, 256,
                    description));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@INSERTDATE", SqlDbType.DateTime, 0,
                    lastUpdated));

                cmdTransCodeCon.ExecuteNonQuery();
            }
            finally
            {
                transCodeCon.Close();
            }
        }

        /// <summary>
        /// Updates ReasonDescription, EffectiveDate and InsertDate on the row for this debit reason
        /// code and language.
        /// </summary>
        private void UpdateAdjustmentReasonCode(string code, string description, string languageCode,
            string effectiveDate,
            string connString, DateTime lastUpdated)
        {
            var transCodeConn = new SqlConnection(connString);

            try
            {
                transCodeConn.Open();
                var cmdTransCodeConn = new SqlCommand(
                    "UPDATE AdjustmentReasonCodes SET ReasonDescription = @DESCRIPTION, EffectiveDate = @EFFECTIVE, InsertDate = @INSERTDATE WHERE DebitReasonCode = @CODE AND LanguageCode = @LANGUAGE",
                    transCodeConn);

                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@CODE", SqlDbType.VarChar, 5, code));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@LANGUAGE", SqlDbType.VarChar, 50, languageCode));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@EFFECTIVE", SqlDbType.VarChar, 25,
                    effectiveDate));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@DESCRIPTION", SqlDbType.VarChar, 256,
                    description));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@INSERTDATE", SqlDbType.DateTime, 0,
                    lastUpdated));

                cmdTransCodeConn.ExecuteNonQuery();
            }
            finally
            {
                transCodeConn.Close();
            }
        }

        #endregion

        #region Authorization Code Processing

        /***********************
        * Authorization Code Processing 
        * ***********************/
        private bool NewAuthorizationCode(string code, string languageCode, string connString)
        {
            // Checks AuthorizationCodes for this code and language pair; a row present returns
            // true.
            var transConn = new SqlConnection(connString);

            try
            {
                transConn.Open();

                var cmdTransConn = new SqlCommand(
                    "SELECT AuthCode FROM AuthorizationCodes WHERE AuthCode = @CODE AND LanguageCode = @LANGUAGE",
                    transConn);

                cmdTransConn.Parameters.Add(DbHelper.CreateParameter("@CODE", SqlDbType.VarChar, 50, code));
                cmdTransConn.Parameters.Add(DbHelper.CreateParameter("@LANGUAGE", SqlDbType.VarChar, 50, languageCode));

                var rdrTransConn = cmdTransConn.ExecuteReader();

                try
                {
                    return rdrTransConn.HasRows;
                }
                finally
                {
                    rdrTransConn.Close();
                }
            }
            catch (Exception ex)
            {
                ModCommon.HandleException(ex, "", connString);
                return false;
            }
            finally
            {
                transConn.Close();
            }
        }

        /// <summary>
        /// Inserts one authorization code. Its description is stored in AuthDescription as text of
        /// up to 256 characters.
        /// </summary>
        private void InsertAuthorizationCode(string code, string description, string languageCode, string effectiveDate,
            string connString, DateTime lastUpdated)
        {
            var transCodeCon = new SqlConnection(connString);

            try
            {
                transCodeCon.Open();

                var cmdTransCodeCon = new SqlCommand(
                    "INSERT INTO AuthorizationCodes (AuthCode, LanguageCode, EffectiveDate, AuthDescription, InsertDate) VALUES (@CODE, @LANGUAGE, @EFFECTIVE, @DESCRIPTION, @INSERTDATE)",
                    transCodeCon);

                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@CODE", SqlDbType.VarChar, 50, code));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@LANGUAGE", SqlDbType.VarChar, 50, languageCode));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@EFFECTIVE", SqlDbType.VarChar, 25,
                    effectiveDate));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@DESCRIPTION", SqlDbType.VarChar, 256,
                    description));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@INSERTDATE", SqlDbType.DateTime, 0,
                    lastUpdated));

                cmdTransCodeCon.ExecuteNonQuery();
            }
            finally
            {
                transCodeCon.Close();
            }
        }

        /// <summary>
        /// Replaces AuthDescription and EffectiveDate for an existing code and language, and
        /// restamps InsertDate with lastUpdated.
        /// </summary>
        private void UpdateAuthorizationCode(string code, string description, string languageCode, string effectiveDate,
            string connString, DateTime lastUpdated)
        {
            var transCodeConn = new SqlConnection(connString);

            try
            {
                transCodeConn.Open();
                var cmdTransCodeConn = new SqlCommand(
                    "UPDATE AuthorizationCodes SET AuthDescription = @DESCRIPTION, EffectiveDate = @EFFECTIVE, InsertDate = @INSERTDATE WHERE AuthCode = @CODE AND LanguageCode = @LANGUAGE",
                    transCodeConn);

                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@CODE", SqlDbType.VarChar, 50, code));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@LANGUAGE", SqlDbType.VarChar, 50, languageCode));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@EFFECTIVE", SqlDbType.VarChar, 25,
                    effectiveDate));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@DESCRIPTION", SqlDbType.VarChar, 256,
                    description));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@INSERTDATE", SqlDbType.DateTime, 0,
                    lastUpdated));

                cmdTransCodeConn.ExecuteNonQuery();
            }
            finally
            {
                transCodeConn.Close();
            }
        }

        #endregion

        #region Business Unit

        /******************
        * Business Units
        ******************/
        private bool NewBusinessUnit(string groupCode, string unitCode, string connString)
        {
            // Matches a business unit on GroupCode and UnitCode together. There is no language, so
            // each unit has a single description.
            var transConn = new SqlConnection(connString);

            try
            {
                transConn.Open();

                var cmdTransConn = new SqlCommand(
                    "SELECT GroupCode FROM BusinessUnits WHERE GroupCode = @GROUPCODE AND UnitCode = @UNITCODE",
                    transConn);

                cmdTransConn.Parameters.Add(DbHelper.CreateParameter("@GROUPCODE", SqlDbType.VarChar, 50, groupCode));
                cmdTransConn.Parameters.Add(DbHelper.CreateParameter("@UNITCODE", SqlDbType.VarChar, 50, unitCode));

                var rdrTransConn = cmdTransConn.ExecuteReader();

                try
                {
                    return rdrTransConn.HasRows;
                }
                finally
                {
                    rdrTransConn.Close();
                }
            }
            catch (Exception ex)
            {
                ModCommon.HandleException(ex, "", connString);
                return false;
            }
            finally
            {
                transConn.Close();
            }
        }

        /// <summary>
        /// The description parameter is declared up to 1000 characters and is stored in
        /// UnitDescription, with the effective date as text.
        /// </summary>
        private void InsertBusinessUnit(string groupCode, string unitCode, string description, string effectiveDate,
            string connString, DateTime lastUpdated)
        {
            var transCodeCon = new SqlConnection(connString);

            try
            {
                transCodeCon.Open();

                var cmdTransCodeCon = new SqlCommand(
                    "INSERT INTO BusinessUnits (GroupCode, EffectiveDate, UnitCode, UnitDescription, InsertDate) VALUES (@GROUPCODE, @EFFECTIVE, @UNITCODE, @DESCRIPTION, @INSERTDATE)",
                    transCodeCon);

                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@GROUPCODE", SqlDbType.VarChar, 50, groupCode));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@UNITCODE", SqlDbType.VarChar, 50, unitCode));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@DESCRIPTION", SqlDbType.VarChar, 1000,
                    description));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@EFFECTIVE", SqlDbType.VarChar, 25,
                    effectiveDate));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@INSERTDATE", SqlDbType.DateTime, 0,
                    lastUpdated));

                cmdTransCodeCon.ExecuteNonQuery();
            }
            finally
            {
                transCodeCon.Close();
            }
        }

        /// <summary>
        /// Updates UnitDescription, EffectiveDate and InsertDate for one group and unit pair; the
        /// key columns themselves never change.
        /// </summary>
        private void UpdateBusinessUnit(string groupCode, string unitCode, string description, string effectiveDate,
            string connString, DateTime lastUpdated)
        {
            var transCodeConn = new SqlConnection(connString);

            try
            {
                transCodeConn.Open();
                var cmdTransCodeConn = new SqlCommand(
                    "UPDATE BusinessUnits SET UnitDescription = @DESCRIPTION, EffectiveDate = @EFFECTIVE, InsertDate = @INSERTDATE  WHERE GroupCode = @GROUPCODE AND  UnitCode = @UNITCODE",
                    transCodeConn);

                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@GROUPCODE", SqlDbType.VarChar, 50, groupCode));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@UNITCODE", SqlDbType.VarChar, 50, unitCode));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@DESCRIPTION", SqlDbType.VarChar, 1000,
                    description));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@EFFECTIVE", SqlDbType.VarChar, 25,
                    effectiveDate));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@INSERTDATE", SqlDbType.DateTime, 0,
                    lastUpdated));

                cmdTransCodeConn.ExecuteNonQuery();
            }
            finally
            {
                transCodeConn.Close();
            }
        }

        #endregion

        #region Cause Codes

        /**************************
        * Cause Codes Processing 
        * ***********************/
        private bool NewCauseCode(string code, string languageCode, string connString)
        {
            // Looks up CauseCodes by a five-character code parameter and the language code.
            var transConn = new SqlConnection(connString);

            try
            {
                transConn.Open();

                var cmdTransConn = new SqlCommand(
                    "SELECT CauseCode FROM CauseCodes WHERE CauseCode = @CODE AND LanguageCode = @LANGUAGE",
                    transConn);

                cmdTransConn.Parameters.Add(DbHelper.CreateParameter("@CODE", SqlDbType.VarChar, 5, code));
                cmdTransConn.Parameters.Add(DbHelper.CreateParameter("@LANGUAGE", SqlDbType.VarChar, 50, languageCode));

                var rdrTransConn = cmdTransConn.ExecuteReader();

                try
                {
                    return rdrTransConn.HasRows;
                }
                finally
                {
                    rdrTransConn.Close();
                }
            }
            catch (Exception ex)
            {
                ModCommon.HandleException(ex, "", connString);
                return false;
            }
            finally
            {
                transConn.Close();
            }
        }

        /// <summary>
        /// Inserts a cause code with a description of up to 1000 characters, stored in
        /// CauseDescription.
        /// </summary>
        private void InsertCauseCode(string code, string description, string languageCode, string effectiveDate,
            string connString, DateTime lastUpdated)
        {
            var transCodeCon = new SqlConnection(connString);

            try
            {
                transCodeCon.Open();

                var cmdTransCodeCon = new SqlCommand(
                    "INSERT INTO CauseCodes (CauseCode, LanguageCode, EffectiveDate, CauseDescription, InsertDate) VALUES (@CODE, @LANGUAGE, @EFFECTIVE, @DESCRIPTION, @INSERTDATE)",
                    transCodeCon);

                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@CODE", SqlDbType.VarChar, 5, code));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@LANGUAGE", SqlDbType.VarChar, 50, languageCode));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@EFFECTIVE", SqlDbType.VarChar, 25,
                    effectiveDate));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@DESCRIPTION", SqlDbType.VarChar, 1000,
                    description));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@INSERTDATE", SqlDbType.DateTime, 0,
                    lastUpdated));

                cmdTransCodeCon.ExecuteNonQuery();
            }
            finally
            {
                transCodeCon.Close();
            }
        }

        /// <summary>
        /// Rewrites the description and effective date of a cause code in one language, leaving the
        /// same code's other languages as they are.
        /// </summary>
        private void UpdateCauseCode(string code, string description, string languageCode, string effectiveDate,
            string connString, DateTime lastUpdated)
        {
            var transCodeConn = new SqlConnection(connString);

            try
            {
                transCodeConn.Open();
                var cmdTransCodeConn = new SqlCommand(
                    "UPDATE CauseCodes SET CauseDescription = @DESCRIPTION, EffectiveDate = @EFFECTIVE, InsertDate = @INSERTDATE  WHERE CauseCode = @CODE AND LanguageCode = @LANGUAGE",
                    transCodeConn);

                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@CODE", SqlDbType.VarChar, 5, code));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@LANGUAGE", SqlDbType.VarChar, 10, languageCode));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@EFFECTIVE", SqlDbType.VarChar, 25,
                    effectiveDate));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@DESCRIPTION", SqlDbType.VarChar, 1000,
                    description));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@INSERTDATE", SqlDbType.DateTime, 0,
                    lastUpdated));

                cmdTransCodeConn.ExecuteNonQuery();
            }
            finally
            {
                transCodeConn.Close();
            }
        }

        #endregion

        #region Complaint Codes

        /*************************
        * Complaint Codes Processing 
        * ***********************/
        private bool NewComplaintCode(string code, string languageCode, string connString)
        {
            // Complaint codes are matched on CompCode and language only; the category takes no
            // part in the decision.
            var transConn = new SqlConnection(connString);

            try
            {
                transConn.Open();

                var cmdTransConn = new SqlCommand(
                    "SELECT CompCode FROM ComplaintCodes WHERE CompCode = @CODE AND LanguageCode = @LANGUAGE",
                    transConn);

                cmdTransConn.Parameters.Add(DbHelper.CreateParameter("@CODE", SqlDbType.VarChar, 50, code));
                cmdTransConn.Parameters.Add(DbHelper.CreateParameter("@LANGUAGE", SqlDbType.VarChar, 10, languageCode));

                var rdrTransConn = cmdTransConn.ExecuteReader();

                try
                {
                    return rdrTransConn.HasRows;
                }
                finally
                {
                    rdrTransConn.Close();
                }
            }
            catch (Exception ex)
            {
                ModCommon.HandleException(ex, "", connString);
                return false;
            }
            finally
            {
                transConn.Close();
            }
        }

        /// <summary>
        /// Carries the category code as a five-character parameter into the CatagoryCode column,
        /// spelled as the column is, together with the complaint's description and effective date.
        /// </summary>
        private void InsertComplaintCode(string compCode, string description, string languageCode, string effectiveDate,
            string catagoryCode,
            string connString, DateTime lastUpdated)
        {
            var transCodeCon = new SqlConnection(connString);

            try
            {
                transCodeCon.Open();

                var cmdTransCodeCon = new SqlCommand(
                    "INSERT INTO ComplaintCodes (CompCode, LanguageCode, EffectiveDate, CompDescription, CatagoryCode, InsertDate) VALUES (@COMPCODE, @LANGUAGE, @EFFECTIVE, @DESCRIPTION, @CATAGORYCODE, @INSERTDATE)",
                    transCodeCon);

                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@COMPCODE", SqlDbType.VarChar, 50, compCode));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@LANGUAGE", SqlDbType.VarChar, 10, languageCode));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@EFFECTIVE", SqlDbType.VarChar, 25,
                    effectiveDate));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@DESCRIPTION", SqlDbType.VarChar, 256,
                    description));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@CATAGORYCODE", SqlDbType.VarChar, 5,
                    catagoryCode));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@INSERTDATE", SqlDbType.DateTime, 0,
                    lastUpdated));

                cmdTransCodeCon.ExecuteNonQuery();
            }
            finally
            {
                transCodeCon.Close();
            }
        }

        /// <summary>
        /// Besides the description and effective date, this also rewrites CatagoryCode, so a
        /// repeated complaint code ends up under the later record's category.
        /// </summary>
        private void UpdateComplaintCode(string compCode, string description, string languageCode, string effectiveDate,
            string catagoryCode,
            string connString, DateTime lastUpdated)
        {
            var transCodeConn = new SqlConnection(connString);

            try
            {
                transCodeConn.Open();
                var cmdTransCodeConn = new SqlCommand(
                    "UPDATE ComplaintCodes SET EffectiveDate = @EFFECTIVE, CompDescription = @DESCRIPTION, CatagoryCode = @CATAGORYCODE, InsertDate = @INSERTDATE  WHERE CompCode = @COMPCODE AND LanguageCode = @LANGUAGE",
                    transCodeConn);

                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@COMPCODE", SqlDbType.VarChar, 50, compCode));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@LANGUAGE", SqlDbType.VarChar, 10, languageCode));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@EFFECTIVE", SqlDbType.VarChar, 25,
                    effectiveDate));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@DESCRIPTION", SqlDbType.VarChar, 256,
                    description));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@CATAGORYCODE", SqlDbType.VarChar, 5,
                    catagoryCode));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@INSERTDATE", SqlDbType.DateTime, 0,
                    lastUpdated));

                cmdTransCodeConn.ExecuteNonQuery();
            }
            finally
            {
                transCodeConn.Close();
            }
        }

        #endregion

        #region Complaint Code Catagories

        /****************************
        * Complaint Code Catagories Processing 
        * *******************************/
        private bool NewCompCodeCat(string code, string languageCode, string connString)
        {
            // Categories live in ComplaintCodeCatagory, whose key column is also named CompCode.
            // Here that column holds the category record's own Code.
            var transConn = new SqlConnection(connString);

            try
            {
                transConn.Open();

                var cmdTransConn = new SqlCommand(
                    "SELECT CompCode FROM ComplaintCodeCatagory WHERE CompCode = @CODE AND LanguageCode = @LANGUAGE",
                    transConn);

                cmdTransConn.Parameters.Add(DbHelper.CreateParameter("@CODE", SqlDbType.VarChar, 50, code));
                cmdTransConn.Parameters.Add(DbHelper.CreateParameter("@LANGUAGE", SqlDbType.VarChar, 10, languageCode));

                var rdrTransConn = cmdTransConn.ExecuteReader();

                try
                {
                    return rdrTransConn.HasRows;
                }
                finally
                {
                    rdrTransConn.Close();
                }
            }
            catch (Exception ex)
            {
                ModCommon.HandleException(ex, "", connString);
                return false;
            }
            finally
            {
                transConn.Close();
            }
        }

        /// <summary>
        /// Inserts a category with a description of up to 1000 characters into CompDescription.
        /// </summary>
        private void InsertCompCodeCat(string code, string description, string languageCode, string effectiveDate,
            string connString, DateTime lastUpdated)
        {
            var transCodeCon = new SqlConnection(connString);

            try
            {
                transCodeCon.Open();

                var cmdTransCodeCon = new SqlCommand(
                    "INSERT INTO ComplaintCodeCatagory (CompCode, LanguageCode, EffectiveDate, CompDescription, InsertDate) VALUES (@CODE, @LANGUAGE, @EFFECTIVE, @DESCRIPTION, @INSERTDATE)",
                    transCodeCon);

                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@CODE", SqlDbType.VarChar, 50, code));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@LANGUAGE", SqlDbType.VarChar, 10, languageCode));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@EFFECTIVE", SqlDbType.VarChar, 25,
                    effectiveDate));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@DESCRIPTION", SqlDbType.VarChar, 1000,
                    description));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@INSERTDATE", SqlDbType.DateTime, 0,
                    lastUpdated));

                cmdTransCodeCon.ExecuteNonQuery();
            }
            finally
            {
                transCodeCon.Close();
            }
        }

        /// <summary>
        /// Updates the category's CompDescription, EffectiveDate and InsertDate for one code and
        /// language.
        /// </summary>
        private void UpdateCompCodeCat(string code, string description, string languageCode, string effectiveDate,
            string connString, DateTime lastUpdated)
        {
            var transCodeConn = new SqlConnection(connString);

            try
            {
                transCodeConn.Open();
                var cmdTransCodeConn = new SqlCommand(
                    "UPDATE ComplaintCodeCatagory SET CompDescription = @DESCRIPTION, EffectiveDate = @EFFECTIVE, InsertDate = @INSERTDATE  WHERE CompCode = @CODE AND LanguageCode = @LANGUAGE",
                    transCodeConn);

                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@CODE", SqlDbType.VarChar, 50, code));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@LANGUAGE", SqlDbType.VarChar, 10, languageCode));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@EFFECTIVE", SqlDbType.VarChar, 25,
                    effectiveDate));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@DESCRIPTION", SqlDbType.VarChar, 1000,
                    description));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@INSERTDATE", SqlDbType.DateTime, 0,
                    lastUpdated));

                cmdTransCodeConn.ExecuteNonQuery();
            }
            finally
            {
                transCodeConn.Close();
            }
        }

        #endregion

        #region Labor Time 

        /*********************
        * Labor Time Fields 
        * *******************/
        private bool NewLaborTimeFields(string transCode, string timeCode, string languageCode, string connString)
        {
            // Labor time fields need three values to match: transaction code, time code and
            // language. The first two are bound as five-character parameters.
            var transConn = new SqlConnection(connString);

            try
            {
                transConn.Open();

                var cmdTransConn = new SqlCommand(
                    "SELECT TimeCode FROM LaborTimeFields WHERE TransactionCode = @TRANSCODE AND TimeCode = @TIMECODE AND LanguageCode = @LANGUAGE",
                    transConn);

                cmdTransConn.Parameters.Add(DbHelper.CreateParameter("@TRANSCODE", SqlDbType.VarChar, 5, transCode));
                cmdTransConn.Parameters.Add(DbHelper.CreateParameter("@TIMECODE", SqlDbType.VarChar, 5, timeCode));
                cmdTransConn.Parameters.Add(DbHelper.CreateParameter("@LANGUAGE", SqlDbType.VarChar, 10, languageCode));

                var rdrTransConn = cmdTransConn.ExecuteReader();

                try
                {
                    return rdrTransConn.HasRows;
                }
                finally
                {
                    rdrTransConn.Close();
                }
            }
            catch (Exception ex)
            {
                ModCommon.HandleException(ex, "", connString);
                return false;
            }
            finally
            {
                transConn.Close();
            }
        }

        /// <summary>
        /// The language argument comes from the record's LanguageCode. The columns written include
        /// FieldActiveStatus, which the lookup doesn't use.
        /// </summary>
        private void InsertLaborTimeFields(string transCode, string timeCode, string timeDesc, string effectiveDate,
            string fieldActiveStatus, string language,
            string connString, DateTime lastUpdated)
        {
            var transCodeCon = new SqlConnection(connString);

            try
            {
                transCodeCon.Open();

                var cmdTransCodeCon = new SqlCommand(
                    "INSERT INTO LaborTimeFields (TransactionCode, LanguageCode, TimeCode, TimeDesc, FieldActiveStatus, EffectiveDate, InsertDate) VALUES (@TRANSCODE, @LANGUAGE, @TIMECODE, @DESCRIPTION, @ACTIVESTATUS, @EFFECTIVE, @INSERTDATE)",
                    transCodeCon);

                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@TRANSCODE", SqlDbType.VarChar, 5, transCode));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@LANGUAGE", SqlDbType.VarChar, 10, language));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@TIMECODE", SqlDbType.VarChar, 5, timeCode));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@EFFECTIVE", SqlDbType.VarChar, 25,
                    effectiveDate));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@DESCRIPTION", SqlDbType.VarChar, 256,
                    timeDesc));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@ACTIVESTATUS", SqlDbType.VarChar, 50,
                    fieldActiveStatus));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@INSERTDATE", SqlDbType.DateTime, 0,
                    lastUpdated));

                cmdTransCodeCon.ExecuteNonQuery();
            }
            finally
            {
                transCodeCon.Close();
            }
        }

        /// <summary>
        /// Rewrites the time description, active status and effective date of the one row matching
        /// transaction code, language and time code.
        /// </summary>
        private void UpdateLaborTimeFields(string transCode, string timeCode, string timeDesc, string effectiveDate,
            string fieldActiveStatus,
            string language, string connString, DateTime lastUpdated)
        {
            var transCodeCon = new SqlConnection(connString);

            try
            {
                transCodeCon.Open();

                var cmdTransCodeCon = new SqlCommand(
                    "UPDATE LaborTimeFields SET TimeDesc = @DESCRIPTION, FieldActiveStatus = @ACTIVESTATUS, EffectiveDate = @EFFECTIVE, InsertDate = @INSERTDATE WHERE TransactionCode = @TRANSCODE AND LanguageCode = @LANGUAGE AND TimeCode = @TIMECODE",
                    transCodeCon);

                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@TRANSCODE", SqlDbType.VarChar, 5, transCode));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@LANGUAGE", SqlDbType.VarChar, 10, language));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@TIMECODE", SqlDbType.VarChar, 10, timeCode));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@EFFECTIVE", SqlDbType.VarChar, 25,
                    effectiveDate));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@DESCRIPTION", SqlDbType.VarChar, 256,
                    timeDesc));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@ACTIVESTATUS", SqlDbType.VarChar, 50,
                    fieldActiveStatus));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@INSERTDATE", SqlDbType.DateTime, 0,
                    lastUpdated));

                cmdTransCodeCon.ExecuteNonQuery();
            }
            finally
            {
                transCodeCon.Close();
            }
        }

        #endregion

        #region Rental Reasons

        /**********************
        * Rental Reasons
        * *******************/
        private bool NewRentalReason(string rentalCode, string languageCode, string connString)
        {
            // Looks up RentalReasons by the rental reason code and language.
            var transConn = new SqlConnection(connString);

            try
            {
                transConn.Open();

                var cmdTransConn = new SqlCommand(
                    "SELECT RentalReasonCode FROM RentalReasons WHERE RentalReasonCode = @CODE AND LanguageCode = @LANGUAGE",
                    transConn);

                cmdTransConn.Parameters.Add(DbHelper.CreateParameter("@CODE", SqlDbType.VarChar, 5, rentalCode));
                cmdTransConn.Parameters.Add(DbHelper.CreateParameter("@LANGUAGE", SqlDbType.VarChar, 50, languageCode));

                var rdrTransConn = cmdTransConn.ExecuteReader();

                try
                {
                    return rdrTransConn.HasRows;
                }
                finally
                {
                    rdrTransConn.Close();
                }
            }
            catch (Exception ex)
            {
                ModCommon.HandleException(ex, "", connString);
                return false;
            }
            finally
            {
                transConn.Close();
            }
        }

        /// <summary>
        /// The arguments are ordered code, description, effective date, language. The description
        /// is stored in the RentalReason column.
        /// </summary>
        private void InsertRentalReason(string rentalCode, string rentalDesc, string effectiveDate, string language,
            string connString, DateTime lastUpdated)
        {
            var transCodeCon = new SqlConnection(connString);

            try
            {
                transCodeCon.Open();

                var cmdTransCodeCon = new SqlCommand(
                    "INSERT INTO RentalReasons (RentalReasonCode, LanguageCode, EffectiveDate, RentalReason, InsertDate) VALUES (@CODE, @LANGUAGE, @EFFECTIVE, @DESCRIPTION, @INSERTDATE)",
                    transCodeCon);

                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@CODE", SqlDbType.VarChar, 5, rentalCode));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@LANGUAGE", SqlDbType.VarChar, 50, language));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@EFFECTIVE", SqlDbType.VarChar, 25,
                    effectiveDate));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@DESCRIPTION", SqlDbType.VarChar, 256,
                    rentalDesc));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@INSERTDATE", SqlDbType.DateTime, 0,
                    lastUpdated));

                cmdTransCodeCon.ExecuteNonQuery();
            }
            finally
            {
                transCodeCon.Close();
            }
        }

        /// <summary>
        /// Updates the effective date and RentalReason text of an existing code and language, and
        /// restamps InsertDate.
        /// </summary>
        private void UpdateRentalReason(string rentalCode, string rentalDesc, string effectiveDate, string language,
            string connString, DateTime lastUpdated)
        {
            var transCodeConn = new SqlConnection(connString);

            try
            {
                transCodeConn.Open();

                var cmdTransCodeConn = new SqlCommand(
                    "UPDATE RentalReasons SET EffectiveDate = @EFFECTIVE, RentalReason = @DESCRIPTION, InsertDate = @INSERTDATE WHERE RentalReasonCode = @CODE AND LanguageCode = @LANGUAGE",
                    transCodeConn);

                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@CODE", SqlDbType.VarChar, 5, rentalCode));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@LANGUAGE", SqlDbType.VarChar, 10, language));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@EFFECTIVE", SqlDbType.VarChar, 25,
                    effectiveDate));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@DESCRIPTION", SqlDbType.VarChar, 256,
                    rentalDesc));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@INSERTDATE", SqlDbType.DateTime, 0,
                    lastUpdated));

                cmdTransCodeConn.ExecuteNonQuery();
            }
            finally
            {
                transCodeConn.Close();
            }
        }

        #endregion

        #region Net Items

        /********************
        * Net Item Type 
        * ******************/
        private bool NewNetItem(string code, string languageCode, string transCode, string businessUnit,
            string connString)
        {
            // Uses the widest key in this class: net item code, language, transaction type and
            // business unit must all match. The record's TransCode is compared against the
            // TransactionType column.
            var transConn = new SqlConnection(connString);

            try
            {
                transConn.Open();

                var cmdTransConn = new SqlCommand(
                    "SELECT NetItemCode FROM NetItemFields WHERE NetItemCode = @CODE AND TransactionType = @TRANSCODE AND LanguageCode = @LANGUAGE AND BusinessUnit = @BUSINESSUNIT",
                    transConn);

                cmdTransConn.Parameters.Add(DbHelper.CreateParameter("@CODE", SqlDbType.VarChar, 50, code));
                cmdTransConn.Parameters.Add(DbHelper.CreateParameter("@LANGUAGE", SqlDbType.VarChar, 10, languageCode));
                cmdTransConn.Parameters.Add(DbHelper.CreateParameter("@TRANSCODE", SqlDbType.VarChar, 50, transCode));
                cmdTransConn.Parameters.Add(DbHelper.CreateParameter("@BUSINESSUNIT", SqlDbType.VarChar, 5,
                    businessUnit));

                var rdrTransConn = cmdTransConn.ExecuteReader();

                try
                {
                    return rdrTransConn.HasRows;
                }
                finally
                {
                    rdrTransConn.Close();
                }
            }
            catch (Exception ex)
            {
                ModCommon.HandleException(ex, "", connString);
                return false;
            }
            finally
            {
                transConn.Close();
            }
        }

        /// <summary>
        /// Stores one net item with its description, its active status and the four key values. The
        /// business unit is bound as five characters.
        /// </summary>
        private void InsertNetItem(string code, string description, string languageCode, string effectiveDate,
            string transCode,
            string businessUnit, string fieldActiveStatus, string connString, DateTime lastUpdated)
        {
            var transCodeCon = new SqlConnection(connString);

            try
            {
                transCodeCon.Open();

                var cmdTransCodeCon = new SqlCommand(
                    "INSERT INTO NetItemFields (NetItemCode, LanguageCode, EffectiveDate, TransactionType, BusinessUnit, NetItemDescription, FieldActiveStatus, InsertDate) VALUES (@CODE, @LANGUAGE, @EFFECTIVE, @TRANSCODE, @BUSINESSUNIT, @DESCRIPTION, @ACTIVESTATUS, @INSERTDATE)",
                    transCodeCon);

                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@CODE", SqlDbType.VarChar, 50, code));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@LANGUAGE", SqlDbType.VarChar, 10, languageCode));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@EFFECTIVE", SqlDbType.VarChar, 25,
                    effectiveDate));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@DESCRIPTION", SqlDbType.VarChar, 256,
                    description));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@TRANSCODE", SqlDbType.VarChar, 50, transCode));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@BUSINESSUNIT", SqlDbType.VarChar, 5,
                    businessUnit));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@ACTIVESTATUS", SqlDbType.VarChar, 50,
                    fieldActiveStatus));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@INSERTDATE", SqlDbType.DateTime, 0,
                    lastUpdated));

                cmdTransCodeCon.ExecuteNonQuery();
            }
            finally
            {
                transCodeCon.Close();
            }
        }

        /// <summary>
        /// All four key columns appear in the WHERE clause, so only the description, active status,
        /// effective date and InsertDate can change.
        /// </summary>
        private void UpdateNetItem(string code, string description, string languageCode, string effectiveDate,
            string transCode,
            string businessUnit, string fieldActiveStatus, string connString, DateTime lastUpdated)
        {
            var transCodeCon = new SqlConnection(connString);

            try
            {
                transCodeCon.Open();

                var cmdTransCodeCon = new SqlCommand(
                    "UPDATE NetItemFields SET EffectiveDate = @EFFECTIVE, NetItemDescription = @DESCRIPTION, FieldActiveStatus = @ACTIVESTATUS, InsertDate = @INSERTDATE WHERE NetItemCode = @CODE AND LanguageCode = @LANGUAGE AND TransactionType = @TRANSCODE AND BusinessUnit = @BUSINESSUNIT",
                    transCodeCon);

                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@CODE", SqlDbType.VarChar, 50, code));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@LANGUAGE", SqlDbType.VarChar, 10, languageCode));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@EFFECTIVE", SqlDbType.VarChar, 25,
                    effectiveDate));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@DESCRIPTION", SqlDbType.VarChar, 256,
                    description));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@TRANSCODE", SqlDbType.VarChar, 50, transCode));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@BUSINESSUNIT", SqlDbType.VarChar, 5,
                    businessUnit));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@ACTIVESTATUS", SqlDbType.VarChar, 50,
                    fieldActiveStatus));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@INSERTDATE", SqlDbType.DateTime, 0,
                    lastUpdated));

                cmdTransCodeCon.ExecuteNonQuery();
            }
            finally
            {
                transCodeCon.Close();
            }
        }

        #endregion

        #region Data Element

        /**********************
        * Data Element 
        * ******************/
        private bool NewDataElement(string dataElementName, string transCode, string transFlag, string connString)
        {
            // Data elements are matched on element name, transaction code and transaction flag.
            // The name parameter allows up to 255 characters.
            var transConn = new SqlConnection(connString);

            try
            {
                transConn.Open();

                var cmdTransConn = new SqlCommand(
                    "SELECT DataElement, FieldActiveStatus FROM DataElements WHERE DataElement = @DATAELEMENTNAME AND TransCode = @TRANSCODE AND TransFlag = @TRANSFLAG",
                    transConn);

                cmdTransConn.Parameters.Add(DbHelper.CreateParameter("@DATAELEMENTNAME", SqlDbType.VarChar, 255,
                    dataElementName));
                cmdTransConn.Parameters.Add(DbHelper.CreateParameter("@TRANSCODE", SqlDbType.VarChar, 50, transCode));
                cmdTransConn.Parameters.Add(DbHelper.CreateParameter("@TRANSFLAG", SqlDbType.VarChar, 5, transFlag));

                var rdrTransConn = cmdTransConn.ExecuteReader();

                try
                {
                    return rdrTransConn.HasRows;
                }
                finally
                {
                    rdrTransConn.Close();
                }
            }
            catch (Exception ex)
            {
                ModCommon.HandleException(ex, "", connString);
                return false;
            }
            finally
            {
                transConn.Close();
            }
        }

        /// <summary>
        /// Inserts one element for one transaction code and flag pair, with its effective date and
        /// active status as text.
        /// </summary>
        private void InsertDataElement(string dataElementName, string effectiveDate, string transCode, string transFlag,
            string fieldActiveStatus, string connString, DateTime lastUpdated)
        {
            var transCodeCon = new SqlConnection(connString);

            try
            {
                transCodeCon.Open();

                var cmdTransCodeCon = new SqlCommand(
                    "INSERT INTO DataElements (DataElement, TransCode, TransFlag, EffectiveDate, FieldActiveStatus, InsertDate) VALUES (@DATAELEMENTNAME, @TRANSCODE, @TRANSFLAG, @EFFECTIVE, @ACTIVESTATUS, @INSERTDATE)",
                    transCodeCon);

                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@DATAELEMENTNAME", SqlDbType.VarChar, 255,
                    dataElementName));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@EFFECTIVE", SqlDbType.VarChar, 25,
                    effectiveDate));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@TRANSCODE", SqlDbType.VarChar, 50, transCode));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@TRANSFLAG", SqlDbType.VarChar, 5, transFlag));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@ACTIVESTATUS", SqlDbType.VarChar, 50,
                    fieldActiveStatus));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@INSERTDATE", SqlDbType.DateTime, 0,
                    lastUpdated));

                cmdTransCodeCon.ExecuteNonQuery();
            }
            finally
            {
                transCodeCon.Close();
            }
        }

        /// <summary>
        /// Only EffectiveDate, FieldActiveStatus and InsertDate change, because the name, code and
        /// flag form the match.
        /// </summary>
        private void UpdateDataElement(string dataElementName, string effectiveDate, string transCode, string transFlag,
            string fieldActiveStatus, string connString, DateTime lastUpdated)
        {
            var transCodeCon = new SqlConnection(connString);

            try
            {
                transCodeCon.Open();

                var cmdTransCodeCon = new SqlCommand(
                    "UPDATE DataElements SET EffectiveDate = @EFFECTIVE, FieldActiveStatus = @ACTIVESTATUS, InsertDate = @INSERTDATE WHERE DataElement = @DATAELEMENTNAME AND TransCode = @TRANSCODE AND TransFlag = @TRANSFLAG",
                    transCodeCon);

                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@DATAELEMENTNAME", SqlDbType.VarChar, 255,
                    dataElementName));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@EFFECTIVE", SqlDbType.VarChar, 25,
                    effectiveDate));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@TRANSCODE", SqlDbType.VarChar, 50, transCode));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@TRANSFLAG", SqlDbType.VarChar, 5, transFlag));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@ACTIVESTATUS", SqlDbType.VarChar, 50,
                    fieldActiveStatus));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@INSERTDATE", SqlDbType.DateTime, 0,
                    lastUpdated));

                cmdTransCodeCon.ExecuteNonQuery();
            }
            finally
            {
                transCodeCon.Close();
            }
        }

        #endregion

        #region Net Item Additional Fields

        /**************************
        * NetItemAdditionalFields 
        * ************************/
        private bool NewNIAddField(string additionalDesc, string netItem, string businessUnit, string connString)
        {
            // The additional description is part of the match, with the net item code and business
            // unit. A different description is treated as a different row.
            var transConn = new SqlConnection(connString);

            try
            {
                transConn.Open();

                var cmdTransConn = new SqlCommand(
                    "SELECT AdditionalDesc FROM NetItemAdditionalFields WHERE AdditionalDesc = @DESCRIPTION AND NetItemCode = @CODE AND BusinessUnit = @BUSINESSUNIT",
                    transConn);

                cmdTransConn.Parameters.Add(DbHelper.CreateParameter("@DESCRIPTION", SqlDbType.VarChar, 256,
                    additionalDesc));
                cmdTransConn.Parameters.Add(DbHelper.CreateParameter("@CODE", SqlDbType.VarChar, 50, netItem));
                cmdTransConn.Parameters.Add(DbHelper.CreateParameter("@BUSINESSUNIT", SqlDbType.VarChar, 5, businessUnit));

                var rdrTransConn = cmdTransConn.ExecuteReader();

                try
                {
                    return rdrTransConn.HasRows;
                }
                finally
                {
                    rdrTransConn.Close();
                }
            }
            catch (Exception ex)
            {
                ModCommon.HandleException(ex, "", connString);
                return false;
            }
            finally
            {
                transConn.Close();
            }
        }

        /// <summary>
        /// Writes one additional field for a net item in a business unit; the description is stored
        /// in AdditionalDesc.
        /// </summary>
        private void InsertNIAddField(string additionalDesc, string netItem, string businessUnit, string effectiveDate,
            string fieldActiveStatus, string connString, DateTime lastUpdated)
        {
            var transCodeCon = new SqlConnection(connString);

            try
            {
                transCodeCon.Open();

                var cmdTransCodeCon = new SqlCommand(
                    "INSERT INTO NetItemAdditionalFields (AdditionalDesc, NetItemCode, BusinessUnit, EffectiveDate, FieldActiveStatus, InsertDate) VALUES (@DESCRIPTION, @CODE, @BUSINESSUNIT, @EFFECTIVE, @ACTIVESTATUS, @INSERTDATE)",
                    transCodeCon);

                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@DESCRIPTION", SqlDbType.VarChar, 256,
                    additionalDesc));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@EFFECTIVE", SqlDbType.VarChar, 25,
                    effectiveDate));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@CODE", SqlDbType.VarChar, 50, netItem));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@BUSINESSUNIT", SqlDbType.VarChar, 5,
                    businessUnit));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@ACTIVESTATUS", SqlDbType.VarChar, 50,
                    fieldActiveStatus));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@INSERTDATE", SqlDbType.DateTime, 0,
                    lastUpdated));

                cmdTransCodeCon.ExecuteNonQuery();
            }
            finally
            {
                transCodeCon.Close();
            }
        }

        /// <summary>
        /// Since the description is in the key, an update can only move the effective date, the
        /// active status and InsertDate.
        /// </summary>
        private void UpdateNIAddField(string additionalDesc, string netItem, string businessUnit, string effectiveDate,
            string fieldActiveStatus,
            string connString, DateTime lastUpdated)
        {
            var transCodeCon = new SqlConnection(connString);

            try
            {
                transCodeCon.Open();

                var cmdTransCodeCon = new SqlCommand(
                    "UPDATE NetItemAdditionalFields SET EffectiveDate = @EFFECTIVE, FieldActiveStatus = @ACTIVESTATUS, InsertDate = @INSERTDATE WHERE AdditionalDesc = @DESCRIPTION AND NetItemCode = @CODE AND BusinessUnit = @BUSINESSUNIT",
                    transCodeCon);

                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@DESCRIPTION", SqlDbType.VarChar, 256,
                    additionalDesc));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@EFFECTIVE", SqlDbType.VarChar, 25,
                    effectiveDate));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@CODE", SqlDbType.VarChar, 50, netItem));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@BUSINESSUNIT", SqlDbType.VarChar, 5,
                    businessUnit));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@ACTIVESTATUS", SqlDbType.VarChar, 50,
                    fieldActiveStatus));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@INSERTDATE", SqlDbType.DateTime, 0,
                    lastUpdated));

                cmdTransCodeCon.ExecuteNonQuery();
            }
            finally
            {
                transCodeCon.Close();
            }
        }

        #endregion

        #region  Warranty Class By Labor Op

        /***********************
        * Wty Class By Labor Op 
        * ***********************/
        private bool NewWarrantyClassByLaborOp(string code, string businessUnit, string connString)
        {
            // Checks for a row with this code and business unit, both bound as five-character
            // parameters.
            var transConn = new SqlConnection(connString);

            try
            {
                transConn.Open();

                var cmdTransConn = new SqlCommand(
                    "SELECT Code FROM WarrantyClassByLaborOp WHERE Code = @CODE AND BusinessUnit = @BUSINESSUNIT",
                    transConn);

                cmdTransConn.Parameters.Add(DbHelper.CreateParameter("@CODE", SqlDbType.VarChar, 5, code));
                cmdTransConn.Parameters.Add(DbHelper.CreateParameter("@BUSINESSUNIT", SqlDbType.VarChar, 5,
                    businessUnit));

                var rdrTransConn = cmdTransConn.ExecuteReader();

                try
                {
                    return rdrTransConn.HasRows;
                }
                finally
                {
                    rdrTransConn.Close();
                }
            }
            catch (Exception ex)
            {
                ModCommon.HandleException(ex, "", connString);
                return false;
            }
            finally
            {
                transConn.Close();
            }
        }

        private void InsertWarrantyClassByLaborOp(string code, string businessUnit,
            string codeValue, string effectiveDate, string connString, DateTime lastUpdated)
        {
            var transCodeCon = new SqlConnection(connString);

            try
            {
                transCodeCon.Open();

                var cmdTransCodeCon = new SqlCommand(
                    "INSERT INTO WarrantyClassByLaborOp (Code, BusinessUnit, EffectiveDate, CodeValue, InsertDate) VALUES (@CODE, @BUSINESSUNIT, @EFFECTIVE, @DESCRIPTION, @INSERTDATE)",
                    transCodeCon);

                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@CODE", SqlDbType.VarChar, 5, code));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@BUSINESSUNIT", SqlDbType.VarChar, 5,
                    businessUnit));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@DESCRIPTION", SqlDbType.VarChar, 1000,
                    codeValue));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@EFFECTIVE", SqlDbType.VarChar, 25,
                    effectiveDate));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@INSERTDATE", SqlDbType.DateTime, 0,
                    lastUpdated));

                cmdTransCodeCon.ExecuteNonQuery();
            }
            finally
            {
                transCodeCon.Close();
            }
        }

        private void UpdateWarrantyClassByLaborOp(string code, string businessUnit,
            string codeValue, string effectiveDate, string connString, DateTime lastUpdated)
        {
            var transCodeConn = new SqlConnection(connString);

            try
            {
                transCodeConn.Open();
                var cmdTransCodeConn = new SqlCommand(
                    "UPDATE WarrantyClassByLaborOp SET EffectiveDate = @EFFECTIVE, CodeValue = @DESCRIPTION, InsertDate = @INSERTDATE WHERE Code = @CODE AND BusinessUnit = @BUSINESSUNIT",
                    transCodeConn);

                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@CODE", SqlDbType.VarChar, 5, code));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@BUSINESSUNIT", SqlDbType.VarChar, 5,
                    businessUnit));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@DESCRIPTION", SqlDbType.VarChar, 1000,
                    codeValue));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@EFFECTIVE", SqlDbType.VarChar, 25,
                    effectiveDate));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@INSERTDATE", SqlDbType.DateTime, 0,
                    lastUpdated));

                cmdTransCodeConn.ExecuteNonQuery();
            }
            finally
            {
                transCodeConn.Close();
            }
        }

        #endregion

        #region Labor Rate Type

        /***********************
        * Labor Rate Type Processing 
        * ***********************/
        private bool NewLaborRateType(string code, string languageCode, string connString)
        {
            // Looks up LaborRateType by type code and language. The code parameter is declared up
            // to 500 characters.
            var transConn = new SqlConnection(connString);

            try
            {
                transConn.Open();

                var cmdTransConn = new SqlCommand(
                    "SELECT TypeCode FROM LaborRateType WHERE TypeCode = @CODE AND LanguageCode = @LANGUAGE",
                    transConn);

                cmdTransConn.Parameters.Add(DbHelper.CreateParameter("@CODE", SqlDbType.VarChar, 500, code));
                cmdTransConn.Parameters.Add(DbHelper.CreateParameter("@LANGUAGE", SqlDbType.VarChar, 50, languageCode));

                var rdrTransConn = cmdTransConn.ExecuteReader();

                try
                {
                    return rdrTransConn.HasRows;
                }
                finally
                {
                    rdrTransConn.Close();
                }
            }
            catch (Exception ex)
            {
                ModCommon.HandleException(ex, "", connString);
                return false;
            }
            finally
            {
                transConn.Close();
            }
        }

        /// <summary>
        /// Inserts a labor rate type with a description of up to 1000 characters into
        /// TypeDescription.
        /// </summary>
        private void InsertLaborRateType(string code, string description, string languageCode, string effectiveDate,
            string connString, DateTime lastUpdated)
        {
            var transCodeCon = new SqlConnection(connString);

            try
            {
                transCodeCon.Open();

                var cmdTransCodeCon = new SqlCommand(
                    "INSERT INTO LaborRateType (TypeCode, LanguageCode, EffectiveDate, TypeDescription, InsertDate) VALUES (@CODE, @LANGUAGE, @EFFECTIVE, @DESCRIPTION, @INSERTDATE)",
                    transCodeCon);

                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@CODE", SqlDbType.VarChar, 500, code));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@LANGUAGE", SqlDbType.VarChar, 50, languageCode));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@EFFECTIVE", SqlDbType.VarChar, 25,
                    effectiveDate));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@DESCRIPTION", SqlDbType.VarChar, 1000
                    , description));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@INSERTDATE", SqlDbType.DateTime, 0,
                    lastUpdated));

                cmdTransCodeCon.ExecuteNonQuery();
            }
            finally
            {
                transCodeCon.Close();
            }
        }

        /// <summary>
        /// Updates the effective date and TypeDescription of one type code in one language.
        /// </summary>
        private void UpdateLaborRateType(string code, string description, string languageCode, string effectiveDate,
            string connString, DateTime lastUpdated)
        {
            var transCodeConn = new SqlConnection(connString);

            try
            {
                transCodeConn.Open();
                var cmdTransCodeConn = new SqlCommand(
                    "UPDATE LaborRateType SET EffectiveDate = @EFFECTIVE, TypeDescription = @DESCRIPTION, InsertDate = @INSERTDATE WHERE TypeCode = @CODE AND LanguageCode = @LANGUAGE",
                    transCodeConn);

                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@CODE", SqlDbType.VarChar, 500, code));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@LANGUAGE", SqlDbType.VarChar, 50, languageCode));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@EFFECTIVE", SqlDbType.VarChar, 25,
                    effectiveDate));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@DESCRIPTION", SqlDbType.VarChar, 1000,
                    description));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@INSERTDATE", SqlDbType.DateTime, 0,
                    lastUpdated));

                cmdTransCodeConn.ExecuteNonQuery();
            }
            finally
            {
                transCodeConn.Close();
            }
        }

        #endregion

        #region Alerts 

        /********************
        * Alert Processing 
        * *****************/
        private void InsertAlert(string effectiveDate, string language, string businessUnit, string endDate,
            string alertCode, string alertDesc, string severity,
            string connString, DateTime lastUpdated)
        {
            // Alerts have no lookup or update helper; every call adds a new row. Severity is bound
            // through @CODEVALUE into the Severity column. The effective and end dates both go in
            // as text of up to 25 characters.
            var transCodeCon = new SqlConnection(connString);

            try
            {
                transCodeCon.Open();

                var cmdTransCodeCon = new SqlCommand(
                    "INSERT INTO SystemAlerts (EffectiveDate, LanguageCode, BusinessUnit, EndDate, AlertCode, AlertDesc, Severity, InsertDate) VALUES (@EFFECTIVE, @LANGUAGE, @BUSINESSUNIT, @ENDDATE, @CODE, @DESCRIPTION, @CODEVALUE, @INSERTDATE)",
                    transCodeCon);

                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@EFFECTIVE", SqlDbType.VarChar, 25,
                    effectiveDate));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@LANGUAGE", SqlDbType.VarChar, 50, language));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@BUSINESSUNIT", SqlDbType.VarChar, 50,
                    businessUnit));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@ENDDATE", SqlDbType.VarChar, 25,
                    endDate));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@CODE", SqlDbType.VarChar, 50, alertCode));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@DESCRIPTION", SqlDbType.VarChar, 1000,
                    alertDesc));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@CODEVALUE", SqlDbType.VarChar, 1000, severity));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@INSERTDATE", SqlDbType.DateTime, 0,
                    lastUpdated));

                cmdTransCodeCon.ExecuteNonQuery();
            }
            finally
            {
                transCodeCon.Close();
            }
        }

        #endregion

        #region File types

        /********************
        * File Type Processing 
        * *****************/
        private void InsertFileType(string effectiveDate, string fileExt,
            string connString, DateTime lastUpdated)
        {
            // Stores only the extension, its effective date and the run's timestamp. With no
            // existence check, repeated extensions each produce a row unless the table itself
            // refuses them.
            var transCodeCon = new SqlConnection(connString);

            try
            {
                transCodeCon.Open();

                var cmdTransCodeCon = new SqlCommand(
                    "INSERT INTO ValidFileTypes (EffectiveDate, ExtensionCode, InsertDate) VALUES (@EFFECTIVE, @CODE, @INSERTDATE)",
                    transCodeCon);

                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@EFFECTIVE", SqlDbType.VarChar, 25,
                    effectiveDate));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@CODE", SqlDbType.VarChar, 50, fileExt));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@INSERTDATE", SqlDbType.DateTime, 0,
                    lastUpdated));

                cmdTransCodeCon.ExecuteNonQuery();
            }
            finally
            {
                transCodeCon.Close();
            }
        }

        #endregion

        #region Claim Mandatory Attachments 
        /*************************************
        * Claim Mandatory Attachment Processing 
        * ***********************************/

        private void InsertClaimMandatoryAttachment(ClsTransactionCodes newCodes, string effectiveDate, int x,
            string connString, DateTime lastUpdated)
        {
            // Rule ids are one-based positions in the loaded array: the record at index 0 becomes
            // RuleId 1, and index 4 becomes RuleId 5. These ids can restart at 1 on every load
            // because ClaimAttachRules was emptied just before the loop.
            var k = x + 1;

            // The rule row goes in first and unconditionally, so the element and value rows
            // written next can refer to RuleId k.
            InsertClaimAttachRule(effectiveDate, k, connString, lastUpdated);

            // Walks the record's data elements. An empty element array leaves the rule with no
            // elements, and a null one throws on Length and ends the save.
            for (var l = 0; !(l > newCodes.ClaimAttachments[x].DataValues.Length - 1); l++)
            {
                // When this rule already has an element with the same name, that element is
                // skipped together with its values. Values listed under a repeated element name
                // are not merged into the first one.
                if (!NewClaimAttachRuleElement(k, newCodes.ClaimAttachments[x].DataValues[l].ElementName, connString))
                {
                    InsertClaimAttachRuleElement(k, newCodes.ClaimAttachments[x].DataValues[l].ElementName, connString);
                    // Values are checked per rule, element name and value. If an element lists the
                    // value X twice, the second lookup finds the first row and no second row is
                    // written.
                    for (var m = 0; !(m > newCodes.ClaimAttachments[x].DataValues[l].DataValues.Length - 1); m++)
                        if (!NewClaimAttachRuleElementValue(k, newCodes.ClaimAttachments[x].DataValues[l].ElementName,
                            newCodes.ClaimAttachments[x].DataValues[l].DataValues[m].ElementValue, connString))
                            InsertClaimAttachRuleElementValue(k, newCodes.ClaimAttachments[x].DataValues[l].ElementName,
                                newCodes.ClaimAttachments[x].DataValues[l].DataValues[m].ElementValue, connString);
                }
            }
        }

        /// <summary>
        /// Writes the parent rule row with its id, effective date and InsertDate. A duplicate id,
        /// or any other failure, propagates and ends the save.
        /// </summary>
        private void InsertClaimAttachRule(string effectiveDate, int ruleId, string connString, DateTime lastUpdated)
        {
            var transCodeCon = new SqlConnection(connString);

            try
            {
                transCodeCon.Open();

                var cmdTransCodeCon = new SqlCommand(
                    "INSERT INTO ClaimAttachRules (RuleId, EffectiveDate, InsertDate) VALUES (@RULEID, @EFFECTIVE, @INSERTDATE)",
                    transCodeCon);

                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@RULEID", SqlDbType.Int, 0, ruleId));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@EFFECTIVE", SqlDbType.VarChar, 25,
                    effectiveDate));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@INSERTDATE", SqlDbType.DateTime, 0,
                    lastUpdated));

                cmdTransCodeCon.ExecuteNonQuery();
            }
            finally
            {
                transCodeCon.Close();
            }
        }

        /// <summary>
        /// Unlike the code lookups, a failure here is swallowed without calling
        /// ModCommon.HandleException and reported as absent, so the element insert that follows
        /// runs anyway.
        /// </summary>
        private bool NewClaimAttachRuleElement(int ruleId, string elementName, string connString)
        {
            var transConn = new SqlConnection(connString);

            try
            {
                transConn.Open();

                var cmdTransConn = new SqlCommand(
                    "Select * FROM ClaimAttachRules_DataElement where RuleId = @RULEID AND FieldName = @CODE",
                    transConn);

                cmdTransConn.Parameters.Add(DbHelper.CreateParameter("@RULEID", SqlDbType.Int, 0, ruleId));
                cmdTransConn.Parameters.Add(DbHelper.CreateParameter("@CODE", SqlDbType.VarChar, 50, elementName));

                var rdrTransConn = cmdTransConn.ExecuteReader();

                try
                {
                    return rdrTransConn.HasRows;
                }
                finally
                {
                    rdrTransConn.Close();
                }
            }
            catch
            {
                return false;
            }
            finally
            {
                transConn.Close();
            }
        }

        /// <summary>
        /// Element rows hold only the rule id and field name; they get no effective date or
        /// InsertDate of their own.
        /// </summary>
        private void InsertClaimAttachRuleElement(int ruleId, string elementName, string connString)
        {
            var transCodeCon = new SqlConnection(connString);

            try
            {
                transCodeCon.Open();

                var cmdTransCodeCon = new SqlCommand(
                    "INSERT INTO ClaimAttachRules_DataElement (RuleId, FieldName) VALUES (@RULEID, @CODE)",
                    transCodeCon);

                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@RULEID", SqlDbType.Int, 0, ruleId));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@CODE", SqlDbType.VarChar, 50, elementName));

                cmdTransCodeCon.ExecuteNonQuery();
            }
            finally
            {
                transCodeCon.Close();
            }
        }

        /// <summary>
        /// Matches a stored value on all three columns: rule id, field name and field value, the
        /// last two as VarChar of size 50.
        /// </summary>
        private bool NewClaimAttachRuleElementValue(int ruleId, string elementName, string elementValue,
            string connString)
        {
            var transConn = new SqlConnection(connString);

            try
            {
                transConn.Open();

                var cmdTransConn = new SqlCommand(
                    "Select * FROM ClaimAttachRules_DataElement_Value where RuleId = @RULEID AND FieldName = @CODE AND FieldValue = @CODEVALUE",
                    transConn);

                cmdTransConn.Parameters.Add(DbHelper.CreateParameter("@RULEID", SqlDbType.Int, 0, ruleId));
                cmdTransConn.Parameters.Add(DbHelper.CreateParameter("@CODE", SqlDbType.VarChar, 50, elementName));
                cmdTransConn.Parameters.Add(DbHelper.CreateParameter("@CODEVALUE", SqlDbType.VarChar, 50, elementValue));

                var rdrTransConn = cmdTransConn.ExecuteReader();

                try
                {
                    return rdrTransConn.HasRows;
                }
                finally
                {
                    rdrTransConn.Close();
                }
            }
            catch
            {
                return false;
            }
            finally
            {
                transConn.Close();
            }
        }

        /// <summary>
        /// Writes one allowed value for a rule's element. The row carries no date, and it depends
        /// on the element row written just before it for the same rule.
        /// </summary>
        private void InsertClaimAttachRuleElementValue(int ruleId, string elementName, string elementValue,
            string connString)
        {
            var transCodeCon = new SqlConnection(connString);

            try
            {
                transCodeCon.Open();

                var cmdTransCodeCon = new SqlCommand(
                    "INSERT INTO ClaimAttachRules_DataElement_Value (RuleId, FieldName, FieldValue) VALUES (@RULEID, @CODE, @CODEVALUE)",
                    transCodeCon);

                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@RULEID", SqlDbType.Int, 0, ruleId));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@CODE", SqlDbType.VarChar, 50, elementName));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@CODEVALUE", SqlDbType.VarChar, 50, elementValue));

                cmdTransCodeCon.ExecuteNonQuery();
            }
            finally
            {
                transCodeCon.Close();
            }
        }

        #endregion

        #region PRA Mandatory Attachments
        /*************************************
        * PRA Mandatory Attachment Processing 
        * ***********************************/

        private void InsertPRAMandatoryAttachment(ClsTransactionCodes newCodes, string effectiveDate, int x,
            string connString, DateTime lastUpdated)
        {
            // PRA rules use the same scheme as claim rules but with their own three tables. The
            // rule at array index x gets RuleId x plus one, starting again at 1 for each file.
            int k = x + 1;
            // The rule row is written before its elements so that they can refer to RuleId k.
            InsertPRAAttachRule(effectiveDate, k, connString, lastUpdated);

            // An element array of length zero leaves the PRA rule without elements; the loop runs
            // once per element name.
            for (int l = 0; !(l > newCodes.PRAAttachments[x].DataValues.Length - 1); l++)
            {
                // When a repeated element name is found under the same rule, the element and all
                // of its listed values are passed over.
                if (!NewPraAttachRuleElement(k, newCodes.PRAAttachments[x].DataValues[l].ElementName, connString))
                {
                    InsertPraAttachRuleElement(k, newCodes.PRAAttachments[x].DataValues[l].ElementName, connString);
                    // Runs only for an element that was just inserted, walking its values in array
                    // order.
                    for (int m = 0; !(m > newCodes.PRAAttachments[x].DataValues[l].DataValues.Length - 1); m++)
                    {
                        // Each value is written once per rule and element. A repeated value finds
                        // the earlier row and is not written again.
                        if (!NewPraAttachRuleElementValue(k, newCodes.PRAAttachments[x].DataValues[l].ElementName,
                            newCodes.PRAAttachments[x].DataValues[l].DataValues[m].ElementValue, connString))
                        {
                            InsertPraAttachRuleElementValue(k, newCodes.PRAAttachments[x].DataValues[l].ElementName,
                                newCodes.PRAAttachments[x].DataValues[l].DataValues[m].ElementValue, connString);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Inserts the PRA parent rule with its id, effective date and the run's timestamp. Any
        /// failure propagates to ProcessCodes.
        /// </summary>
        private void InsertPRAAttachRule(string effectiveDate, int ruleId, string connString, DateTime lastUpdated)
        {
            var transCodeCon = new SqlConnection(connString);

            try
            {
                transCodeCon.Open();

                var cmdTransCodeCon = new SqlCommand(
                    "INSERT INTO PRAAttachRules (RuleId, EffectiveDate, InsertDate) VALUES (@RULEID, @EFFECTIVE, @INSERTDATE)",
                    transCodeCon);

                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@RULEID", SqlDbType.Int, 0, ruleId));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@EFFECTIVE", SqlDbType.VarChar, 25,
                    effectiveDate));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@INSERTDATE", SqlDbType.DateTime, 0,
                    lastUpdated));

                cmdTransCodeCon.ExecuteNonQuery();
            }
            finally
            {
                transCodeCon.Close();
            }
        }

        /// <summary>
        /// A lookup failure here returns false without reporting, so the caller goes on to insert
        /// the element.
        /// </summary>
        private bool NewPraAttachRuleElement(int ruleId, string elementName, string connString)
        {
            var transConn = new SqlConnection(connString);

            try
            {
                transConn.Open();

                var cmdTransConn = new SqlCommand(
                    "Select * FROM PRAAttachRules_DataElement where RuleId = @RULEID AND FieldName = @CODE",
                    transConn);

                cmdTransConn.Parameters.Add(DbHelper.CreateParameter("@RULEID", SqlDbType.Int, 0, ruleId));
                cmdTransConn.Parameters.Add(DbHelper.CreateParameter("@CODE", SqlDbType.VarChar, 50, elementName));

                var rdrTransConn = cmdTransConn.ExecuteReader();

                try
                {
                    return rdrTransConn.HasRows;
                }
                finally
                {
                    rdrTransConn.Close();
                }
            }
            catch
            {
                return false;
            }
            finally
            {
                transConn.Close();
            }
        }

        /// <summary>
        /// Stores the rule id and field name only. The element's values are added separately
        /// afterwards.
        /// </summary>
        private void InsertPraAttachRuleElement(int ruleId, string elementName, string connString)
        {
            var transCodeCon = new SqlConnection(connString);

            try
            {
                transCodeCon.Open();

                var cmdTransCodeCon = new SqlCommand(
                    "INSERT INTO PRAAttachRules_DataElement (RuleId, FieldName) VALUES (@RULEID, @CODE)",
                    transCodeCon);

                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@RULEID", SqlDbType.Int, 0, ruleId));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@CODE", SqlDbType.VarChar, 50, elementName));

                cmdTransCodeCon.ExecuteNonQuery();
            }
            finally
            {
                transCodeCon.Close();
            }
        }

        /// <summary>
        /// Matches a PRA value on rule id, field name and field value.
        /// </summary>
        private bool NewPraAttachRuleElementValue(int ruleId, string elementName, string elementValue,
            string connString)
        {
            var transConn = new SqlConnection(connString);

            try
            {
                transConn.Open();

                var cmdTransConn = new SqlCommand(
                    "Select * FROM PRAAttachRules_DataElement_Value where RuleId = @RULEID AND FieldName = @CODE AND FieldValue = @CODEVALUE",
                    transConn);

                cmdTransConn.Parameters.Add(DbHelper.CreateParameter("@RULEID", SqlDbType.Int, 0, ruleId));
                cmdTransConn.Parameters.Add(DbHelper.CreateParameter("@CODE", SqlDbType.VarChar, 50, elementName));
                cmdTransConn.Parameters.Add(DbHelper.CreateParameter("@CODEVALUE", SqlDbType.VarChar, 50, elementValue));

                var rdrTransConn = cmdTransConn.ExecuteReader();

                try
                {
                    return rdrTransConn.HasRows;
                }
                finally
                {
                    rdrTransConn.Close();
                }
            }
            catch
            {
                return false;
            }
            finally
            {
                transConn.Close();
            }
        }

        /// <summary>
        /// Adds one PRA value row for an element that already exists under this rule.
        /// </summary>
        private void InsertPraAttachRuleElementValue(int ruleId, string elementName, string elementValue,
            string connString)
        {
            var transCodeCon = new SqlConnection(connString);

            try
            {
                transCodeCon.Open();

                var cmdTransCodeCon = new SqlCommand(
                    "INSERT INTO PRAAttachRules_DataElement_Value (RuleId, FieldName, FieldValue) VALUES (@RULEID, @CODE, @CODEVALUE)",
                    transCodeCon);

                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@RULEID", SqlDbType.Int, 0, ruleId));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@CODE", SqlDbType.VarChar, 50, elementName));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@CODEVALUE", SqlDbType.VarChar, 50, elementValue));

                cmdTransCodeCon.ExecuteNonQuery();
            }
            finally
            {
                transCodeCon.Close();
            }
        }

        #endregion

        #region FreightPostageCode
        /*********************************
        * Freight Postage Code Processing 
        * ******************************/

        private bool NewFreightPostageCode(string code, string languageCode, string connString)
        {
            // The code parameter is declared up to 500 characters. Like the attachment lookups, a
            // failure is swallowed and counted as absent.
            var transConn = new SqlConnection(connString);

            try
            {
                transConn.Open();

                var cmdTransConn = new SqlCommand(
                    "SELECT FPCode FROM FreightPostageCodes WHERE FPCode = @CODE AND LanguageCode = @LANGUAGE",
                    transConn);

                cmdTransConn.Parameters.Add(DbHelper.CreateParameter("@CODE", SqlDbType.VarChar, 500, code));
                cmdTransConn.Parameters.Add(DbHelper.CreateParameter("@LANGUAGE", SqlDbType.VarChar, 50, languageCode));

                var rdrTransConn = cmdTransConn.ExecuteReader();

                try
                {
                    return rdrTransConn.HasRows;
                }
                finally
                {
                    rdrTransConn.Close();
                }
            }
            catch
            {
                // Returning false here sends the record to InsertFreightPostageCode.
                return false;
            }
            finally
            {
                transConn.Close();
            }
        }

        /// <summary>
        /// Stores a freight postage code with a description of up to 1000 characters in
        /// FPDescription.
        /// </summary>
        private void InsertFreightPostageCode(string code, string description, string languageCode,
            string effectiveDate, string connString, DateTime lastUpdated)
        {
            var transCodeCon = new SqlConnection(connString);

            try
            {
                transCodeCon.Open();

                var cmdTransCodeCon = new SqlCommand(
                    "INSERT INTO FreightPostageCodes (FPCode, LanguageCode, EffectiveDate, FPDescription, InsertDate) VALUES (@CODE, @LANGUAGE, @EFFECTIVE, @DESCRIPTION, @INSERTDATE)",
                    transCodeCon);

                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@CODE", SqlDbType.VarChar, 500, code));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@LANGUAGE", SqlDbType.VarChar, 50, languageCode));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@EFFECTIVE", SqlDbType.VarChar, 25,
                    effectiveDate));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@DESCRIPTION", SqlDbType.VarChar, 1000,
                    description));
                cmdTransCodeCon.Parameters.Add(DbHelper.CreateParameter("@INSERTDATE", SqlDbType.DateTime, 0,
                    lastUpdated));

                cmdTransCodeCon.ExecuteNonQuery();
            }
            finally
            {
                transCodeCon.Close();
            }
        }

        /// <summary>
        /// Updates the description, effective date and InsertDate of one freight postage code in
        /// one language.
        /// </summary>
        private void UpdateFreightPostageCode(string code, string description, string languageCode,
            string effectiveDate, string connString, DateTime lastUpdated)
        {
            var transCodeConn = new SqlConnection(connString);

            try
            {
                transCodeConn.Open();
                var cmdTransCodeConn = new SqlCommand(
                    "UPDATE FreightPostageCodes SET EffectiveDate = @EFFECTIVE, FPDescription = @DESCRIPTION, InsertDate = @INSERTDATE WHERE FPCode = @CODE AND LanguageCode = @LANGUAGE",
                    transCodeConn);

                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@CODE", SqlDbType.VarChar, 500, code));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@LANGUAGE", SqlDbType.VarChar, 50, languageCode));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@EFFECTIVE", SqlDbType.VarChar, 25,
                    effectiveDate));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@DESCRIPTION", SqlDbType.VarChar, 1000,
                    description));
                cmdTransCodeConn.Parameters.Add(DbHelper.CreateParameter("@INSERTDATE", SqlDbType.DateTime, 0,
                    lastUpdated));

                cmdTransCodeConn.ExecuteNonQuery();
            }
            finally
            {
                transCodeConn.Close();
            }
        }
        #endregion
    }
}
