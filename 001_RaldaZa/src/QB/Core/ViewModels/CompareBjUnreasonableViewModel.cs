using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Runtime.InteropServices;
using System.Windows.Input;
using QB.Core.Views;
using QB.Fx.Applications;
using QB.Core.DataModels;
using QB.Model;
using QB.Core;
using QB.Core.Services;
using System.Data.SqlClient;

namespace QB.Core.ViewModels
{
    /// <summary>
    /// Without a creation policy MEF may give every importer the same instance, so these lists and
    /// the selected bidder are shared.
    /// </summary>
    [Export]
    [ComVisible(false)]
    public class CompareBjUnreasonableViewModel : ViewModel<ICompareBjUnreasonableView>
    {
      
        /// <summary>
        /// 计算
        /// </summary>
        private void Calculate()
        {
           
        }

        /// <summary>
        /// 计算按钮
        /// </summary>
        public ICommand CalculateCommand { get; set; }

        /// <summary>
        /// 文档根节点
        /// </summary>
        public DocumentRoot Root { get; set; }

        public List<BjUnable> FxBjUnables { get; set; }

        public List<BjUnable> CsBjUnables { get; set; }

        public List<Bjpc> Bjpcs { get; set; }
 
        /// <summary>
        /// Held as raw text; this class does no parsing, so it may hold any string, including
        /// empty.
        /// </summary>
        public string LowRiskMarginText { get; set; }

        public List<BjUnable> AllUnables { get; set; }

        public Bidder SelectTbr { get; set; }

        public List<Bidder> TbrItems { get; set; }

    }
}
