/*
 * Implements the 造价汇总_重置 command by forwarding it. Unless SilenceExe is set, when the current 分项工程
 * of _LastWjtz has an entry in FxgcFyTableDic, the view runs the 费用编辑.重置 command with the form's
 * FyInfolistBandHelper; otherwise nothing happens. GetAllFxgc gathers the 分部工程 catalogs of a
 * document's first 单元工程 together with their 分项工程 children.
 */
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using 费用编辑.Actions;
using 费用编辑.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
namespace RaldaZa.QD2013.费用编辑.Actions.Derived_Actions
{
    /// <summary>
    /// 重置费用
    /// </summary>
    [Cmd("费用编辑.造价汇总_重置")]
    public class 造价汇总_重置 : FeeViewAction< IBaseFeeFormExpansion>
    {
        /// <summary>
        /// When true, PerformAction returns null at once and the reset is not forwarded.
        /// </summary>
        public Boolean SilenceExe { get; set; }
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            if (SilenceExe)
                return null;

            if (_LastWjtz != null && _LastWjtz.FxgcFyTableDic.ContainsKey(_LastWjtz.CurFxgc.Name))
            {
                //费用编辑窗体形式
                if (_FeeCtrl.FyInfolistBandHelper == null) return null;
                // The forwarded command's result is returned as this action's history memento.
                return Window.ViewBase.OnViewCmd("费用编辑.重置", _FeeCtrl.FyInfolistBandHelper, null);
            }
            return null;
        }

        /// <summary>
        /// 获取所有分项工程
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        private IEnumerable<GcCatalog> GetAllFxgc(Document document)
        {
            List<GcCatalog> hh = document.Dwgcs.Cast<GcCatalog>().Where
                (xx => xx.GcLb == "单元工程").ToList();

            List<GcCatalog> zh = hh[0].Catalogs.Where
                (xx => xx.GcLb == "分部工程").ToList();

            List<GcCatalog> fxs = new List<GcCatalog>();

            // The result holds every 分部工程 first, then the 分项工程 children grouped by 分部 in the same
            // order. With no 分部工程 it comes back empty.
            if (zh.Count>0)
            {
                fxs.AddRange(zh);
                foreach (var gcCatalog in zh)
                {

                    var vs = gcCatalog.Catalogs.Where(xx => xx.GcLb == "分项工程").ToList();

                    fxs.AddRange(vs);
                }
            }

            return fxs;
        }

        /// <summary>
        /// 更换费率样板
        /// </summary>
        /// <param name="fx"></param>

        public void ChangeFlMb(Fxgc fx)
        {
        }
        /// <summary>
        /// 更换金额样板
        /// </summary>
        /// <param name="fx"></param>

        public void ChangeJeMb(Fxgc fx)
        {
        }
       
        public void ChangeJgclMb(Fxgc fx)
        {
        }
    }
}
