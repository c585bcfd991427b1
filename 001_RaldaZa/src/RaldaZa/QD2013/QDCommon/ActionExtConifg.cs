/*
 * Wraps a private list of ActionExt entries.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 扩展按钮配置
    /// </summary>
    public class ActionExtConifg
    {
        private List<ActionExt> _actions;
    }
}
