/*
 * Splits a column-definition string into parts separated by '~' and '$', each made of three '|'
 * fields. Returns the third field of the last part tagged 1, and passes out through dwlb the third
 * field of the last part tagged 2.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Security.Cryptography;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Data.Common.Utils;
using System.Management;

using System.Windows.Forms;

namespace RaldaZa.QD2013
{
    public static class CommonUtils
    {
        /// <summary>
        ///分栏换成两行 , // 分栏换成行$    第一行是单位 第二行是专业类型（建设单位名称 项目名称）  第二行还是多级了 先分割$ 再分割，
        /// </summary>
        /// <param name="dwStr">分栏 dwproper</param>
        /// <param name="dwlb"></param>
        /// <returns></returns>
        public static string DivQdDwList(string dwStr, out string dwlb)
        {
            dwlb = string.Empty;
            // Null or empty input returns an empty string, and dwlb stays empty.
            if (string.IsNullOrEmpty(dwStr))
                return "";
            string Remarker = "";
            string flstr = dwStr; // dwproper
            // '#', '@' and the full-width comma '，' all act as the same separator as '$'; for
            // example 1|x|A#2|y|B becomes 1|x|A$2|y|B, which returns A with dwlb B.
            if (dwStr.Contains(@"#"))
            {
                flstr = flstr.Replace(@"#", @"$");
            }
            if (dwStr.Contains(@"@"))
            {
                flstr = flstr.Replace(@"@", @"$");
            }
            if (dwStr.Contains(@"，"))
            {
                flstr = flstr.Replace(@"，", @"$");
            }
            string[] ds = flstr.Split('~');
            for (int i = 0; i < ds.Length; i++)
            {
                string[] dwPropers = ds[i].Split('$');
                for (int j = 0; j < dwPropers.Length; j++)
                {
                    string[] proper = dwPropers[j].Split('|');
                    // Parts with other than exactly three fields, or with a first field other than
                    // 1 or 2, are skipped; a later match overwrites an earlier one.
                    if (proper.Length == 3)
                    {
                        if (proper[0] == "1")
                        {
                            Remarker = proper[2];
                        }
                        else if (proper[0] == "2")
                        {
                            dwlb = proper[2];
                        }
                    }
                }
            }
            return Remarker;
        }
    }
}
