using RaldaZa.QD2013.WorkSpace.Units;
using DevExpress.XtraEditors;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.IO;
using System.Windows.Forms;
using RaldaZa.QD2013.QDBusiness.Service;

namespace RaldaZa.QD2013.QDBusiness.企业数据
{
    public class ComposeLogAPI : EnterpriseDataAPI
    {
        private static readonly string _resource = Path.Combine(Path.GetTempPath(), "ComposeLog.txt");

        public static void Log(string msg)
        {
#if DEBUG
            File.AppendAllText(_resource, msg + "\n");
#endif
        }
    }
}
