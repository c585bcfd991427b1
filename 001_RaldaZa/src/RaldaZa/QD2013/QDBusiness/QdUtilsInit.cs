/*
 * Declares an empty static class. It has no members and no state, so there is nothing to call or
 * initialise.
 */
using RaldaZa.DataCache;
using RaldaZa.DataCache.Winform;
using RaldaZa.Framework.Data;
using RaldaZa.Framework.Infrastructure;
using RaldaZa.Framework.Log;
using RaldaZa.Framework.Office.PageSetup;
using RaldaZa.Framework.Office.VBA;
using RaldaZa.Framework.ReportLogics;
using RaldaZa.Framework.Ui;
using RaldaZa.QD2013.Interface;
using System.Management;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QDBusiness
{
    public static class QdUtilsInit
    {
    }
}
