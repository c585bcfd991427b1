using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RaldaZa.Framework.AppManager;

namespace RaldaZa.QD2013.QdViewShare.问题分析
{
    /// <summary>
    /// What the problem-analysis forms read about the bill standards (清单执行标准): the program's
    /// settings, the standards a kind of file may use and the standard file beside the program.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// 清单执行标准文件: the list of bill standards beside the program.
        /// </summary>
        public static readonly string qdStandard2Path = Application.StartupPath + "/StandardParFiles/StandardParFile32.xls";

        /// <summary>
        /// A setting of the program's System.ini (System section); empty when it is not set.
        /// </summary>
        public static string GetConfigName(string name)
        {
            return SystemIni.GetIni().KeyValue(name) ?? string.Empty;
        }

        /// <summary>
        /// The bill standards a project of this file type may use, as the standard file lists them.
        /// </summary>
        public static List<string> GetQdStandard(string fileType, string language)
        {
            return new QdStandard2(qdStandard2Path).GetNames(fileType);
        }
    }
}
