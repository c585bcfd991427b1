using System.Linq;
using RaldaZa.QD2013.ValuationBasis;

namespace RaldaZa.QD2013.计价依据.Actions
{
    /// <summary>
    /// 计价依据窗体中的操作
    /// Commands without a body of their own are carried out by the ValuationBasisForm that offers
    /// them (see DocumentViewExpansionAction.PerformAction).
    /// </summary>
    public abstract class ValuationBasisViewAction : DocumentViewExpansionAction<ValuationBasisForm>
    {
        /// <summary>
        /// The information-price queries the price dialog (ShowToolDlg) shows: all prices and those of
        /// prefabricated components.
        /// </summary>
        protected const string xhczxxj = "信息价";
        protected const string xhczxxjYzgj = "预制构件信息价";

        /// <summary>
        /// The lines whose prices the command changed, with the prices they had.
        /// </summary>
        private readonly System.Collections.Generic.List<System.Tuple<RaldaZa.QD2013.Model.HLItem, double>> _changed =
            new System.Collections.Generic.List<System.Tuple<RaldaZa.QD2013.Model.HLItem, double>>();

        /// <summary>
        /// The page the command runs on: its view, else the active project's active page when it is
        /// the valuation-basis page.
        /// </summary>
        protected ValuationBasisForm ParentWorkspace
        {
            get
            {
                if (this.View == null && Global.AppWorkspace != null && Global.AppWorkspace.GetActiveDocumentWorkspace() != null)
                    this.View = Global.AppWorkspace.GetActiveDocumentWorkspace().ActiveExpansionView as ValuationBasisForm;
                return this.View;
            }
        }

        /// <summary>
        /// The price row (编号, sampprice) becomes the price (DJ) of each of the project's lines of that
        /// code; append and target are not read here. The lines' old prices are kept for undo.
        /// </summary>
        protected void UpdateJjzclWith信息价(System.Data.DataRow dr, bool append, object target)
        {
            IDocumentWorkspace workspace = ParentWorkspace == null ? null : ParentWorkspace.Workspace;
            if (workspace == null || workspace.Document == null)
                return;
            string bh = dr["编号"] as string;
            double price;
            if (string.IsNullOrEmpty(bh) || !double.TryParse(System.Convert.ToString(dr["sampprice"], System.Globalization.CultureInfo.InvariantCulture),
                    System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out price))
                return;
            foreach (RaldaZa.QD2013.Model.HLItem line in workspace.Document.GetHlItems(true, true).Where(p => p.BH == bh))
            {
                _changed.Add(System.Tuple.Create(line, line.DJ));
                line.DJ = price;
            }
        }

        /// <summary>
        /// Shows the page again after the prices changed and gives the step that puts the old prices
        /// back (none when no price changed).
        /// </summary>
        protected IHistoryMemento 计价依据得到刷新memento()
        {
            if (ParentWorkspace != null)
                ParentWorkspace.RefreshView(true);
            if (_changed.Count == 0)
                return null;
            var changed = _changed.ToList();
            _changed.Clear();
            return new Memento(ParentWorkspace.Workspace, () =>
            {
                foreach (var line in changed)
                    line.Item1.DJ = line.Item2;
            });
        }

        /// <summary>
        /// The valuation-basis commands' shared values: a cancelled command records no step.
        /// </summary>
        protected static class Common
        {
            public static class Global
            {
                public static IHistoryMemento DefaultMemento
                {
                    get { return null; }
                }
            }
        }
    }
}
