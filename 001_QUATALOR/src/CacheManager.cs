/*
 * Holds static warning and error flags plus a message title and text, which VersionInfo sets just
 * before showing a FrmMess dialog.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace QUATALOR
{
    class CacheManager
    {
        #region Cache Declarations

        internal static bool Warning_Flag = false;
        internal static bool Error_Flag = false;
        internal static string Error_Text = String.Empty;
        internal static string Error_Title = String.Empty;

        #endregion
    }
}
