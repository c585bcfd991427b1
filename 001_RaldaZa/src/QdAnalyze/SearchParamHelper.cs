/*
 * Turns the current text of named controls on a WinForms form into a JSON array of search
 * parameters. A fixed static list pairs each control key with a query type and a display label.
 * BuildParamJArray walks that list in order, reads each control's text, strips numeric prefixes
 * such as "3:", and emits one JSON object per entry. FilterEmptyParam is meant to run on that
 * array afterwards: it drops entries whose value and value1 are both empty, so only filled-in
 * fields remain.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;


namespace QdAnalyze
{
    public class SearchParamHelper
    {
        /// <summary>
        /// Shared static configuration whose order fixes the order of objects in the built array;
        /// only the txtNum entry uses query type 2.
        /// </summary>
        private static readonly List<FormKeyConfig> _formKeyConfigs = new List<FormKeyConfig>()
        {
            new FormKeyConfig{
                Key = "txtNum", QueryType = 2, Style = "项目特征"
            },
            new FormKeyConfig{
                Key = "txtTzgg", QueryType = 1, Style = "技术规格"
            },
            new FormKeyConfig{
                Key = "txtSgsm", QueryType = 1, Style = "施工说明"
            },
            new FormKeyConfig{
                Key = "txtWork", QueryType = 1, Style = "工作内容"
            },
            new FormKeyConfig{
                Key = "cbxCxsjhzname", QueryType = 1, Style = "措施设计汇总名称"
            },
            new FormKeyConfig{
                Key = "cbxJe", QueryType = 1, Style = "措施设计汇总金额"
            },
            new FormKeyConfig{
                Key = "cbxTzjeType", QueryType = 1, Style = "投资金额类型"
            },
            new FormKeyConfig{
                Key = "cbxTzjeMoneySymbolType", QueryType = 1, Style = "投资金额类型符号"
            },
            new FormKeyConfig{
                Key = "cbxTzjeSum", QueryType = 1, Style = "投资金额数值"
            },
            new FormKeyConfig{
                Key = "cbxTzmbType", QueryType = 1, Style = "投资目标类型"
            },
            new FormKeyConfig{
                Key = "cbxTzmbBasePurpose", QueryType = 1, Style = "投资目标基数目的"
            },
            new FormKeyConfig{
                Key = "cbxTzmbCompareBase", QueryType = 1, Style = "投资目标比较基数"
            },
            new FormKeyConfig{
                Key = "cbxTzmbMoneySymbol", QueryType = 1, Style = "投资目标金额符号"
            },
            new FormKeyConfig{
                Key = "cbxTzmbSum", QueryType = 1, Style = "投资目标数值"
            },
            new FormKeyConfig{
                Key = "cbxTzmbUnit", QueryType = 1, Style = "投资目标单位"
            },
            new FormKeyConfig{
                Key = "cbxXmTzUnitType",QueryType = 1, Style = "项目特征单位类型"
            },
            new FormKeyConfig{
                Key = "cbxGczlbType",QueryType = 1, Style = "工程造价比例模板"
            },
            new FormKeyConfig{
                Key = "cbxGczlbCompareBase", QueryType = 1, Style = "工程造价比例比较基数"
            },
            new FormKeyConfig{
                Key = "cbxGczlbUnit",QueryType = 1, Style = "工程造价比例单位"
            },
        };


        /// <summary>
        /// 获取所有窗体搜索配置
        /// </summary>
        /// <returns>搜索配置列表</returns>
        public static List<FormKeyConfig> GetAllFormKeyConfigs() => _formKeyConfigs;

        public class SearchParamDto
        {
            public string Name { get; set; }
            public string Value { get; set; }
            public string Value1 { get; set; }
            public int QueryType { get; set; }
            public string Style { get; set; }
        }

        public class FormKeyConfig
        {
            /// <summary>
            /// 控件Key
            /// </summary>
            public string Key { get; set; } = string.Empty;

            /// <summary>
            /// 查询类型
            /// </summary>
            public int QueryType { get; set; }

            /// <summary>
            /// 样式
            /// </summary>
            public string Style { get; set; } = string.Empty;
        }

        /// <summary>
        /// 构建参数JArray
        /// </summary>
        /// <param name="winForm">窗体</param>
        /// <returns>参数JArray</returns>
        public static JArray BuildParamJArray(Form winForm)
        {
            // A null form yields an empty array instead of an exception.
            if (winForm == null) return new JArray();

            var jsonArray = new JArray();
            // The same list instance is returned on every call, so a caller that adds or removes
            // entries changes what every later build produces.
            var searchParams = GetAllFormKeyConfigs();

            foreach (var paramConfig in searchParams)
            {
                var paramValue = new JObject();
                // Passing true to Find searches nested containers as well. When several controls
                // share the key, the first one found is used, and a missing control gives an empty
                // value.
                var control = winForm.Controls.Find(paramConfig.Key, true).FirstOrDefault();
                var value = control != null ? control.Text : string.Empty;
                var pattern = @"\d+:";
                // Removes every run of digits that is followed by a colon, so "12:砖混" becomes "砖混"
                // and "A1:B2:C" becomes "ABC".
                var value1 = Regex.Replace(value, pattern, string.Empty);
                value = value1;

                paramValue["id"] = paramConfig.Key;
                paramValue["name"] = paramConfig.Style;
                paramValue["value"] = value;
                // value1 is always empty here, so for these objects only value decides whether
                // FilterEmptyParam keeps them.
                paramValue["value1"] = "";
                paramValue["queryType"] = paramConfig.QueryType;
                jsonArray.Add(paramValue);
            }

            return jsonArray;
        }

        /// <summary>
        /// 过滤空参数
        /// </summary>
        /// <param name="sourceArray">源参数数组</param>
        /// <returns>过滤后的参数数组</returns>
        public static JArray FilterEmptyParam(JArray sourceArray)
        {
            // Null input gives an empty array.
            if (sourceArray == null) return new JArray();

            // An item is kept when either key holds a non-empty string; a missing key counts as
            // empty because of the null-conditional call.
            return new JArray(sourceArray.Where(item =>
                !string.IsNullOrEmpty(item["value"]?.ToString()) ||
                !string.IsNullOrEmpty(item["value1"]?.ToString())));
        }
    }
}
