using System;
using TALRARA;

namespace GWM.Tests
{
    /// <summary>
    /// Points the program at the SQL Server stand-in the test script started and lets the
    /// program's own start-up create GWM_DB there once.
    /// </summary>
    internal static class TestDb
    {
        private static readonly object Gate = new object();
        private static bool _ready;

        internal static void Ensure()
        {
            lock (Gate)
            {
                if (_ready)
                    return;
                GWMConfigManager.Settings.ServerName = "127.0.0.1," + (Environment.GetEnvironmentVariable("SQL_PORT") ?? "1433");
                modComm.DBExists();
                _ready = true;
            }
        }
    }
}
