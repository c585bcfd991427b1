using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QDInteface;
using RaldaZa.Framework.Common;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// 由一个扩展文件夹中的视图扩展和程序各模块给出的视图扩展（IExpansionFactory）生成页面：每个扩展的 GenerateControl 结果就是一页。
    /// </summary>
    public static class PageViewControlFactory<TViewExpansion>
        where TViewExpansion : IViewExpansion
    {
        /// <summary>
        /// 载入 expansionsPath 中的视图扩展（文件夹不存在时没有）和各模块的视图扩展并生成它们的页面；
        /// useWait 为 true 且程序设了等待提示时，生成期间显示等待提示；workspace 为文档视图扩展生成视图的工作区。
        /// </summary>
        public static List<Control> GenPages(string expansionsPath, bool useWait = true, IDocumentWorkspace workspace = null)
        {
            IAppWait wait = useWait ? AppGlobal.Wait : null;
            if (wait != null)
            {
                wait.StartWait();
            }
            try
            {
                return ViewExpansionsCacheUtils.GetExpansions<TViewExpansion>(expansionsPath)
                    .Concat(Plugin.Instance.GetExpansionsByType<TViewExpansion>())
                    .Select(expansion =>
                    {
                        // A document view expansion makes its view for the workspace it is generated for.
                        DocumentViewExpansion documentViewExpansion = expansion as DocumentViewExpansion;
                        if (documentViewExpansion != null)
                            documentViewExpansion.Workspace = workspace;
                        return expansion.GenerateControl();
                    })
                    // An expansion that supplies no control (取费设置) makes no page.
                    .Where(control => control != null)
                    .ToList();
            }
            finally
            {
                if (wait != null)
                {
                    wait.CloseWait();
                }
            }
        }
    }
}
