/*
 * Holds bindable state for a bill item comparison: three commands, the full item rows and the rows
 * shown, up and down float values for 分部分项 and for CS, and flags for result and item-group
 * selection. Every member is a plain auto-property with no change notification, so the view only
 * sees new values when it rereads them.
 */
using DevExpress.Utils;
using QB.Core.DataModels;
using QB.Core.Views;
using QB.Fx.Applications;
using QB.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Windows.Input;

namespace QB.Core.ViewModels
{
    [Export]
    public class CompareMItemsViewModel : ViewModel<ICompareMItems>
    {
        /// <summary>
        /// 重算评标价
        /// </summary>
        public ICommand Reappraisalcommand { get; set; }

        /// <summary>
        /// 设为废标
        /// </summary>
        public ICommand Escapecommand { get;  set; }

        /// <summary>
        /// 显示全部
        /// </summary>
        public ICommand ShowAllcommand { get;  set; }
        /// <summary>
        /// 清单行数据源
        /// </summary>
        public List<Mmitems> MItems { get; set; }
        /// <summary>
        /// 显示行数据源
        /// </summary>
        public List<Mmitems> ShowMmitems { get; set; }
        /// <summary>
        /// 分部分项 下浮
        /// </summary>
		public Decimal FbfxDownText { get; set; }
        /// <summary>
        /// 分部分项 上浮
        /// </summary>
        public Decimal FbfxUpText { get; set; }
        /// <summary>
        /// The CS up and down float values, kept next to the 分部分项 pair.
        /// </summary>
        public Decimal CsUpText { get; set; }
        public Decimal CsDownText { get; set; }
        /// <summary>
        /// 不符合
        /// </summary>
        public bool UnSatisfy { get; set; }
        /// <summary>
        /// 符合
        /// </summary>
        public bool Satisfy { get; set; }

        /// <summary>
        /// This class never reads these flags; whatever effect they have comes from the bound view
        /// and the commands assigned from outside.
        /// </summary>
        public bool CompareByFx { get; set; }

        public bool IsAll { get; set; }

        public bool IsFx { get; set; }

        public bool IsCs { get; set; }

        public bool IsShowAll { get; set; }

       

        

        /// <summary>
        /// Inside CreateColumns, the parameter named Bidders hides this property, so only
        /// this.Bidders refers to the property.
        /// </summary>
        public ObservableCollection<Bidder> Bidders { get; set; }
       
         public void CreateColumns(ObservableCollection<Bidder> Bidders)
        {
            

            
        } 
    }
}
