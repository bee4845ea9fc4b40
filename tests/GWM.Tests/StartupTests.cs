/*
 * Runs the program's start-up, logging and database helper against a live SQL Server. Each
 * database test first calls TestDb.Ensure, which sets the server name and runs the program's own
 * database check once per test process, so every later test can rely on GWM_DB and its tables
 * being there. Rows and logged errors are keyed on random GUID-derived values, so leftovers from
 * earlier runs never match a test's own queries.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using TALRARA;
using Xunit;

namespace GWM.Tests
{
    public class StartupTests
    {
        [Fact]
        public void FirstStartCreatesTheDatabaseFromTheScript()
        {
            TestDb.Ensure();

            DataTable versions = MSSQLDbHelper.ExecuteDataTable("SELECT AppName, CanSend FROM VersionData", null);
            Assert.Equal("ZALDETIA_GWM", versions.Rows[0]["AppName"]);
            Assert.True(modComm.CanSend());
        }

        [Fact]
        public void DmsFoldersComeFromPpip()
        {
            modComm.GetWorkingFolders();

            Assert.Equal(@"C:\ASIP\DATA\", modComm.gDataFolder);
            Assert.Equal(@"C:\ASIP\", modComm.gADFolder);
        }

        [Fact]
        public void HandledExceptionIsLogged()
        {
            TestDb.Ensure();
            // "RO" plus the first eight hex digits of a new GUID, e.g. "RO3f9a12bc", lets the
            // check below pick out this test's entry among every exception ever logged.
            string order = "RO" + Guid.NewGuid().ToString("N").Substring(0, 8);

            modComm.HandleException(new InvalidOperationException("it broke"), order, false);

            Assert.Contains(ErrorTrackingManager.FindAllExceptions().Values,
                e => e.DealerOrderNumber == order && e.Message == "it broke" && e.ExceptionType == "InvalidOperationException");
        }

        [Fact]
        public void HelperInsertUpdateDeleteAsTheCallersUseThem()
        {
            TestDb.Ensure();
            string bac = Guid.NewGuid().ToString("N").Substring(0, 6);
            // The array ends with a null slot, in the same shape the program's own callers build,
            // and is passed unchanged to both inserts.
            SqlParameter[] row = { MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 11, bac),
                                   MSSQLDbHelper.CreateSqlParameter("@BusinessUnit", SqlDbType.VarChar, 10, "1000"),
                                   null };
            MSSQLDbHelper.ExecuteSqlInsert("BAC_BusinessUnits", row, null);
            // Only the business unit changes, so the second insert adds another row under the same
            // BAC and the update below has two rows to change.
            row[1] = MSSQLDbHelper.CreateSqlParameter("@BusinessUnit", SqlDbType.VarChar, 10, "2000");
            MSSQLDbHelper.ExecuteSqlInsert("BAC_BusinessUnits", row, null);

            // The where list names the old BAC as @OriginalBac, the set list gives the new one.
            string newBac = bac + "N";
            int changed = MSSQLDbHelper.ExecuteSqlUpdate("BAC_BusinessUnits",
                new[] { MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 11, newBac) },
                new[] { MSSQLDbHelper.CreateSqlParameter("@OriginalBac", SqlDbType.VarChar, 11, bac) });
            // Both rows share the old BAC, so the single update reports two changed rows.
            Assert.Equal(2, changed);

            // The delete's return value is not checked; the select that follows confirms no row
            // with the new BAC remains.
            MSSQLDbHelper.ExecuteSqlDelete("BAC_BusinessUnits", new[] { MSSQLDbHelper.CreateSqlParameter("@Bac", SqlDbType.VarChar, 11, newBac) });
            SqlParameter[] find = { MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 11, newBac) };
            Assert.Equal(0, MSSQLDbHelper.ExecuteDataTable("SELECT * FROM BAC_BusinessUnits WHERE BAC = @BAC", find).Rows.Count);
        }

        [Fact]
        public void TransactionRolledBackLeavesNoRow()
        {
            TestDb.Ensure();
            string bac = Guid.NewGuid().ToString("N").Substring(0, 6);
            SqlTransaction transaction = MSSQLDbHelper.CreateSqlTransaction();
            MSSQLDbHelper.ExecuteSqlInsert("BACInfo", new[] { MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 11, bac) }, transaction);
            // The rollback comes before the select, so the select runs outside the transaction and
            // sees only committed rows.
            transaction.Rollback();

            SqlParameter[] find = { MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 11, bac) };
            Assert.Equal(0, MSSQLDbHelper.ExecuteDataTable("SELECT * FROM BACInfo WHERE BAC = @BAC", find).Rows.Count);
        }
    }
}
