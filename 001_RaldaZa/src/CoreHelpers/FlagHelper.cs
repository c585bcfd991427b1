/*
 * Static class FlagHelper; it declares no members and can't be created.
 */
using RaldaZa.Framework.Core;
using RaldaZa.QD2013;
using StaticHelpers;
using System.Web.SessionState;
using System.Windows.Forms;

namespace CoreHelpers
{
    internal static class FlagHelper
    {
    }
}
