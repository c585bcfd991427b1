using System.Collections.Generic;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.工程量.右键菜单窗体
{
    /// <summary>
    /// What the program keeps at hand for its windows: the project templates.
    /// </summary>
    public static class SysCache
    {
        public static DocumentTemplateCache DocumentTemplate { get; } = new DocumentTemplateCache();
    }
}
