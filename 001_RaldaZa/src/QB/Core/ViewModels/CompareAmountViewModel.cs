/*
 * Holds the data a comparison tree view binds to and passes expand and collapse requests on to
 * that view. The [Export] attribute makes it available for MEF composition. Its properties are
 * plain auto-properties that keep whatever is assigned to them.
 */
using System.Collections.Generic;
using System.ComponentModel;
using QB.Fx.Applications;
using QB.Core.Views;
using System.ComponentModel.Composition;
using QB.Model;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Windows.Input;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors;
using DevExpress.XtraSpreadsheet;
using QB.Core.DataModels;

namespace QB.Core.ViewModels
{
    // 分部分项差异
    [Export]
    public class CompareAmountViewModel : ViewModel<ICompareAmountView>
    {
        /// <summary>
        /// Nothing in this class assigns these commands, so they stay null until set from outside.
        /// </summary>
        public ICommand ExpandAllCommand { get; set; }
        public ICommand CollapseAllCommand { get; set; }
        public ICollectionView Results { get; set; }

        public List<AmountCompareDataModel> ShowResults { get; set; }

        public bool IgnoreSubtotal { get; set; }

        public AmountCompareDataModel SelectItem { get; set; }
        
        /// <summary>
        /// Delegates to the view, so View must already be attached when this is called.
        /// </summary>
        public void ExpandAll()
        {
            View.ExpandAll();
        }

        public void CollapseAll()
        {
            View.CollapseAll();

        }
    
        /// <summary>
        /// The bidders' price rows, ordered by total (CompareAmountEvaluation).
        /// </summary>
        public List<AmountCompareDataModel> AmountCompareDataModels { get; set; }
    }

}
