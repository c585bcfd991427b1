/*
 * Wraps the evaluation items in an ObservableCollection that starts empty; assigning EvalItems
 * swaps the whole collection, so listeners attached to the old one stop seeing updates.
 */
using QB.Model;
using System.Collections.ObjectModel;

namespace QB.Main.Modules.Domain
{
    /// <summary>
    /// 评标条件
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class EvalSettings
    {
        private ObservableCollection<EvalItem> _evalItems = new ObservableCollection<EvalItem>();

        public ObservableCollection<EvalItem> EvalItems
        {
            get { return _evalItems; }
            set { _evalItems = value; }
        }
    }

}
