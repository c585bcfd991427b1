/*
 * Static class keeping the application's IAppWorkspace and IAppWait in two private static fields,
 * one copy for the whole AppDomain, both null until assigned.
 */
using System.Net.Sockets;
using System.Web.Caching;

using System.Windows.Forms;
using RaldaZa.Framework.Common;
using RaldaZa.Framework.Common.Driver;
using RaldaZa.Framework.Core;
using RaldaZa.Framework.Core.Version;
using RaldaZa.QD2013.Common;
using SJTools;
using System.Diagnostics.CodeAnalysis;
using RaldaZa.QD2013;
using RaldaZa.QD2013.UserControls.LoginForm;
using RaldaZa.Framework.Common.Security;
// ReSharper disable CheckNamespace

namespace QDInteface
{
    public static class AppGlobal
    {
        private static IAppWorkspace workspace;

        private static IAppWait waitIndicator;
    }
}
