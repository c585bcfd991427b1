using System.Net.NetworkInformation;
using System.Windows.Forms;
using RaldaZa.Plugs.Data;
using RaldaZa.QD2013.Model;
using RaldaZa.Text;
using RaldaZa.QD2013.QDCommon.Model.CrUx;
using RaldaZa.Data.Sqlite;
using RaldaZa.Mvc.Model.Json;
using RaldaZa.Web.Plugs;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// No access modifier, so it is internal. It declares no members.
    /// </summary>
    class JgmHelper
    {
    }
}
