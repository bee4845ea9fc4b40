/*
 * Copies a parsed transaction summary into SQL Server tables, walking its nesting from service
 * advisory through dispositions, repair orders, warranty claim responses and jobs down to each
 * job's taxes, adjustment reasons and disposition reasons. At each level an existence query on its
 * own connection decides between an UPDATE and an INSERT on a key built from process date, RO
 * number, open date, BAC, OEM claim number and version, so processing the same data again rewrites
 * rows instead of adding them. The summary sits in a static field, and every helper reaches its
 * data only through loop indexes passed down, so ProcessTransSummary must be the entry point and
 * two runs must not overlap. Each disposition reason write also pushes job status and claim
 * version into RepairOrderJob and WarrantyClaim. Each newly inserted job line is also sent to a
 * DMSAccess object created in a separate application domain.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

namespace TALRARA
{
    /// <summary>
    /// Holds only static members and no instance state; every routine other than
    /// ProcessTransSummary is reached, directly or through another routine, from that entry point.
    /// </summary>
    class modTransSum
    {
        /// <summary>
        /// The summary being imported. ProcessTransSummary sets it, and every process, insert and
        /// update routine then reads it through the index arguments x, y, r, w, j and t, which
        /// select the service advisory, disposition, repair order, claim response, job and child
        /// item. It is never cleared, so it keeps pointing at the last summary processed. A second
        /// call made while a first is still running would swap it out from under the running loops.
        /// </summary>
        private static clsRTransSum _summary;

        #region "Methods"

        /// <summary>
        /// Entry point. Stores the summary in the static field and then handles each service
        /// advisory in array order, but only when its BAC is found in BACInfo. Advisories whose BAC
        /// is unknown are skipped without any report from this method. Each accepted advisory is
        /// passed on by its index, never as an object, because the helpers re-read everything
        /// through _summary.
        /// </summary>
        internal static void ProcessTransSummary(TALRARA.clsRTransSum summary)
        {
            // With no ServiceAdvisory array the call does nothing at all, and _summary keeps
            // whatever summary an earlier call left in it.
            if (summary.ServiceAdvisory != null)
            {
                _summary = summary;

                // This condition is the same as i < Length, so an empty array runs zero
                // iterations. The same loop shape is used at every level below.
                for (int i = 0; _summary.ServiceAdvisory.Length > i; i++)
                {
                    // BACExists runs a query on its own connection. If that query throws, the
                    // failure is reported and the method returns false, so a database error here
                    // skips the advisory just as a missing BAC would.
                    if(BACExists(_summary.ServiceAdvisory[i].BAC.ToString()))
                        ProcessTransactionSummary(_summary.ServiceAdvisory[i].BAC, i);
                }
            }
        }

        /// <summary>
        /// Walks dispositions, then repair orders, then warranty claim responses of one advisory.
        /// It opens one connection for each claim response and hands that connection to the insert,
        /// update and job routines. Any null array at a level quietly ends the walk for that
        /// branch. Failures are contained per claim response: an exception while writing one
        /// response is reported, and the loops go on with the next response, so one bad record
        /// never stops the rest of the file.
        /// </summary>
        private static void ProcessTransactionSummary(string BAC, int ServAdvIndex)//Process the Transaction Summary section from the xml file
        {
            if (_summary.ServiceAdvisory[ServAdvIndex].Dispositions != null)
            {
                for (int l = 0; _summary.ServiceAdvisory[ServAdvIndex].Dispositions.Length > l; l++)
                {
                    // The process date is taken from the disposition, so every repair order and
                    // claim under this disposition shares it as part of their row keys.
                    string ProcessDate = _summary.ServiceAdvisory[ServAdvIndex].Dispositions[l].ProcessDate;

                    if (_summary.ServiceAdvisory[ServAdvIndex].Dispositions[l].RepairOrder != null)
                    {
                        for (int RONum = 0; _summary.ServiceAdvisory[ServAdvIndex].Dispositions[l].RepairOrder.Length > RONum; RONum++)
                        {
                            // The repair order's JobCardNum is used as the RO number. It travels
                            // through every helper under the parameter name RONum and becomes the
                            // RONum column in every table written below.
                            string RO = _summary.ServiceAdvisory[ServAdvIndex].Dispositions[l].RepairOrder[RONum].JobCardNum;
                            string ROOpenDate = _summary.ServiceAdvisory[ServAdvIndex].Dispositions[l].RepairOrder[RONum].ROOpenedDate;

                            if (_summary.ServiceAdvisory[ServAdvIndex].Dispositions[l].RepairOrder[RONum].WarrantyClaimResponses != null)
                            {
                                for (int ClaimResp = 0; _summary.ServiceAdvisory[ServAdvIndex].Dispositions[l].RepairOrder[RONum].WarrantyClaimResponses.Length > ClaimResp; ClaimResp++)
                                {
                                    // The claim number and ClaimVersionNumber stay strings at this
                                    // point. The insert and update routines parse the version to
                                    // an int, while the existence checks bind it as text.
                                    string OEMClaim = _summary.ServiceAdvisory[ServAdvIndex].Dispositions[l].RepairOrder[RONum].WarrantyClaimResponses[ClaimResp].OEMClaimNum;
                                    string OEMVersion = _summary.ServiceAdvisory[ServAdvIndex].Dispositions[l].RepairOrder[RONum].WarrantyClaimResponses[ClaimResp].ClaimVersionNumber;

                                    // A new connection is created for each claim response and
                                    // disposed at the end of this block. The existence checks
                                    // called inside do not use it; each of them opens its own.
                                    using (SqlConnection conn = new SqlConnection(GWMConfigManager.ConnectionString))
                                    {
                                        // The outer try catches failures of conn.Open. The inner
                                        // try catches failures in the existence check, in the
                                        // summary write and anywhere in ProcessJobs, including
                                        // failures that rise from the claim-sync helpers, which
                                        // have no handlers of their own.
                                        try
                                        {
                                            conn.Open();

                                            try
                                            {
                                                // An existing TransactionSummary row with the same
                                                // six key values is overwritten. Otherwise a new row
                                                // is inserted. ProcessJobs follows in both branches,
                                                // so job lines are always handled after the header
                                                // row for this response has been written.
                                                if (TransSummaryExists(ProcessDate, RO, ROOpenDate, BAC, OEMClaim, OEMVersion))
                                                {
                                                    UpdateTransSummary(ProcessDate, RO, ROOpenDate, BAC, OEMClaim, OEMVersion, ServAdvIndex, l, RONum, ClaimResp, conn);
                                                    ProcessJobs(ProcessDate, RO, ROOpenDate, BAC, OEMClaim, OEMVersion, ServAdvIndex, l, RONum, ClaimResp, conn);
                                                }
                                                else
                                                {
                                                    // If this insert throws, control jumps to the catch
                                                    // below and ProcessJobs is skipped for this
                                                    // response, so none of its job lines, taxes or
                                                    // reasons are written in that run.
                                                    InsertTransSummary(ProcessDate, RO, ROOpenDate, BAC, OEMClaim, OEMVersion, ServAdvIndex, l, RONum, ClaimResp, conn);
                                                    ProcessJobs(ProcessDate, RO, ROOpenDate, BAC, OEMClaim, OEMVersion, ServAdvIndex, l, RONum, ClaimResp, conn);
                                                }
                                            }
                                            catch (Exception exc)
                                            {
                                                // The context text has the form "ProcessDate, (RO
                                                // ROOpenDate)". For example, process date P, RO 123
                                                // and open date D give "P, (123 D)". The same
                                                // pattern is used by most existence checks, so
                                                // reports can be matched to a repair order.
                                                modComm.HandleException(exc, ProcessDate + ", (" + RO + " " + ROOpenDate + ")");
                                            }
                                        }
                                        catch (Exception exc)
                                        {
                                            modComm.HandleException(exc, ProcessDate + ", (" + RO + " " + ROOpenDate + ")");
                                        }
                                        finally
                                        {
                                            // The connection is closed explicitly here, and the
                                            // enclosing using then disposes it. Closing a
                                            // connection that never opened does not throw, so this
                                            // is harmless when Open itself failed.
                                            conn.Close();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }//ProcessTransactionSummary

        /// <summary>
        /// Handles every job of one claim response. Each job line is upserted by JobNum, and then
        /// its taxes, adjustment reasons and disposition reasons are upserted in that order, all
        /// through the shared connection. Only when the line was missing and had to be inserted
        /// does the method also total the job's adjustments and taxes and call
        /// WriteFactoryReceivable. A job that already has a TransSumLine row is therefore never
        /// sent to that receivable writer again when the file is reprocessed.
        /// </summary>
        private static void ProcessJobs(string ProcessDate, string RONum, string ROOpenedDate, string BAC, string OEMClaim, string OEMVersion, int x, int y, int r, int w, SqlConnection conn)//Process the jobs sections from the xml file
        {
            if (_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList != null)
            {
                for (int j = 0; _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList.Length > j; j++)
                {
                    // JobNumber stays a string for the existence checks. The insert and update
                    // routines parse it to an int and fall back to 0 when it is not numeric.
                    string JobNum = _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].JobNumber;
                    
                    // The check uses the seven-part key, which is the header key plus the job
                    // number, and runs on a fresh connection of its own.
                    if (TransSumLineExists(ProcessDate, RONum, ROOpenedDate, BAC, OEMClaim, OEMVersion, JobNum))
                    {
                        UpdateTransSumLine(ProcessDate, RONum, ROOpenedDate, BAC, OEMClaim, OEMVersion, JobNum, x, y, r, w, j, conn);
                        // Child sections are rewritten every time their job is seen, even when the
                        // job line already existed, so changed taxes or reasons in a later file
                        // overwrite the stored ones.
                        ProcessTaxes(ProcessDate, RONum, ROOpenedDate, BAC, OEMClaim, OEMVersion, JobNum, x, y, r, w, j, conn);
                        ProcessAdjustReason(ProcessDate, RONum, ROOpenedDate, BAC, OEMClaim, OEMVersion, JobNum, x, y, r, w, j, conn);
                        ProcessDispositionReason(ProcessDate, RONum, ROOpenedDate, BAC, OEMClaim, OEMVersion, JobNum, x, y, r, w, j, conn);
                    }
                    else
                    {
                        // The insert path writes the same child sections as the update path. After
                        // that it adds the factory receivable step, which is the only thing that
                        // differs between the two branches.
                        InsertTransSumLine(ProcessDate, RONum, ROOpenedDate, BAC, OEMClaim, OEMVersion, JobNum, x, y, r, w, j, conn);
                        ProcessTaxes(ProcessDate, RONum, ROOpenedDate, BAC, OEMClaim, OEMVersion, JobNum, x, y, r, w, j, conn);
                        ProcessAdjustReason(ProcessDate, RONum, ROOpenedDate, BAC, OEMClaim, OEMVersion, JobNum, x, y, r, w, j, conn);
                        ProcessDispositionReason(ProcessDate, RONum, ROOpenedDate, BAC, OEMClaim, OEMVersion, JobNum, x, y, r, w, j, conn);

                        // A new application domain is created for each newly inserted job and
                        // unloaded once the receivable write has been attempted. Whatever that
                        // code loads therefore lives only for the duration of this one job.
                        AppDomain domain = AppDomain.CreateDomain("Read DMS Files");

                        string fullName = typeof(TALRARA.DMS.DMSAccess).FullName;

                        if (fullName != null)
                        {
                            // Creates a DMSAccess inside the new domain from this same executing
                            // assembly, found by its full assembly name, and returns it as a
                            // usable reference. The cast requires the unwrapped object to be
                            // usable as a DMSAccess in this domain.
                            TALRARA.DMS.DMSAccess access = (TALRARA.DMS.DMSAccess)domain.CreateInstanceAndUnwrap(System.Reflection.Assembly.GetExecutingAssembly().FullName, fullName);

                            // Both accumulators start at zero, so a job without adjustment reasons
                            // sends 0 for each of them.
                            decimal Deductable = 0;
                            decimal Parts = 0;

                            if (_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].AdjustmentReasons != null)
                            {
                                for (int h = 0; h < _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].AdjustmentReasons.Length; h++)
                                {
                                    // Adjustment amounts are split into two buckets. Reasons
                                    // "Customer Participation" and "Deductible" go to Deductable;
                                    // any other reason text goes to Parts. For example, Deductible
                                    // 50, Customer Participation 25 and one other reason of 10
                                    // give Deductable 75 and Parts 10. The match is exact and
                                    // case-sensitive, so any other spelling lands in Parts.
                                    switch (_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].AdjustmentReasons[h].AdjustedReason)
                                    {
                                        case "Customer Participation":
                                        case "Deductible":
                                            Deductable += _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].AdjustmentReasons[h].AdjustedAmt;
                                            break;
                                        default:
                                            Parts += _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].AdjustmentReasons[h].AdjustedAmt;
                                            break;
                                    }
                                }
                            }

                            // Only tax entries whose TaxType is exactly "Total" are summed; every
                            // other type is ignored here, even though ProcessTaxes stores all of
                            // them. Two "Total" entries of 5 and 3 give 8, and a job with no
                            // "Total" entry sends 0.
                            decimal TaxAmount = 0;
                            
                            if (_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].Taxes != null)
                            {
                                for (int h = 0; h < _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].Taxes.Length; h++)
                                {
                                    switch (_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].Taxes[h].TaxType)
                                    {
                                        case "Total":
                                            TaxAmount += _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].Taxes[h].TaxAmt;
                                            break;
                                    }
                                }
                            }

                            // All the arguments, including DispositionReasons[0], are evaluated
                            // inside this try. Any failure while reading them is therefore
                            // reported exactly like a failure inside WriteFactoryReceivable, and
                            // processing then moves on to the next job.
                            try
                            {
                                // The status sent is the one from the first disposition reason in
                                // the job's list. The amounts come straight from the job,
                                // alongside the three totals computed above and the claim type of
                                // the parent response.
                                access.WriteFactoryReceivable(ProcessDate, RONum, ROOpenedDate, BAC, JobNum, OEMClaim, OEMVersion,
                                                                  _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].DispositionReasons[0].Status,
                                                                  Parts,
                                                                  TaxAmount,
                                                                  Deductable,
                                                                  _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].ApprovedAmt,
                                                                  _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].LaborAmt, 
                                                                  _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].PartsAmt,
                                                                  _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].OtherAmt,
                                                                  _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].PartHandlingAmt,
                                                                  _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].ClaimType,
                                                                  _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].PartsReturnInd);
                            }
                            catch (Exception exc)
                            {
                                // Unlike every other handler in this class, this one passes false
                                // as a third argument to HandleException and uses a fixed context
                                // string, so its reports do not name the RO.
                                modComm.HandleException(exc, "WriteFactoryReceivable", false);
                            }
                        }

                        // The domain is unloaded outside the try above, so a failed receivable
                        // write still releases it. Unloading also ends the DMSAccess instance
                        // created inside it.
                        AppDomain.Unload(domain);
                    }
                }
            }
        }//ProcessJobs

        /// <summary>
        /// Upserts each tax entry of one job into TransSumLineTax. A tax is identified by the job
        /// key plus TaxType and TaxTypeId, so two entries in the same job that share both values
        /// are written to the same row, and the later entry overwrites the earlier. A null Taxes
        /// array writes nothing and deletes nothing.
        /// </summary>
        private static void ProcessTaxes(string ProcessDate, string RONum, string ROOpenedDate, string BAC, string OEMClaim, string OEMVersion, string JobNum, int x, int y, int r, int w, int j, SqlConnection conn)//Process the Taxes section from the xml file
        {
            if (_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].Taxes != null)
            {
                for (int t = 0; _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].Taxes.Length > t; t++)
                {
                    string TaxType = _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].Taxes[t].TaxType;
                    string TaxTypeId = _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].Taxes[t].TaxTypeId;

                    // The check runs on its own connection. If it throws, it returns false after
                    // reporting, and the insert below is tried instead.
                    if (TransSumLineTaxExists(ProcessDate, RONum, ROOpenedDate, BAC, OEMClaim, OEMVersion, JobNum, TaxType, TaxTypeId))
                    {
                        UpdateTransSumLineTax(ProcessDate, RONum, ROOpenedDate, BAC, OEMClaim, OEMVersion, JobNum, TaxType, TaxTypeId, x, y, r, w, j, t, conn);
                    }
                    else
                    {
                        InsertTransSumLineTax(ProcessDate, RONum, ROOpenedDate, BAC, OEMClaim, OEMVersion, JobNum, TaxType, TaxTypeId, x, y, r, w, j, t, conn);
                    }
                }
            }
        }

        /// <summary>
        /// Upserts the job's adjustment reasons into AdjustReason. Nothing in a reason's content
        /// identifies its row; it is matched purely by its position in the list. Reasons already
        /// stored beyond the current list length are left untouched, because only indexes present
        /// in the file are visited.
        /// </summary>
        private static void ProcessAdjustReason(string ProcessDate, string RONum, string ROOpenedDate, string BAC, string OEMClaim, string OEMVersion, string JobNum, int x, int y, int r, int w, int j, SqlConnection conn)//Process the AdjustmentReasons section from the xml file
        {
            if (_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].AdjustmentReasons != null)
            {
                for (int ar = 0; _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].AdjustmentReasons.Length > ar; ar++)
                {
                    // ReasonID is the reason's one-based position in the file. For example, the
                    // third entry gets ReasonID 3. If a later file reorders the reasons, each row
                    // is overwritten by whatever reason now sits at its position.
                    int ReasonID = ar + 1;
                    
                    if (AdjustReasonExists(ProcessDate, RONum, ROOpenedDate, BAC, OEMClaim, OEMVersion, JobNum, ReasonID))
                    {
                        UpdateAdjustReason(ProcessDate, RONum, ROOpenedDate, BAC, OEMClaim, OEMVersion, JobNum, ReasonID, x, y, r, w, j, ar, conn);
                    }
                    else
                    {
                        InsertAdjustReason(ProcessDate, RONum, ROOpenedDate, BAC, OEMClaim, OEMVersion, JobNum, ReasonID, x, y, r, w, j, ar, conn);
                    }
                }
            }
        }

        /// <summary>
        /// Upserts the job's disposition reasons by one-based position, exactly as
        /// ProcessAdjustReason does for adjustments. Both the insert and the update routine then
        /// call Update_Claim. A job with several disposition reasons therefore syncs job status and
        /// claim version once per reason, and the status that remains stored is the one from the
        /// last reason in the list.
        /// </summary>
        private static void ProcessDispositionReason(string ProcessDate, string RONum, string ROOpenedDate, string BAC, string OEMClaim, string OEMVersion, string JobNum, int x, int y, int r, int w, int j, SqlConnection conn)//Process the DispostionReasons section from the xml file
        {
            if (_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].DispositionReasons != null)
            {
                for (int dr = 0; _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].DispositionReasons.Length > dr; dr++)
                {
                    // Position-based identity again: the first disposition reason is ReasonID 1,
                    // the second is ReasonID 2, and so on.
                    int ReasonID = dr + 1;

                    if (DispositionReasonExists(ProcessDate, RONum, ROOpenedDate, BAC, OEMClaim, OEMVersion, JobNum, ReasonID))
                    {
                        UpdateDispositionReason(ProcessDate, RONum, ROOpenedDate, BAC, OEMClaim, OEMVersion, JobNum, ReasonID, x, y, r, w, j, dr, conn);
                    }
                    else
                    {
                        InsertDispositionReason(ProcessDate, RONum, ROOpenedDate, BAC, OEMClaim, OEMVersion, JobNum, ReasonID, x, y, r, w, j, dr, conn);
                    }
                }
            }
        }

        /// <summary>
        /// Carries a disposition result over to the job and claim tables. Nothing happens unless
        /// the job already exists in RepairOrderJob. When it does, the job's status is updated
        /// first. Then the claim record is chosen in order of preference: a WarrantyClaim row with
        /// this claim number gets a newer version; failing that, a row with an empty claim number
        /// is filled in with the claim number and version; failing both, a new WarrantyClaim row is
        /// inserted. Each step opens its own connection.
        /// </summary>
        private static void Update_Claim(string RONum, DateTime OpenDate, string BAC, int LineNum, string OEMClaim, int VersionNum, string Status)
        {
            // Starts empty and is filled through the ref argument of FindWarrantyClaimRecord. It
            // stays empty when no row matches, or when the stored version is NULL, because DBNull
            // reads back as an empty string.
            string OldVersionNum = string.Empty;

            // ClaimSubmitted returns false both when the job row is missing and when its query
            // fails. In either case no status or claim data is written.
            if (ClaimSubmitted(RONum, OpenDate, BAC, LineNum))
            {
                // The status is written before any version comparison, so it updates even when the
                // incoming claim version turns out to be older than the stored one.
                Update_JobStatus(RONum, OpenDate, BAC, LineNum, Status);

                if (FindWarrantyClaimRecord(RONum, OpenDate, BAC, LineNum, OEMClaim, ref OldVersionNum))
                {
                    int intOldVersionNumb;

                    // A stored version that is not numeric counts as 0. Any positive incoming
                    // version then replaces it: for example, stored "x" becomes 0, and 0 < 1 is
                    // true.
                    if (!Int32.TryParse(OldVersionNum.Trim(), out intOldVersionNumb))
                    {
                        intOldVersionNumb = 0;
                    }

                    // A blank stored version is always overwritten. Otherwise only a strictly
                    // newer version wins: stored "2" with incoming 3 updates, while stored "3"
                    // with incoming 3, or with incoming 2, leaves the row as it is.
                    if (OldVersionNum.Trim() == "")
                    {
                        Update_Job_OEMClaim(RONum, OpenDate, BAC, LineNum, OEMClaim, VersionNum);
                    }
                    else if (intOldVersionNumb < VersionNum)
                    {
                        Update_Job_OEMClaim(RONum, OpenDate, BAC, LineNum, OEMClaim, VersionNum);
                    }
                }
                else if (FindWarrantyClaimRecord(RONum, OpenDate, BAC, LineNum, "", ref OldVersionNum))
                {
                    // The second lookup searches for a WarrantyClaim row on the same job whose
                    // ClaimNumber is empty. It reuses OldVersionNum, which still holds the empty
                    // value left by the first lookup unless this one finds a row and replaces it.
                    int intOldVersionNumb;

                    if (!Int32.TryParse(OldVersionNum.Trim(), out intOldVersionNumb))
                    {
                        intOldVersionNumb = 0;
                    }

                    if (OldVersionNum.Trim() == "")
                    {
                        // Add_Job_OEMClaim writes both the claim number and the version into the
                        // row whose claim number is still empty, so that row takes on this claim's
                        // identity.
                        Add_Job_OEMClaim(RONum, OpenDate, BAC, LineNum, OEMClaim, VersionNum);
                    }
                    else if (intOldVersionNumb < VersionNum)
                    {
                        // The empty-claim row is filled only when its stored version is blank or
                        // older than the incoming one; in any other case it is left empty.
                        Add_Job_OEMClaim(RONum, OpenDate, BAC, LineNum, OEMClaim, VersionNum);
                    }
                }
                else
                {
                    // Reached when the job exists but no WarrantyClaim row matches either this
                    // claim number or an empty one. A minimal row holding only the key, the claim
                    // number and the version is created.
                    Insert_Job_OEMClaim(RONum, OpenDate, BAC, LineNum, OEMClaim, VersionNum);
                }
            }
        }

        #endregion

        #region "Functions"

        /// <summary>
        /// Reports whether an AdjustReason row already holds this job key and ReasonID. The key
        /// strings are bound exactly as they were read from the file, with no date or number
        /// parsing. A failure to connect or to query is reported, and the method returns false,
        /// which leads ProcessAdjustReason to try an insert.
        /// </summary>
        private static bool AdjustReasonExists(string ProcessDate, string RONum, string ROOpenedDate, string BAC, string OEMClaim, string OEMVersion, string JobNumber, int ReasonID)//Checks to see if a record exists in the AdjustReason table
        {
            using (SqlConnection conn = new SqlConnection(GWMConfigManager.ConnectionString))
            {
                try
                {
                    conn.Open();

                    // Only the presence of rows matters, so the selected columns are never read;
                    // the reader's HasRows alone gives the answer.
                    SqlCommand cmd = new SqlCommand("SELECT * FROM AdjustReason WHERE " +
                                                    " RONum = @RONUM AND ROOpenDate = @OPENDATE " +
                                                    " AND BAC = @BAC AND ProcessDate = @PROCESSDATE AND OEMClaimNumber = @OEMCLAIMNUM " +
                                                    " AND OEMVersionNumber = @OEMVERSION AND JobNum = @LINENUM AND ReasonID = @REASONID", conn);

                    // Each value is bound as a sized VarChar, and only ReasonID is bound as an
                    // Int. The sizes here are 11 for BAC, 25 for dates, 20 for the RO, 12 for the
                    // claim, and 4 each for version and job.
                    cmd.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, BAC));
                    cmd.Parameters.Add(DbHelper.CreateParameter("@PROCESSDATE", SqlDbType.VarChar, 25, ProcessDate));
                    cmd.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 20, RONum));
                    cmd.Parameters.Add(DbHelper.CreateParameter("@OPENDATE", SqlDbType.VarChar, 25, ROOpenedDate));
                    cmd.Parameters.Add(DbHelper.CreateParameter("@OEMCLAIMNUM", SqlDbType.VarChar, 12, OEMClaim));
                    cmd.Parameters.Add(DbHelper.CreateParameter("@OEMVERSION", SqlDbType.VarChar, 4, OEMVersion));
                    cmd.Parameters.Add(DbHelper.CreateParameter("@LINENUM", SqlDbType.VarChar, 4, JobNumber));
                    cmd.Parameters.Add(DbHelper.CreateParameter("@REASONID", SqlDbType.Int, 0, ReasonID));

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        try
                        {
                            // Returning from inside the try still runs the finally that closes the
                            // reader. Control then leaves the using blocks, and the outer finally
                            // closes the connection as well.
                            return dr.HasRows;
                        }
                        catch (Exception exc)
                        {
                            modComm.HandleException(exc, ProcessDate + ", (" + RONum + " " + ROOpenedDate + ")");
                        }
                        finally
                        {
                            dr.Close();
                        }
                    }
                }
                catch (Exception exc)
                {
                    modComm.HandleException(exc, ProcessDate + ", (" + RONum + " " + ROOpenedDate + ")");
                }
                finally
                {
                    conn.Close();
                }
            }

            // Reached only when an exception was caught above, so the false returned here stands
            // for a failure, not for a confirmed absence of rows.
            return false;
        }//AdjustReasonExists

        /// <summary>
        /// Reports whether the BAC appears in BACInfo. ProcessTransSummary uses the answer to
        /// decide which advisories get imported. Errors are reported under the fixed label "BAC
        /// Codes" and produce false, so the advisory is skipped.
        /// </summary>
        private static bool BACExists(string BAC)//Checks to see if a record exists in the BACInfo table
        {
            using (SqlConnection conn = new SqlConnection(GWMConfigManager.ConnectionString))
            {
                try
                {
                    conn.Open();

                    SqlCommand cmd = new SqlCommand("SELECT * FROM BACInfo WHERE BAC = @BAC", conn);
                    cmd.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, BAC));

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        try
                        {
                            return dr.HasRows;
                        }
                        catch (Exception exc)
                        {
                            modComm.HandleException(exc, "BAC Codes");
                        }
                        finally
                        {
                            dr.Close();
                        }
                    }
                }
                catch (Exception exc)
                {
                    modComm.HandleException(exc, "BAC Codes");
                }
                finally
                {
                    conn.Close();
                }
            }

            return false;
        }//BACExists

        /// <summary>
        /// Same pattern as AdjustReasonExists, run against DispositionReasons with the eight-part
        /// key of job key plus ReasonID. A caught failure returns false and sends
        /// ProcessDispositionReason down its insert path.
        /// </summary>
        private static bool DispositionReasonExists(string ProcessDate, string RONum, string ROOpenedDate, string BAC, string OEMClaim, string OEMVersion, string JobNumber, int ReasonID)//Checks to see if a record exists in the DispositionReasons table
        {
            using (SqlConnection conn = new SqlConnection(GWMConfigManager.ConnectionString))
            {
                try
                {
                    conn.Open();

                    SqlCommand cmd = new SqlCommand("SELECT * FROM DispositionReasons WHERE " +
                                                    " RONum = @RONUM AND ROOpenDate = @OPENDATE " +
                                                    " AND BAC = @BAC AND ProcessDate = @PROCESSDATE AND OEMClaimNumber = @OEMCLAIMNUM " +
                                                    " AND OEMVersionNumber = @OEMVERSION AND JobNum = @LINENUM AND ReasonID = @REASONID", conn);

                    cmd.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, BAC));
                    cmd.Parameters.Add(DbHelper.CreateParameter("@PROCESSDATE", SqlDbType.VarChar, 25, ProcessDate));
                    cmd.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 20, RONum));
                    cmd.Parameters.Add(DbHelper.CreateParameter("@OPENDATE", SqlDbType.VarChar, 25, ROOpenedDate));
                    cmd.Parameters.Add(DbHelper.CreateParameter("@OEMCLAIMNUM", SqlDbType.VarChar, 12, OEMClaim));
                    cmd.Parameters.Add(DbHelper.CreateParameter("@OEMVERSION", SqlDbType.VarChar, 4, OEMVersion));
                    cmd.Parameters.Add(DbHelper.CreateParameter("@LINENUM", SqlDbType.VarChar, 4, JobNumber));
                    cmd.Parameters.Add(DbHelper.CreateParameter("@REASONID", SqlDbType.Int, 0, ReasonID));

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        try
                        {
                            return dr.HasRows;
                        }
                        catch (Exception exc)
                        {
                            modComm.HandleException(exc, ProcessDate + ", (" + RONum + " " + ROOpenedDate + ")");
                        }
                        finally
                        {
                            dr.Close();
                        }
                    }
                }
                catch (Exception exc)
                {
                    modComm.HandleException(exc, ProcessDate + ", (" + RONum + " " + ROOpenedDate + ")");
                }
                finally
                {
                    conn.Close();
                }
            }

            return false;
        }//DispostionReasonExists

        /// <summary>
        /// Checks the TransactionSummary header key made of RO, open date, BAC, process date, claim
        /// number and version, all bound as strings taken straight from the file. A caught failure
        /// returns false, so ProcessTransactionSummary tries an insert.
        /// </summary>
        private static bool TransSummaryExists(string ProcessDate, string RONum, string ROOpenedDate, string BAC, string OEMClaim, string OEMVersion)//Checks to see if a record exists in the TransactionSummary table
        {
            using (SqlConnection conn = new SqlConnection(GWMConfigManager.ConnectionString))
            {
                try
                {
                    conn.Open();

                    SqlCommand cmd = new SqlCommand("SELECT * FROM TransactionSummary WHERE " +
                                                    " RONum = @RONUM AND ROOpenDate = @OPENDATE " +
                                                    " AND BAC = @BAC AND ProcessDate = @PROCESSDATE AND OEMClaimNumber = @OEMCLAIMNUM " +
                                                    " AND OEMVersionNumber = @OEMVERSION", conn);

                    cmd.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, BAC));
                    cmd.Parameters.Add(DbHelper.CreateParameter("@PROCESSDATE", SqlDbType.VarChar, 25, ProcessDate));
                    cmd.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 20, RONum));
                    cmd.Parameters.Add(DbHelper.CreateParameter("@OPENDATE", SqlDbType.VarChar, 25, ROOpenedDate));
                    cmd.Parameters.Add(DbHelper.CreateParameter("@OEMCLAIMNUM", SqlDbType.VarChar, 12, OEMClaim));
                    cmd.Parameters.Add(DbHelper.CreateParameter("@OEMVERSION", SqlDbType.VarChar, 4, OEMVersion));

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        try
                        {
                            return dr.HasRows;
                        }
                        catch (Exception exc)
                        {
                            modComm.HandleException(exc, ProcessDate + ", (" + RONum + " " + ROOpenedDate + ")");
                        }
                        finally
                        {
                            dr.Close();
                        }
                    }
                }
                catch (Exception exc)
                {
                    modComm.HandleException(exc, ProcessDate + ", (" + RONum + " " + ROOpenedDate + ")");
                }
                finally
                {
                    conn.Close();
                }
            }

            return false;
        }//TransSummaryExists

        /// <summary>
        /// Checks TransSumLine on the header key plus JobNum. Its result picks between the update
        /// and the insert path in ProcessJobs. Only the insert path leads to a factory receivable
        /// write, so this answer also decides whether that write happens.
        /// </summary>
        private static bool TransSumLineExists(string ProcessDate, string RONum, string ROOpenedDate, string BAC, string OEMClaim, string OEMVersion, string JobNumber)//Checks to see if a record exists in the TransSumLine table
        {
            using (SqlConnection conn = new SqlConnection(GWMConfigManager.ConnectionString))
            {
                try
                {
                    conn.Open();

                    SqlCommand cmd = new SqlCommand("SELECT * FROM TransSumLine WHERE " + 
                                                    " RONum = @RONUM AND ROOpenDate = @OPENDATE " +
                                                    " AND BAC = @BAC AND ProcessDate = @PROCESSDATE AND OEMClaimNumber = @OEMCLAIMNUM " +
                                                    " AND OEMVersionNumber = @OEMVERSION AND JobNum = @LINENUM", conn);

                    cmd.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, BAC));
                    cmd.Parameters.Add(DbHelper.CreateParameter("@PROCESSDATE", SqlDbType.VarChar, 25, ProcessDate));
                    cmd.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 20, RONum));
                    cmd.Parameters.Add(DbHelper.CreateParameter("@OPENDATE", SqlDbType.VarChar, 25, ROOpenedDate));
                    cmd.Parameters.Add(DbHelper.CreateParameter("@OEMCLAIMNUM", SqlDbType.VarChar, 12, OEMClaim));
                    cmd.Parameters.Add(DbHelper.CreateParameter("@OEMVERSION", SqlDbType.VarChar, 4, OEMVersion));
                    cmd.Parameters.Add(DbHelper.CreateParameter("@LINENUM", SqlDbType.VarChar, 4, JobNumber));

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        try
                        {
                            return dr.HasRows;
                        }
                        catch (Exception exc)
                        {
                            modComm.HandleException(exc, ProcessDate + ", (" + RONum + " " + ROOpenedDate + ")");
                        }
                        finally
                        {
                            dr.Close();
                        }
                    }
                }
                catch (Exception exc)
                {
                    modComm.HandleException(exc, ProcessDate + ", (" + RONum + " " + ROOpenedDate + ")");
                }
                finally
                {
                    conn.Close();
                }
            }

            return false;
        }//TransSumLineExists

        /// <summary>
        /// Checks TransSumLineTax on the job key plus TaxType and TaxTypeId. These two extra values
        /// are what separate the tax rows of one job from each other.
        /// </summary>
        private static bool TransSumLineTaxExists(string ProcessDate, string RONum, string ROOpenedDate, string BAC, string OEMClaim, string OEMVersion, string JobNumber, string TaxType, string TaxTypeId)//Checks to see if a record exists in the TransSumLineTax table
        {
            using (SqlConnection conn = new SqlConnection(GWMConfigManager.ConnectionString))
            {
                try
                {
                    conn.Open();

                    SqlCommand cmd = new SqlCommand("SELECT * FROM TransSumLineTax WHERE " +
                                                    " RONum = @RONUM AND ROOpenDate = @OPENDATE" +
                                                    " AND BAC = @BAC AND ProcessDate = @PROCESSDATE AND OEMClaimNumber = @OEMCLAIMNUM" +
                                                    " AND OEMVersionNumber = @OEMVERSION AND JobNum = @LINENUM AND TaxType = @TAXTYPE" +
                                                    " AND TaxTypeID = @TAXTYPEID", conn);
                    
                    cmd.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, BAC));
                    cmd.Parameters.Add(DbHelper.CreateParameter("@PROCESSDATE", SqlDbType.VarChar, 25, ProcessDate));
                    cmd.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 20, RONum));
                    cmd.Parameters.Add(DbHelper.CreateParameter("@OPENDATE", SqlDbType.VarChar, 25, ROOpenedDate));
                    cmd.Parameters.Add(DbHelper.CreateParameter("@OEMCLAIMNUM", SqlDbType.VarChar, 12, OEMClaim));
                    cmd.Parameters.Add(DbHelper.CreateParameter("@OEMVERSION", SqlDbType.VarChar, 4, OEMVersion));
                    cmd.Parameters.Add(DbHelper.CreateParameter("@LINENUM", SqlDbType.VarChar, 4, JobNumber));
                    cmd.Parameters.Add(DbHelper.CreateParameter("@TAXTYPE", SqlDbType.VarChar, 20, TaxType));
                    cmd.Parameters.Add(DbHelper.CreateParameter("@TAXTYPEID", SqlDbType.VarChar, 4, TaxTypeId));

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        try
                        {
                            return dr.HasRows;
                        }
                        catch (Exception exc)
                        {
                            modComm.HandleException(exc, ProcessDate + ", (" + RONum + " " + ROOpenedDate + ")");
                        }
                        finally
                        {
                            dr.Close();
                        }
                    }
                }
                catch (Exception exc)
                {
                    modComm.HandleException(exc, ProcessDate + ", (" + RONum + " " + ROOpenedDate + ")");
                }
                finally
                {
                    conn.Close();
                }
            }

            return false;
        }//TransSumLineTaxExists

        /// <summary>
        /// Returns true when RepairOrderJob holds a row for this job number, RO, open date and BAC.
        /// Update_Claim writes job status and claim data only in that case. Failures are reported
        /// with an "UPDATE RO" context and return false, which skips the whole claim sync.
        /// </summary>
        private static bool ClaimSubmitted(string RONum, DateTime OpenDate, string BAC, int JobNum)//Checks to see if a record exists in the RepairOrderJob table
        {
            using (SqlConnection conn = new SqlConnection(GWMConfigManager.ConnectionString))
            {
                try
                {
                    conn.Open();

                    // Only JobNum is selected because, as in the other checks, only HasRows is
                    // used.
                    SqlCommand cmd = new SqlCommand("SELECT JobNum FROM RepairOrderJob WHERE JobNum = @LINENUM AND RONum = @RONUM " +
                                                    " AND ROOpenDate = @OPENDATE AND BAC = @BAC", conn);

                    cmd.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, BAC));
                    cmd.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 20, RONum));
                    // The DateTime and int arguments are passed to VarChar parameters without any
                    // explicit formatting, and how they are converted is left to
                    // DbHelper.CreateParameter.
                    cmd.Parameters.Add(DbHelper.CreateParameter("@OPENDATE", SqlDbType.VarChar, 25, OpenDate));
                    cmd.Parameters.Add(DbHelper.CreateParameter("@LINENUM", SqlDbType.VarChar, 4, JobNum));

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        try
                        {
                            return dr.HasRows;
                        }
                        catch (Exception exc)
                        {
                            modComm.HandleException(exc, "UPDATE RO (" + RONum + " " + OpenDate + ")");
                        }
                        finally
                        {
                            dr.Close();
                        }
                    }
                }
                catch (Exception exc)
                {
                    modComm.HandleException(exc, "UPDATE RO (" + RONum + " " + OpenDate + ")");
                }
                finally
                {
                    conn.Close();
                }
            }

            return false;
        }

        /// <summary>
        /// Finds a WarrantyClaim row for the job and claim number and returns whether one exists.
        /// When it does, the ClaimVersionNum of the first row read is copied into OldVersion.
        /// Update_Claim also calls this with an empty claim number to look for a row that has no
        /// claim number yet. On a caught failure OldVersion is left unchanged and the result is
        /// whatever recordFound already held.
        /// </summary>
        private static bool FindWarrantyClaimRecord(string RONum, DateTime OpenDate, string BAC, int JobNum, string OEMClaim, ref string OldVersion)
        {
            // Kept in a local so the result survives the reader and connection blocks and is
            // returned after they have closed.
            bool recordFound = false;

            using (SqlConnection conn = new SqlConnection(GWMConfigManager.ConnectionString))
            {
                try
                {
                    conn.Open();

                    SqlCommand cmd = new SqlCommand("SELECT ClaimVersionNum FROM WarrantyClaim WHERE JobNum = @LINENUM AND " + 
                                                    " RONum = @RONUM AND ROOpenDate = @OPENDATE AND BAC = @BAC AND " + 
                                                    " ClaimNumber = @OEMCLAIMNUM", conn);

                    cmd.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, BAC));
                    cmd.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 20, RONum));
                    // The open date is sent as a short date string. ToShortDateString follows the
                    // current culture, so the text produced depends on the culture settings of the
                    // machine running the import.
                    cmd.Parameters.Add(DbHelper.CreateParameter("@OPENDATE", SqlDbType.VarChar, 25, OpenDate.ToShortDateString()));
                    cmd.Parameters.Add(DbHelper.CreateParameter("@LINENUM", SqlDbType.VarChar, 4, JobNum));
                    cmd.Parameters.Add(DbHelper.CreateParameter("@OEMCLAIMNUM", SqlDbType.VarChar, 12, OEMClaim));

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        try
                        {
                            // recordFound is set before Read is called. If Read or the conversion
                            // then throws, the method still returns true even though OldVersion
                            // was never set.
                            recordFound = dr.HasRows;

                            if (dr.HasRows == true)
                            {
                                dr.Read();
                                // The value is converted with ToString. A NULL version becomes an
                                // empty string, which Update_Claim treats as blank and always
                                // overwrites.
                                OldVersion = dr[0].ToString();
                            }
                        }
                        catch (Exception exc)
                        {
                            modComm.HandleException(exc, "UPDATE RO (" + RONum + " " + OpenDate + ")");
                        }
                        finally
                        {
                            dr.Close();
                        }
                    }
                }
                catch (Exception exc)
                {
                    modComm.HandleException(exc, "UPDATE RO (" + RONum + " " + OpenDate + ")");
                }
                finally
                {
                    conn.Close();
                }
            }

            return recordFound;
        }

        #endregion

        #region "Insert Routines"

        /// <summary>
        /// Inserts the TransactionSummary header for one claim response. The key values come from
        /// the arguments; vehicle details come from the repair order; the amounts, indicators and
        /// notes come from the claim response; the dealer address comes from the advisory. It runs
        /// on the connection opened by ProcessTransactionSummary and has no handler, so any failure
        /// propagates to that method's inner catch.
        /// </summary>
        private static void InsertTransSummary(string ProcessDate, string RONum, string ROOpenedDate, string BAC, string OEMClaim, string OEMVersion, int x, int y, int r, int w, SqlConnection conn)
        {
            SqlCommand cmd = new SqlCommand("INSERT INTO TransactionSummary (ProcessDate, RONum, ROOpenDate, BAC, OEMClaimNumber, " +
                                                           "OEMVersionNumber, VIN, Odometer, OdometerUnits, ToBePaidAmt, ToBePaidCurr, AdjustedInd, " +
                                                           "ClaimType, TransCategory, ClaimSource, Notes, AuthNum, DebitInd, CreditInd, Line1, " +
                                                           "Line2, Line3, City, State, ZipCode, Country) VALUES (@PROCESSDATE, @RONUM, @OPENDATE, " +
                                                           "@BAC, @OEMCLAIMNUM, @OEMVERSION, @VIN, @MILAGE, @MILAGEUNIT, @TOBEPAID, @TOBEPAIDCURR, " +
                                                           "@ADJUSTIND, @CLAIMTYPE, @TRANSCATEGORY, @CLAIMSOURCE, @NOTES, @AUTHNUM, @DEBITIND, " +
                                                           "@CREDITIND, @LINE1, @LINE2, @LINE3, @CITY, @STATE, @ZIPCODE, @COUNTRY)", conn);

            DateTime dateValue;

            // An unparseable process date falls back to default(DateTime) instead of throwing. The
            // open date below follows the same rule and reuses the same variable.
            if (!DateTime.TryParse(ProcessDate, out dateValue))
            {
                dateValue = default(DateTime);
            }

            cmd.Parameters.Add(DbHelper.CreateParameter("@PROCESSDATE", SqlDbType.DateTime, 0, dateValue));
            cmd.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 20, RONum));

            if (!DateTime.TryParse(ROOpenedDate, out dateValue))
            {
                dateValue = default(DateTime);
            }

            cmd.Parameters.Add(DbHelper.CreateParameter("@OPENDATE", SqlDbType.DateTime, 0, dateValue));
            cmd.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, BAC));
            cmd.Parameters.Add(DbHelper.CreateParameter("@OEMCLAIMNUM", SqlDbType.VarChar, 12, OEMClaim));
            
            int intValue;
            
            // A non-numeric version such as "A1" is stored as 0, while "03" is stored as 3. The
            // same fallback applies to every version and job-number parse in the insert and update
            // routines.
            if (!Int32.TryParse(OEMVersion, out intValue))
            {
                intValue = 0;
            }

            cmd.Parameters.Add(DbHelper.CreateParameter("@OEMVERSION", SqlDbType.Int, 0, intValue));
            cmd.Parameters.Add(DbHelper.CreateParameter("@VIN", SqlDbType.VarChar, 20, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].Vin));
            
            // intValue is reused for the odometer after the version has been bound. A missing or
            // non-numeric reading is stored as 0.
            if (!Int32.TryParse(_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].Odometer, out intValue))
            {
                intValue = 0;
            }

            cmd.Parameters.Add(DbHelper.CreateParameter("@MILAGE", SqlDbType.Int, 0, intValue));
            cmd.Parameters.Add(DbHelper.CreateParameter("@MILAGEUNIT", SqlDbType.VarChar, 1, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].OdometerUnits));
            cmd.Parameters.Add(DbHelper.CreateParameter("@TOBEPAID", SqlDbType.Money, 0, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].AmountPaid));
            cmd.Parameters.Add(DbHelper.CreateParameter("@TOBEPAIDCURR", SqlDbType.VarChar, 50, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].AmountPaidCurr));
            cmd.Parameters.Add(DbHelper.CreateParameter("@ADJUSTIND", SqlDbType.Bit, 1, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].AdjustedInd));
            cmd.Parameters.Add(DbHelper.CreateParameter("@CLAIMTYPE", SqlDbType.VarChar, 4, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].ClaimType));
            cmd.Parameters.Add(DbHelper.CreateParameter("@TRANSCATEGORY", SqlDbType.VarChar, 4, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].TransCategory));
            cmd.Parameters.Add(DbHelper.CreateParameter("@CLAIMSOURCE", SqlDbType.VarChar, 2, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].ClaimSourceCode));
            cmd.Parameters.Add(DbHelper.CreateParameter("@NOTES", SqlDbType.VarChar, 4000, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].WarrantyNotes));
            cmd.Parameters.Add(DbHelper.CreateParameter("@AUTHNUM", SqlDbType.VarChar, 30, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].AuthNum));
            cmd.Parameters.Add(DbHelper.CreateParameter("@DEBITIND", SqlDbType.Bit, 1, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].DebitInd));
            cmd.Parameters.Add(DbHelper.CreateParameter("@CREDITIND", SqlDbType.Bit, 1, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].CreditInd));

            // The statement names all seven address placeholders, so each must be bound even when
            // the advisory has no DealerAddress; empty strings are bound in that case.
            if (_summary.ServiceAdvisory[x].DealerAddress != null)
            {
                cmd.Parameters.Add(DbHelper.CreateParameter("@LINE1", SqlDbType.VarChar, 30, _summary.ServiceAdvisory[x].DealerAddress.Line1));
                cmd.Parameters.Add(DbHelper.CreateParameter("@LINE2", SqlDbType.VarChar, 30, _summary.ServiceAdvisory[x].DealerAddress.Line2));
                cmd.Parameters.Add(DbHelper.CreateParameter("@LINE3", SqlDbType.VarChar, 30, _summary.ServiceAdvisory[x].DealerAddress.Line3));
                cmd.Parameters.Add(DbHelper.CreateParameter("@CITY", SqlDbType.VarChar, 30, _summary.ServiceAdvisory[x].DealerAddress.City));
                cmd.Parameters.Add(DbHelper.CreateParameter("@STATE", SqlDbType.VarChar, 3, _summary.ServiceAdvisory[x].DealerAddress.State));
                cmd.Parameters.Add(DbHelper.CreateParameter("@ZIPCODE", SqlDbType.VarChar, 12, _summary.ServiceAdvisory[x].DealerAddress.ZipCode));
                cmd.Parameters.Add(DbHelper.CreateParameter("@COUNTRY", SqlDbType.VarChar, 2, _summary.ServiceAdvisory[x].DealerAddress.Country));
            }
            else
            {
                cmd.Parameters.Add(DbHelper.CreateParameter("@LINE1", SqlDbType.VarChar, 30, string.Empty));
                cmd.Parameters.Add(DbHelper.CreateParameter("@LINE2", SqlDbType.VarChar, 30, string.Empty));
                cmd.Parameters.Add(DbHelper.CreateParameter("@LINE3", SqlDbType.VarChar, 30, string.Empty));
                cmd.Parameters.Add(DbHelper.CreateParameter("@CITY", SqlDbType.VarChar, 30, string.Empty));
                cmd.Parameters.Add(DbHelper.CreateParameter("@STATE", SqlDbType.VarChar, 3, string.Empty));
                cmd.Parameters.Add(DbHelper.CreateParameter("@ZIPCODE", SqlDbType.VarChar, 12, string.Empty));
                cmd.Parameters.Add(DbHelper.CreateParameter("@COUNTRY", SqlDbType.VarChar, 2, string.Empty));
            }

            // Runs on the caller's open connection. This method never opens or closes it.
            cmd.ExecuteNonQuery();

        }//InsertTransSummary

        /// <summary>
        /// Inserts one job line into TransSumLine on the shared connection. It parses dates, job
        /// number and version the same way InsertTransSummary does, so a JobNum of "002" is stored
        /// as 2, and it takes the labor op, the adjustment indicator and the five amount and
        /// currency pairs from the job.
        /// </summary>
        private static void InsertTransSumLine(string ProcessDate, string RONum, string ROOpenedDate, string BAC, string OEMClaim, string OEMVersion, string JobNum, int x, int y, int r, int w, int j, SqlConnection conn)
        {
            SqlCommand cmd = new SqlCommand("INSERT INTO TransSumLine (ProcessDate, RONum, ROOpenDate, BAC, JobNum, OEMClaimNumber, " +
                                                     "OEMVersionNumber, LaborOp, AdjustedInd, ApprovedAmt, ApprovedCurr, LaborAmt, LaborCurr, " +
                                                     "PartsAmt, PartsCurr, OtherAmt, OtherCurr, HandlingAmt, HandlingCurr, PartsreturnInd) " +
                                                     "VALUES (@PROCESSDATE, @RONUM, @OPENDATE, @BAC, @LINENUM, @OEMCLAIMNUM, @OEMVERSION, " +
                                                     "@LABOROP, @ADJUSTIND, @APPROVEDAMT, @APPROVEDCURR, @LABORAMT, @LABORCURR, @PARTSAMT, " +
                                                     "@PARTSCURR, @OTHERAMT, @OTHERCURR, @HANDLINGAMT, @HANDLINGCURR, @RETURNIND)", conn);

            DateTime dateValue;

            if (!DateTime.TryParse(ProcessDate, out dateValue))
            {
                dateValue = default(DateTime);
            }

            cmd.Parameters.Add(DbHelper.CreateParameter("@PROCESSDATE", SqlDbType.DateTime, 0, dateValue));
            cmd.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 20, RONum));

            if (!DateTime.TryParse(ROOpenedDate, out dateValue))
            {
                dateValue = default(DateTime);
            }

            cmd.Parameters.Add(DbHelper.CreateParameter("@OPENDATE", SqlDbType.DateTime, 0, dateValue));
            cmd.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, BAC));

            int intValue;

            // The job number is parsed to an int for this column, while the existence check
            // compares it as text. A non-numeric job number is therefore stored here as 0.
            if (!Int32.TryParse(JobNum, out intValue))
            {
                intValue = 0;
            }

            cmd.Parameters.Add(DbHelper.CreateParameter("@LINENUM", SqlDbType.Int, 0, intValue));
            cmd.Parameters.Add(DbHelper.CreateParameter("@OEMCLAIMNUM", SqlDbType.VarChar, 12, OEMClaim));
            
            if (!Int32.TryParse(OEMVersion, out intValue))
            {
                intValue = 0;
            }

            cmd.Parameters.Add(DbHelper.CreateParameter("@OEMVERSION", SqlDbType.Int, 0, intValue));
            cmd.Parameters.Add(DbHelper.CreateParameter("@LABOROP", SqlDbType.VarChar, 9, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].LaborOp));
            cmd.Parameters.Add(DbHelper.CreateParameter("@ADJUSTIND", SqlDbType.Bit, 1, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].JobAdjustedInd));
            cmd.Parameters.Add(DbHelper.CreateParameter("@APPROVEDAMT", SqlDbType.Money, 0, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].ApprovedAmt));
            cmd.Parameters.Add(DbHelper.CreateParameter("@APPROVEDCURR", SqlDbType.VarChar, 50, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].ApprovedAmtCurr));
            cmd.Parameters.Add(DbHelper.CreateParameter("@LABORAMT", SqlDbType.Money, 0, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].LaborAmt));
            cmd.Parameters.Add(DbHelper.CreateParameter("@LABORCURR", SqlDbType.VarChar, 50, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].LaborAmtCurr));
            cmd.Parameters.Add(DbHelper.CreateParameter("@PARTSAMT", SqlDbType.Money, 0, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].PartsAmt));
            cmd.Parameters.Add(DbHelper.CreateParameter("@PARTSCURR", SqlDbType.VarChar, 50, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].PartsAmtCurr));
            cmd.Parameters.Add(DbHelper.CreateParameter("@OTHERAMT", SqlDbType.Money, 0, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].OtherAmt));
            cmd.Parameters.Add(DbHelper.CreateParameter("@OTHERCURR", SqlDbType.VarChar, 50, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].OtherAmtCurr));
            cmd.Parameters.Add(DbHelper.CreateParameter("@HANDLINGAMT", SqlDbType.Money, 0, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].PartHandlingAmt));
            cmd.Parameters.Add(DbHelper.CreateParameter("@HANDLINGCURR", SqlDbType.VarChar, 50, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].PartHandlingAmtCurr));
            cmd.Parameters.Add(DbHelper.CreateParameter("@RETURNIND", SqlDbType.Bit, 1, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].PartsReturnInd));

            cmd.ExecuteNonQuery();
            
        }//InsertTransSumLine

        /// <summary>
        /// Inserts one tax entry of a job into TransSumLineTax on the shared connection. TaxType
        /// and TaxTypeId come from the arguments and also form part of the key. The entry's
        /// RegistNum is stored in the TaxDesc column, and t indexes the Taxes array.
        /// </summary>
        private static void InsertTransSumLineTax(string ProcessDate, string RONum, string ROOpenedDate, string BAC, string OEMClaim, string OEMVersion, string JobNum, string TaxType, string TaxTypeId, int x, int y, int r, int w, int j, int t, SqlConnection conn)
        {
            SqlCommand cmd = new SqlCommand("INSERT INTO TransSumLineTax (ProcessDate, RONum, ROOpenDate, BAC, JobNum, " +
                                                        "OEMClaimNumber, OEMVersionNumber, TaxType, TaxTypeID, TaxDesc, TaxAmt, TaxCurr) " +
                                                        "VALUES (@PROCESSDATE, @RONUM, @OPENDATE, @BAC, @LINENUM, @OEMCLAIMNUM, @OEMVERSION, " +
                                                        "@TAXTYPE, @TAXTYPEID, @TAXDESC, @TAXAMT, @TAXCURR)", conn);

            DateTime dateValue;

            if (!DateTime.TryParse(ProcessDate, out dateValue))
            {
                dateValue = default(DateTime);
            }

            cmd.Parameters.Add(DbHelper.CreateParameter("@PROCESSDATE", SqlDbType.DateTime, 0, dateValue));
            cmd.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 20, RONum));

            if (!DateTime.TryParse(ROOpenedDate, out dateValue))
            {
                dateValue = default(DateTime);
            }

            cmd.Parameters.Add(DbHelper.CreateParameter("@OPENDATE", SqlDbType.DateTime, 0, dateValue));
            cmd.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, BAC));

            int intValue;

            if (!Int32.TryParse(JobNum, out intValue))
            {
                intValue = 0;
            }

            cmd.Parameters.Add(DbHelper.CreateParameter("@LINENUM", SqlDbType.Int, 0, intValue));
            cmd.Parameters.Add(DbHelper.CreateParameter("@OEMCLAIMNUM", SqlDbType.VarChar, 12, OEMClaim));

            if (!Int32.TryParse(OEMVersion, out intValue))
            {
                intValue = 0;
            }

            cmd.Parameters.Add(DbHelper.CreateParameter("@OEMVERSION", SqlDbType.Int, 0, intValue));
            cmd.Parameters.Add(DbHelper.CreateParameter("@TAXTYPE", SqlDbType.VarChar, 20, TaxType));
            cmd.Parameters.Add(DbHelper.CreateParameter("@TAXTYPEID", SqlDbType.VarChar, 3, TaxTypeId));
            cmd.Parameters.Add(DbHelper.CreateParameter("@TAXDESC", SqlDbType.VarChar, 16, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].Taxes[t].RegistNum));
            cmd.Parameters.Add(DbHelper.CreateParameter("@TAXAMT", SqlDbType.Money, 0, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].Taxes[t].TaxAmt));
            cmd.Parameters.Add(DbHelper.CreateParameter("@TAXCURR", SqlDbType.VarChar, 50, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].Taxes[t].TaxCurr));

            cmd.ExecuteNonQuery();

        }//InsertTransSumLineTax

        /// <summary>
        /// Inserts one adjustment reason on the shared connection. ReasonID is the one-based
        /// position worked out by ProcessAdjustReason, and t is the zero-based index of the same
        /// entry in AdjustmentReasons, so ReasonID is always t + 1 when called from there.
        /// </summary>
        private static void InsertAdjustReason(string ProcessDate, string RONum, string ROOpenedDate, string BAC, string OEMClaim, string OEMVersion, string JobNum, int ReasonID, int x, int y, int r, int w, int j, int t, SqlConnection conn)
        {
            SqlCommand cmd = new SqlCommand("INSERT INTO AdjustReason (ReasonID, ProcessDate, RONum, ROOpenDate, BAC, JobNum, " +
                                                     "OEMClaimNumber, OEMVersionNumber, AdjustmentReason, AdjustedAmt, AdjustedCurr) " +
                                                     "VALUES (@REASONID, @PROCESSDATE, @RONUM, @OPENDATE, @BAC, @LINENUM, @OEMCLAIMNUM, " +
                                                     "@OEMVERSION, @ADJUSTREASON, @ADJUSTAMT, @ADJUSTCURR)", conn);

            DateTime dateValue;

            if (!DateTime.TryParse(ProcessDate, out dateValue))
            {
                dateValue = default(DateTime);
            }

            cmd.Parameters.Add(DbHelper.CreateParameter("@PROCESSDATE", SqlDbType.DateTime, 0, dateValue));
            cmd.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 20, RONum));

            if (!DateTime.TryParse(ROOpenedDate, out dateValue))
            {
                dateValue = default(DateTime);
            }

            cmd.Parameters.Add(DbHelper.CreateParameter("@OPENDATE", SqlDbType.DateTime, 0, dateValue));
            cmd.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, BAC));

            int intValue;

            if (!Int32.TryParse(JobNum, out intValue))
            {
                intValue = 0;
            }

            cmd.Parameters.Add(DbHelper.CreateParameter("@LINENUM", SqlDbType.Int, 0, intValue));
            cmd.Parameters.Add(DbHelper.CreateParameter("@OEMCLAIMNUM", SqlDbType.VarChar, 12, OEMClaim));

            if (!Int32.TryParse(OEMVersion, out intValue))
            {
                intValue = 0;
            }

            cmd.Parameters.Add(DbHelper.CreateParameter("@OEMVERSION", SqlDbType.Int, 0, intValue));
            cmd.Parameters.Add(DbHelper.CreateParameter("@REASONID", SqlDbType.Int, 0, ReasonID));
            cmd.Parameters.Add(DbHelper.CreateParameter("@ADJUSTREASON", SqlDbType.VarChar, 25, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].AdjustmentReasons[t].AdjustedReason));
            cmd.Parameters.Add(DbHelper.CreateParameter("@ADJUSTAMT", SqlDbType.Money, 0, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].AdjustmentReasons[t].AdjustedAmt));
            cmd.Parameters.Add(DbHelper.CreateParameter("@ADJUSTCURR", SqlDbType.VarChar, 50, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].AdjustmentReasons[t].AdjustedAmtCurr));

            cmd.ExecuteNonQuery();

        }//InsertAdjustReason

        /// <summary>
        /// Inserts one disposition reason on the shared connection and then calls Update_Claim to
        /// sync the job status and the WarrantyClaim version. The sync runs only after
        /// ExecuteNonQuery succeeds; if the insert throws, Update_Claim is never reached.
        /// </summary>
        private static void InsertDispositionReason(string ProcessDate, string RONum, string ROOpenedDate, string BAC, string OEMClaim, string OEMVersion, string JobNum, int ReasonID, int x, int y, int r, int w, int j, int t, SqlConnection conn)
        {
            SqlCommand cmd = new SqlCommand("INSERT INTO DispositionReasons (ReasonID, ProcessDate, RONum, ROOpenDate, BAC, JobNum, " +
                                                      "OEMClaimNumber, OEMVersionNumber, Status, ReasonCode, Description) " +
                                                      "VALUES (@REASONID, @PROCESSDATE, @RONUM, @OPENDATE, @BAC, @LINENUM, @OEMCLAIMNUM, " +
                                                      "@OEMVERSION, @STATUS, @REASONCODE, @DESCRIPTION)", conn);

            DateTime dateValue;

            if (!DateTime.TryParse(ProcessDate, out dateValue))
            {
                dateValue = default(DateTime);
            }

            cmd.Parameters.Add(DbHelper.CreateParameter("@PROCESSDATE", SqlDbType.DateTime, 0, dateValue));
            cmd.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 20, RONum));

            // After this second parse, dateValue holds the RO open date rather than the process
            // date. That is the date handed on to Update_Claim at the end of the method.
            if (!DateTime.TryParse(ROOpenedDate, out dateValue))
            {
                dateValue = default(DateTime);
            }

            cmd.Parameters.Add(DbHelper.CreateParameter("@OPENDATE", SqlDbType.DateTime, 0, dateValue));
            cmd.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, BAC));

            int intValue;

            if (!Int32.TryParse(JobNum, out intValue))
            {
                intValue = 0;
            }

            cmd.Parameters.Add(DbHelper.CreateParameter("@LINENUM", SqlDbType.Int, 0, intValue));
            cmd.Parameters.Add(DbHelper.CreateParameter("@OEMCLAIMNUM", SqlDbType.VarChar, 12, OEMClaim));

            // The version is parsed into its own variable so that intValue keeps the parsed job
            // number for the Update_Claim call below. Reusing intValue here would pass the version
            // in place of the job number.
            int versionValue;

            if (!Int32.TryParse(OEMVersion, out versionValue))
            {
                versionValue = 0;
            }

            cmd.Parameters.Add(DbHelper.CreateParameter("@OEMVERSION", SqlDbType.Int, 0, versionValue));
            cmd.Parameters.Add(DbHelper.CreateParameter("@REASONID", SqlDbType.Int, 0, ReasonID));
            cmd.Parameters.Add(DbHelper.CreateParameter("@STATUS", SqlDbType.VarChar, 30, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].DispositionReasons[t].Status));
            cmd.Parameters.Add(DbHelper.CreateParameter("@REASONCODE", SqlDbType.VarChar, 3, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].DispositionReasons[t].ReasonCode));
            cmd.Parameters.Add(DbHelper.CreateParameter("@DESCRIPTION", SqlDbType.VarChar, 220, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].DispositionReasons[t].Description));

            cmd.ExecuteNonQuery();

            // Uses the parsed open date, the parsed job number and the parsed version from above.
            // Status is the raw text from the file, which Update_JobStatus maps to a one-letter
            // code.
            Update_Claim(RONum, dateValue, BAC, intValue, OEMClaim, versionValue, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].DispositionReasons[t].Status.ToString());

        }//InsertDispositionReason

        /// <summary>
        /// Creates a minimal WarrantyClaim row on its own connection, holding the job key, the
        /// claim number and the version. Every other column is given a literal empty string, except
        /// one set to null and Cust_Part set to 0. It has no handler, so a failure propagates up
        /// through Update_Claim to the catch in ProcessTransactionSummary.
        /// </summary>
        private static void Insert_Job_OEMClaim(string RONum, DateTime OpenDate, string BAC, int LineNum, string OEMClaim, int VersionNum)
        {
            using (SqlConnection conn = new SqlConnection(GWMConfigManager.ConnectionString))
            {
                conn.Open();

                SqlCommand cmd = new SqlCommand("INSERT INTO WarrantyClaim (JobNum, RONum, ROOpenDate, BAC, ClaimNumber, ClaimType, " +
                                                          "ClaimVersionNum, AdditionalCreditInd, FullDebitInd, PartialDebitInd, " +
                                                          "DebitReasonCode, AdjustmentReasonCode, SparePartDate, SparePartInvoiceNum, " +
                                                          "SparePartMilage, SparePartMilageUnits, AuthorizationRequestInd, " +
                                                          "AuthorizationRequestReason, ClaimCategory, Cust_Part, AuthCode, PreAuthNumber) " +
                                                          "VALUES (@LINENUM, @RONUM, @OPENDATE, @BAC, @OEMCLAIMNUM, '', @OEMVERSION, '', " +
                                                          "'', '', '', '', null, '', '', '', '', '', '', 0, '', '')", conn);

                cmd.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 20, RONum));
                cmd.Parameters.Add(DbHelper.CreateParameter("@OPENDATE", SqlDbType.DateTime, 0, OpenDate));
                cmd.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, BAC));
                cmd.Parameters.Add(DbHelper.CreateParameter("@LINENUM", SqlDbType.Int, 0, LineNum));
                cmd.Parameters.Add(DbHelper.CreateParameter("@OEMCLAIMNUM", SqlDbType.VarChar, 12, OEMClaim));
                cmd.Parameters.Add(DbHelper.CreateParameter("@OEMVERSION", SqlDbType.Int, 0, VersionNum));

                cmd.ExecuteNonQuery();
            }

        }//Insert_Job_OEMClaim

        #endregion

        #region "Update Routines"

        /// <summary>
        /// Rewrites the non-key columns of an existing TransactionSummary row, using the same
        /// sources and parse fallbacks as InsertTransSummary. The six key values are parsed before
        /// they are bound to the WHERE clause, so rows match on the parsed date and integer forms.
        /// </summary>
        private static void UpdateTransSummary(string ProcessDate, string RONum, string ROOpenedDate, string BAC, string OEMClaim, string OEMVersion, int x, int y, int r, int w, SqlConnection conn)
        {
            SqlCommand cmd = new SqlCommand("UPDATE TransactionSummary SET VIN = @VIN, Odometer = @MILAGE, OdometerUnits = @MILAGEUNIT, " +
                                                           "ToBePaidAmt = @TOBEPAID, ToBePaidCurr = @TOBEPAIDCURR, AdjustedInd = @ADJUSTIND, " +
                                                           "ClaimType = @CLAIMTYPE, TransCategory = @TRANSCATEGORY, ClaimSource = @CLAIMSOURCE, " +
                                                           "Notes = @NOTES, AuthNum = @AUTHNUM, DebitInd = @DEBITIND, CreditInd = @CREDITIND, " +
                                                           "Line1 = @LINE1, Line2 = @LINE2, Line3 = @LINE3, City = @CITY, State = @STATE, " +
                                                           "ZipCode = @ZIPCODE, Country = @COUNTRY WHERE ProcessDate = @PROCESSDATE " +
                                                           "AND RONum = @RONUM AND ROOpenDate = @OPENDATE AND BAC = @BAC " +
                                                           "AND OEMClaimNumber = @OEMCLAIMNUM AND OEMVersionNumber = @OEMVERSION", conn);

            DateTime dateValue;

            if (!DateTime.TryParse(ProcessDate, out dateValue))
            {
                dateValue = default(DateTime);
            }

            cmd.Parameters.Add(DbHelper.CreateParameter("@PROCESSDATE", SqlDbType.DateTime, 0, dateValue));
            cmd.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 20, RONum));

            if (!DateTime.TryParse(ROOpenedDate, out dateValue))
            {
                dateValue = default(DateTime);
            }

            cmd.Parameters.Add(DbHelper.CreateParameter("@OPENDATE", SqlDbType.DateTime, 0, dateValue));
            cmd.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, BAC));
            cmd.Parameters.Add(DbHelper.CreateParameter("@OEMCLAIMNUM", SqlDbType.VarChar, 12, OEMClaim));

            int intValue;

            if (!Int32.TryParse(OEMVersion, out intValue))
            {
                intValue = 0;
            }

            cmd.Parameters.Add(DbHelper.CreateParameter("@OEMVERSION", SqlDbType.Int, 0, intValue));
            cmd.Parameters.Add(DbHelper.CreateParameter("@VIN", SqlDbType.VarChar, 20, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].Vin));

            if (!Int32.TryParse(_summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].Odometer, out intValue))
            {
                intValue = 0;
            }

            cmd.Parameters.Add(DbHelper.CreateParameter("@MILAGE", SqlDbType.Int, 0, intValue));
            cmd.Parameters.Add(DbHelper.CreateParameter("@MILAGEUNIT", SqlDbType.VarChar, 1, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].OdometerUnits));
            cmd.Parameters.Add(DbHelper.CreateParameter("@TOBEPAID", SqlDbType.Money, 0, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].AmountPaid));
            cmd.Parameters.Add(DbHelper.CreateParameter("@TOBEPAIDCURR", SqlDbType.VarChar, 50, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].AmountPaidCurr));
            cmd.Parameters.Add(DbHelper.CreateParameter("@ADJUSTIND", SqlDbType.Bit, 1, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].AdjustedInd));
            cmd.Parameters.Add(DbHelper.CreateParameter("@CLAIMTYPE", SqlDbType.VarChar, 4, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].ClaimType));
            cmd.Parameters.Add(DbHelper.CreateParameter("@TRANSCATEGORY", SqlDbType.VarChar, 4, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].TransCategory));
            cmd.Parameters.Add(DbHelper.CreateParameter("@CLAIMSOURCE", SqlDbType.VarChar, 2, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].ClaimSourceCode));
            cmd.Parameters.Add(DbHelper.CreateParameter("@NOTES", SqlDbType.VarChar, 4000, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].WarrantyNotes));
            cmd.Parameters.Add(DbHelper.CreateParameter("@AUTHNUM", SqlDbType.VarChar, 30, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].AuthNum));
            cmd.Parameters.Add(DbHelper.CreateParameter("@DEBITIND", SqlDbType.Bit, 1, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].DebitInd));
            cmd.Parameters.Add(DbHelper.CreateParameter("@CREDITIND", SqlDbType.Bit, 1, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].CreditInd));

            // The address placeholders must always be bound, as in the insert, so a missing
            // DealerAddress blanks out any address stored earlier.
            if (_summary.ServiceAdvisory[x].DealerAddress != null)
            {
                cmd.Parameters.Add(DbHelper.CreateParameter("@LINE1", SqlDbType.VarChar, 30, _summary.ServiceAdvisory[x].DealerAddress.Line1));
                cmd.Parameters.Add(DbHelper.CreateParameter("@LINE2", SqlDbType.VarChar, 30, _summary.ServiceAdvisory[x].DealerAddress.Line2));
                cmd.Parameters.Add(DbHelper.CreateParameter("@LINE3", SqlDbType.VarChar, 30, _summary.ServiceAdvisory[x].DealerAddress.Line3));
                cmd.Parameters.Add(DbHelper.CreateParameter("@CITY", SqlDbType.VarChar, 30, _summary.ServiceAdvisory[x].DealerAddress.City));
                cmd.Parameters.Add(DbHelper.CreateParameter("@STATE", SqlDbType.VarChar, 3, _summary.ServiceAdvisory[x].DealerAddress.State));
                cmd.Parameters.Add(DbHelper.CreateParameter("@ZIPCODE", SqlDbType.VarChar, 12, _summary.ServiceAdvisory[x].DealerAddress.ZipCode));
                cmd.Parameters.Add(DbHelper.CreateParameter("@COUNTRY", SqlDbType.VarChar, 2, _summary.ServiceAdvisory[x].DealerAddress.Country));
            }
            else
            {
                cmd.Parameters.Add(DbHelper.CreateParameter("@LINE1", SqlDbType.VarChar, 30, string.Empty));
                cmd.Parameters.Add(DbHelper.CreateParameter("@LINE2", SqlDbType.VarChar, 30, string.Empty));
                cmd.Parameters.Add(DbHelper.CreateParameter("@LINE3", SqlDbType.VarChar, 30, string.Empty));
                cmd.Parameters.Add(DbHelper.CreateParameter("@CITY", SqlDbType.VarChar, 30, string.Empty));
                cmd.Parameters.Add(DbHelper.CreateParameter("@STATE", SqlDbType.VarChar, 3, string.Empty));
                cmd.Parameters.Add(DbHelper.CreateParameter("@ZIPCODE", SqlDbType.VarChar, 12, string.Empty));
                cmd.Parameters.Add(DbHelper.CreateParameter("@COUNTRY", SqlDbType.VarChar, 2, string.Empty));

            }

            cmd.ExecuteNonQuery();

        }//UpdateTransSummary

        /// <summary>
        /// Rewrites the labor op, adjustment indicator, amounts, currencies and parts-return
        /// indicator of an existing TransSumLine row. The row is located by the parsed seven-part
        /// job key, and the statement runs on the shared connection.
        /// </summary>
        private static void UpdateTransSumLine(string ProcessDate, string RONum, string ROOpenedDate, string BAC, string OEMClaim, string OEMVersion, string JobNum, int x, int y, int r, int w, int j, SqlConnection conn)
        {
            SqlCommand cmd = new SqlCommand("UPDATE TransSumLine SET LaborOp = @LABOROP, AdjustedInd = @ADJUSTIND, " +
                                                     "ApprovedAmt = @APPROVEDAMT, ApprovedCurr = @APPROVEDCURR, LaborAmt = @LABORAMT, " +
                                                     "LaborCurr = @LABORCURR, PartsAmt = @PARTSAMT, PartsCurr = @PARTSCURR, OtherAmt = @OTHERAMT, " +
                                                     "OtherCurr = @OTHERCURR, HandlingAmt = @HANDLINGAMT, HandlingCurr = @HANDLINGCURR, " +
                                                     "PartsreturnInd = @RETURNIND WHERE ProcessDate = @PROCESSDATE AND RONum = @RONUM " +
                                                     "AND ROOpenDate = @OPENDATE AND BAC = @BAC AND JobNum = @LINENUM " +
                                                     "AND OEMClaimNumber = @OEMCLAIMNUM AND OEMVersionNumber = @OEMVERSION", conn);

            DateTime dateValue;

            if (!DateTime.TryParse(ProcessDate, out dateValue))
            {
                dateValue = default(DateTime);
            }

            cmd.Parameters.Add(DbHelper.CreateParameter("@PROCESSDATE", SqlDbType.DateTime, 0, dateValue));
            cmd.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 20, RONum));

            if (!DateTime.TryParse(ROOpenedDate, out dateValue))
            {
                dateValue = default(DateTime);
            }

            cmd.Parameters.Add(DbHelper.CreateParameter("@OPENDATE", SqlDbType.DateTime, 0, dateValue));
            cmd.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, BAC));

            int intValue;

            if (!Int32.TryParse(JobNum, out intValue))
            {
                intValue = 0;
            }

            cmd.Parameters.Add(DbHelper.CreateParameter("@LINENUM", SqlDbType.Int, 0, intValue));
            cmd.Parameters.Add(DbHelper.CreateParameter("@OEMCLAIMNUM", SqlDbType.VarChar, 12, OEMClaim));

            if (!Int32.TryParse(OEMVersion, out intValue))
            {
                intValue = 0;
            }

            cmd.Parameters.Add(DbHelper.CreateParameter("@OEMVERSION", SqlDbType.Int, 0, intValue));
            cmd.Parameters.Add(DbHelper.CreateParameter("@LABOROP", SqlDbType.VarChar, 9, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].LaborOp));
            cmd.Parameters.Add(DbHelper.CreateParameter("@ADJUSTIND", SqlDbType.Bit, 1, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].JobAdjustedInd));
            cmd.Parameters.Add(DbHelper.CreateParameter("@APPROVEDAMT", SqlDbType.Money, 0, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].ApprovedAmt));
            cmd.Parameters.Add(DbHelper.CreateParameter("@APPROVEDCURR", SqlDbType.VarChar, 50, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].ApprovedAmtCurr));
            cmd.Parameters.Add(DbHelper.CreateParameter("@LABORAMT", SqlDbType.Money, 0, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].LaborAmt));
            cmd.Parameters.Add(DbHelper.CreateParameter("@LABORCURR", SqlDbType.VarChar, 50, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].LaborAmtCurr));
            cmd.Parameters.Add(DbHelper.CreateParameter("@PARTSAMT", SqlDbType.Money, 0, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].PartsAmt));
            cmd.Parameters.Add(DbHelper.CreateParameter("@PARTSCURR", SqlDbType.VarChar, 50, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].PartsAmtCurr));
            cmd.Parameters.Add(DbHelper.CreateParameter("@OTHERAMT", SqlDbType.Money, 0, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].OtherAmt));
            cmd.Parameters.Add(DbHelper.CreateParameter("@OTHERCURR", SqlDbType.VarChar, 50, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].OtherAmtCurr));
            cmd.Parameters.Add(DbHelper.CreateParameter("@HANDLINGAMT", SqlDbType.Money, 0, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].PartHandlingAmt));
            cmd.Parameters.Add(DbHelper.CreateParameter("@HANDLINGCURR", SqlDbType.VarChar, 50, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].PartHandlingAmtCurr));
            cmd.Parameters.Add(DbHelper.CreateParameter("@RETURNIND", SqlDbType.Bit, 1, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].PartsReturnInd));

            cmd.ExecuteNonQuery();
            
        }//UpdateTransSumLine

        /// <summary>
        /// Rewrites TaxDesc, taken from RegistNum, together with the amount and currency of one
        /// existing tax row. The row is located by the job key plus TaxType and TaxTypeId, which
        /// are themselves never changed.
        /// </summary>
        private static void UpdateTransSumLineTax(string ProcessDate, string RONum, string ROOpenedDate, string BAC, string OEMClaim, string OEMVersion, string JobNum, string TaxType, string TaxTypeId, int x, int y, int r, int w, int j, int t, SqlConnection conn)
        {
            SqlCommand cmd = new SqlCommand("UPDATE TransSumLineTax SET TaxDesc = @TAXDESC, TaxAmt = @TAXAMT, TaxCurr = @TAXCURR " +
                                                        "WHERE ProcessDate = @PROCESSDATE AND RONum = @RONUM AND ROOpenDate = @OPENDATE " +
                                                        "AND BAC = @BAC AND JobNum = @LINENUM AND OEMClaimNumber = @OEMCLAIMNUM " +
                                                        "AND OEMVersionNumber = @OEMVERSION AND TaxType = @TAXTYPE AND TaxTypeID = @TAXTYPEID", conn);

            DateTime dateValue;

            if (!DateTime.TryParse(ProcessDate, out dateValue))
            {
                dateValue = default(DateTime);
            }

            cmd.Parameters.Add(DbHelper.CreateParameter("@PROCESSDATE", SqlDbType.DateTime, 0, dateValue));
            cmd.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 20, RONum));

            if (!DateTime.TryParse(ROOpenedDate, out dateValue))
            {
                dateValue = default(DateTime);
            }

            cmd.Parameters.Add(DbHelper.CreateParameter("@OPENDATE", SqlDbType.DateTime, 0, dateValue));
            cmd.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, BAC));

            int intValue;

            if (!Int32.TryParse(JobNum, out intValue))
            {
                intValue = 0;
            }

            cmd.Parameters.Add(DbHelper.CreateParameter("@LINENUM", SqlDbType.Int, 0, intValue));
            cmd.Parameters.Add(DbHelper.CreateParameter("@OEMCLAIMNUM", SqlDbType.VarChar, 12, OEMClaim));
            
            if (!Int32.TryParse(OEMVersion, out intValue))
            {
                intValue = 0;
            }

            cmd.Parameters.Add(DbHelper.CreateParameter("@OEMVERSION", SqlDbType.Int, 0, intValue));
            cmd.Parameters.Add(DbHelper.CreateParameter("@TAXTYPE", SqlDbType.VarChar, 20, TaxType));
            cmd.Parameters.Add(DbHelper.CreateParameter("@TAXTYPEID", SqlDbType.VarChar, 3, TaxTypeId));
            cmd.Parameters.Add(DbHelper.CreateParameter("@TAXDESC", SqlDbType.VarChar, 16, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].Taxes[t].RegistNum));
            cmd.Parameters.Add(DbHelper.CreateParameter("@TAXAMT", SqlDbType.Money, 0, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].Taxes[t].TaxAmt));
            cmd.Parameters.Add(DbHelper.CreateParameter("@TAXCURR", SqlDbType.VarChar, 50, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].Taxes[t].TaxCurr));

            cmd.ExecuteNonQuery();

        }//UpdateTransSumLineTax

        /// <summary>
        /// Rewrites the reason text, amount and currency of the adjustment row at position
        /// ReasonID. Because rows are matched by position, this can replace a stored reason with a
        /// different one whenever the order in the file changes.
        /// </summary>
        private static void UpdateAdjustReason(string ProcessDate, string RONum, string ROOpenedDate, string BAC, string OEMClaim, string OEMVersion, string JobNum, int ReasonID, int x, int y, int r, int w, int j, int t, SqlConnection conn)
        {
            SqlCommand cmd = new SqlCommand("UPDATE AdjustReason SET AdjustmentReason = @ADJUSTREASON, AdjustedAmt = @ADJUSTAMT, " +
                                                     "AdjustedCurr = @ADJUSTCURR " +
                                                     "WHERE ReasonID = @REASONID AND ProcessDate = @PROCESSDATE " +
                                                     "AND RONum = @RONUM AND ROOpenDate = @OPENDATE AND BAC = @BAC AND JobNum = @LINENUM AND " +
                                                     "OEMClaimNumber = @OEMCLAIMNUM AND OEMVersionNumber = @OEMVERSION", conn);

            DateTime dateValue;

            if (!DateTime.TryParse(ProcessDate, out dateValue))
            {
                dateValue = default(DateTime);
            }

            cmd.Parameters.Add(DbHelper.CreateParameter("@PROCESSDATE", SqlDbType.DateTime, 0, dateValue));
            cmd.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 20, RONum));

            if (!DateTime.TryParse(ROOpenedDate, out dateValue))
            {
                dateValue = default(DateTime);
            }

            cmd.Parameters.Add(DbHelper.CreateParameter("@OPENDATE", SqlDbType.DateTime, 0, dateValue));
            cmd.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, BAC));

            int intValue;

            if (!Int32.TryParse(JobNum, out intValue))
            {
                intValue = 0;
            }

            cmd.Parameters.Add(DbHelper.CreateParameter("@LINENUM", SqlDbType.Int, 0, intValue));
            cmd.Parameters.Add(DbHelper.CreateParameter("@OEMCLAIMNUM", SqlDbType.VarChar, 12, OEMClaim));
            
            if (!Int32.TryParse(OEMVersion, out intValue))
            {
                intValue = 0;
            }

            cmd.Parameters.Add(DbHelper.CreateParameter("@OEMVERSION", SqlDbType.Int, 0, intValue));
            cmd.Parameters.Add(DbHelper.CreateParameter("@REASONID", SqlDbType.Int, 0, ReasonID));
            cmd.Parameters.Add(DbHelper.CreateParameter("@ADJUSTREASON", SqlDbType.VarChar, 25, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].AdjustmentReasons[t].AdjustedReason));
            cmd.Parameters.Add(DbHelper.CreateParameter("@ADJUSTAMT", SqlDbType.Money, 0, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].AdjustmentReasons[t].AdjustedAmt));
            cmd.Parameters.Add(DbHelper.CreateParameter("@ADJUSTCURR", SqlDbType.VarChar, 50, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].AdjustmentReasons[t].AdjustedAmtCurr));

            cmd.ExecuteNonQuery();

        }//UpdateAdjustReason

        /// <summary>
        /// Rewrites the status, reason code and description of the disposition row at position
        /// ReasonID, and then runs the same Update_Claim sync as the insert path does.
        /// </summary>
        private static void UpdateDispositionReason(string ProcessDate, string RONum, string ROOpenedDate, string BAC, string OEMClaim, string OEMVersion, string JobNum, int ReasonID, int x, int y, int r, int w, int j, int t, SqlConnection conn)
        {
            SqlCommand cmd = new SqlCommand("UPDATE DispositionReasons SET Status = @STATUS, ReasonCode = @REASONCODE, " +
                                                      "Description = @DESCRIPTION WHERE ReasonID = @REASONID " +
                                                      "AND ProcessDate = @PROCESSDATE AND RONum = @RONUM AND ROOpenDate = @OPENDATE " +
                                                      "AND BAC = @BAC AND JobNum = @LINENUM AND OEMClaimNumber = @OEMCLAIMNUM " +
                                                      "AND OEMVersionNumber = @OEMVERSION", conn);

            DateTime dateValue;

            if (!DateTime.TryParse(ProcessDate, out dateValue))
            {
                dateValue = default(DateTime);
            }

            cmd.Parameters.Add(DbHelper.CreateParameter("@PROCESSDATE", SqlDbType.DateTime, 0, dateValue));
            cmd.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 20, RONum));

            if (!DateTime.TryParse(ROOpenedDate, out dateValue))
            {
                dateValue = default(DateTime);
            }

            cmd.Parameters.Add(DbHelper.CreateParameter("@OPENDATE", SqlDbType.DateTime, 0, dateValue));
            cmd.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, BAC));

            int intValue;

            if (!Int32.TryParse(JobNum, out intValue))
            {
                intValue = 0;
            }

            cmd.Parameters.Add(DbHelper.CreateParameter("@LINENUM", SqlDbType.Int, 0, intValue));
            cmd.Parameters.Add(DbHelper.CreateParameter("@OEMCLAIMNUM", SqlDbType.VarChar, 12, OEMClaim));

            // A separate variable again keeps intValue holding the parsed job number, which is
            // passed to Update_Claim below.
            int versionValue;

            if (!Int32.TryParse(OEMVersion, out versionValue))
            {
                versionValue = 0;
            }

            cmd.Parameters.Add(DbHelper.CreateParameter("@OEMVERSION", SqlDbType.Int, 0, versionValue));
            cmd.Parameters.Add(DbHelper.CreateParameter("@REASONID", SqlDbType.Int, 0, ReasonID));
            cmd.Parameters.Add(DbHelper.CreateParameter("@STATUS", SqlDbType.VarChar, 30, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].DispositionReasons[t].Status));
            cmd.Parameters.Add(DbHelper.CreateParameter("@REASONCODE", SqlDbType.VarChar, 3, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].DispositionReasons[t].ReasonCode));
            cmd.Parameters.Add(DbHelper.CreateParameter("@DESCRIPTION", SqlDbType.VarChar, 220, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].DispositionReasons[t].Description));

            cmd.ExecuteNonQuery();

            // Same arguments as in InsertDispositionReason: open date, job number and version
            // already parsed, and the status as raw text.
            Update_Claim(RONum, dateValue, BAC, intValue, OEMClaim, versionValue, _summary.ServiceAdvisory[x].Dispositions[y].RepairOrder[r].WarrantyClaimResponses[w].JobList[j].DispositionReasons[t].Status);

        }//UpdateDispositionReason

        /// <summary>
        /// Writes a one-letter status to the RepairOrderJob row of the job, using its own
        /// connection. A failure propagates to the caller, since there is no handler here.
        /// </summary>
        private static void Update_JobStatus(string RONum, DateTime OpenDate, string BAC, int LineNum, string Status)
        {
            using (SqlConnection conn = new SqlConnection(GWMConfigManager.ConnectionString))
            {
                conn.Open();

                string newStatus = string.Empty;

                // Maps exact status texts to codes: "Unaccepted" to U, "Accepted and Paid" to P,
                // "Accepted" to A, "Rejected" to E, and both "Pending" and "Pending Invoice
                // Verification" to N. Any other text, or a different capitalization, leaves
                // newStatus empty, and that empty value is still written to the row.
                switch (Status)
                {
                    case "Unaccepted":
                        newStatus = "U";
                        break;
                    case "Accepted and Paid":
                        newStatus = "P";
                        break;
                    case "Accepted":
                        newStatus = "A";
                        break;
                    case "Rejected":
                        newStatus = "E";
                        break;
                    case "Pending":
                    case "Pending Invoice Verification":
                        newStatus = "N";
                        break;
                }

                SqlCommand cmd = new SqlCommand("UPDATE RepairOrderJob SET Status = @STATUS WHERE JobNum = @LINENUM AND " +
                                                          "RONum = @RONUM AND ROOpenDate = @OPENDATE AND BAC = @BAC", conn);

                cmd.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 20, RONum));
                cmd.Parameters.Add(DbHelper.CreateParameter("@OPENDATE", SqlDbType.DateTime, 0, OpenDate));
                cmd.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, BAC));
                cmd.Parameters.Add(DbHelper.CreateParameter("@LINENUM", SqlDbType.Int, 0, LineNum));
                cmd.Parameters.Add(DbHelper.CreateParameter("@STATUS", SqlDbType.VarChar, 1, newStatus));

                cmd.ExecuteNonQuery();
            }

        }//Update_JobStatus

        /// <summary>
        /// Gives a claim identity to the job's WarrantyClaim row whose ClaimNumber is empty, by
        /// setting both the claim number and the version. Only rows matching the job key with an
        /// empty claim number are changed, so rows already holding a claim number are left
        /// untouched.
        /// </summary>
        private static void Add_Job_OEMClaim(string RONum, DateTime OpenDate, string BAC, int LineNum, string OEMClaim, int VersionNum)
        {
            using (SqlConnection conn = new SqlConnection(GWMConfigManager.ConnectionString))
            {
                conn.Open();

                SqlCommand cmd = new SqlCommand("UPDATE WarrantyClaim SET ClaimNumber = @OEMCLAIMNUM, ClaimVersionNum = @OEMVERSION " +
                                                          "WHERE JobNum = @LINENUM AND RONum = @RONUM AND ROOpenDate = @OPENDATE AND " +
                                                          "BAC = @BAC AND ClaimNumber = ''", conn);

                cmd.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 20, RONum));
                cmd.Parameters.Add(DbHelper.CreateParameter("@OPENDATE", SqlDbType.DateTime, 0, OpenDate));
                cmd.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, BAC));
                cmd.Parameters.Add(DbHelper.CreateParameter("@LINENUM", SqlDbType.Int, 0, LineNum));
                cmd.Parameters.Add(DbHelper.CreateParameter("@OEMCLAIMNUM", SqlDbType.VarChar, 12, OEMClaim));
                cmd.Parameters.Add(DbHelper.CreateParameter("@OEMVERSION", SqlDbType.Int, 0, VersionNum));

                cmd.ExecuteNonQuery();
            }

        }//Add_Job_OEMClaim

        /// <summary>
        /// Raises the stored version of the WarrantyClaim row that already carries this claim
        /// number for the job, leaving every other column as it was. Update_Claim calls it only
        /// when the stored version is blank or older than the incoming one.
        /// </summary>
        private static void Update_Job_OEMClaim(string RONum, DateTime OpenDate, string BAC, int LineNum, string OEMClaim, int VersionNum)
        {
            using (SqlConnection conn = new SqlConnection(GWMConfigManager.ConnectionString))
            {
                conn.Open();

                SqlCommand cmd = new SqlCommand("UPDATE WarrantyClaim SET ClaimVersionNum = @OEMVERSION " +
                                                     "WHERE JobNum = @LINENUM AND RONum = @RONUM AND ROOpenDate = @OPENDATE AND " +
                                                     "BAC = @BAC AND ClaimNumber = @OEMCLAIMNUM", conn);

                cmd.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 20, RONum));
                cmd.Parameters.Add(DbHelper.CreateParameter("@OPENDATE", SqlDbType.DateTime, 0, OpenDate));
                cmd.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, BAC));
                cmd.Parameters.Add(DbHelper.CreateParameter("@LINENUM", SqlDbType.Int, 0, LineNum));
                cmd.Parameters.Add(DbHelper.CreateParameter("@OEMCLAIMNUM", SqlDbType.VarChar, 12, OEMClaim));
                cmd.Parameters.Add(DbHelper.CreateParameter("@OEMVERSION", SqlDbType.Int, 0, VersionNum));

                cmd.ExecuteNonQuery();
            }

        }//Update_Job_OEMClaim

        #endregion
        
    }
}
