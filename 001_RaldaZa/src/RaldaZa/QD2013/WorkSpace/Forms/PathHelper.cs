using System.IO;
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    public class PathHelper
    {
        /// <summary>
        /// 存放共享开发复制的文件位置
        /// </summary>
        /// <returns></returns>
        public static string GetTestSharePath(string fileName = "")
        {
            // The folder is created on demand, so callers can list it without checking. A blank
            // fileName returns the folder itself.
            // The public documents folder (C:\Users\Public\Documents on Windows), asked of the system so
            // that the folder is one on every system the program runs on.
            string path = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonDocuments), "构件挂接");
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            if (!string.IsNullOrWhiteSpace(fileName))
            {
                path = Path.Combine(path, fileName);
            }

            return path;
        }

        /// <summary>
        /// 用户的工程计算规则设置文件（PrjectRule.LoadSetFile）：程序旁 SystemData\SystemConfig\CalcRulePrj.xml
        /// </summary>
        public static string GetUserDataCalcRulePrjFile()
        {
            return Path.Combine(Application.StartupPath, "SystemData", "SystemConfig", "CalcRulePrj.xml");
        }

        /// <summary>
        /// 输入设置（编辑器通用参数）文件：程序旁 SystemData\SystemConfig\InputConfig.gs
        /// </summary>
        public static string GetInputSetFile()
        {
            return Path.Combine(Application.StartupPath, "SystemData", "SystemConfig", "InputConfig.gs");
        }
    }
}
