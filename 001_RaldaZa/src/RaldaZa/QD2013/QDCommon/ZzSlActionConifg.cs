/*
 * Wraps a private list of ZzslAction entries.
 */
using System.Collections.Generic;
using System.Web.Script.Serialization;


namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 指标分析工具栏按钮配置
    /// </summary>
    public class ZzSlActionConifg
    {
        private List<ZzslAction> _actions;
    }
}
