/*
 * Holds per-category comparison result lists and display flags for a fee comparison view, and is
 * made available through MEF by its [Export] attribute. Each category is kept as a full results
 * list paired with a Show list, and both are plain auto-properties. Its methods do no work of
 * their own: two of them switch the view's bindings and one returns the view's HTML export.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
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
    // 非竞争性费用差异
    [Export]
    public class CompareNonCompeteFeeViewModel : ViewModel<ICompareNonCompeteFeeView>
    {
        /// <summary>
        /// These commands are never assigned here, so they remain null until set from outside.
        /// </summary>
        public ICommand FeeRateOrFeeCommand { get; set; }
        public ICommand OpenDetailsCommand { get; set; }


        public ObservableCollection<Bidder> Bidders { get; set; }

        /// <summary>
        /// Each Results list has a matching Show list; they are separate properties and can hold
        /// different lists, so replacing one leaves the other as it was.
        /// </summary>
        public List<NonCompeteFeeCompareDataModel> FXResults { get; set; }
        public List<NonCompeteFeeCompareDataModel> ShowFXResults { get; set; }

        public List<NonCompeteFeeCompareDataModel> DWResults { get; set; }
        public List<NonCompeteFeeCompareDataModel> ShowDWResults { get; set; }

        public List<NonCompeteFeeCompareDataModel> DXResults { get; set; }
        public List<NonCompeteFeeCompareDataModel> ShowDXResults { get; set; }

        public List<NonCompeteFeeCompareDataModel> GCResults { get; set; }
        public List<NonCompeteFeeCompareDataModel> ShowGCResults { get; set; }
        /// <summary>
        /// 其他项目（中大型机械费：含人工费 暂列金额 分包工程 工程设备）
        /// </summary>
        public List<NonCompeteFeeCompareDataModel> OtherItemResults { get; set; }
        public List<NonCompeteFeeCompareDataModel> ShowOtherItemResults { get; set; }

        /// <summary>
        /// 措施项目
        /// </summary>
        public List<NonCompeteFeeCompareDataModel> QTFXResults { get; set; }
        /// <summary>
        /// The QT-prefixed lists repeat the FX, DW, DX and GC pairing, but the prefix comes before
        /// Show (QTShowFXResults) instead of following the plain Show naming.
        /// </summary>
        public List<NonCompeteFeeCompareDataModel> QTShowFXResults { get; set; }

        public List<NonCompeteFeeCompareDataModel> QTDWResults { get; set; }
        public List<NonCompeteFeeCompareDataModel> QTShowDWResults { get; set; }

        public List<NonCompeteFeeCompareDataModel> QTDXResults { get; set; }
        public List<NonCompeteFeeCompareDataModel> QTShowDXResults { get; set; }

        public List<NonCompeteFeeCompareDataModel> QTGCResults { get; set; }
        public List<NonCompeteFeeCompareDataModel> QTShowGCResults { get; set; }

        /// <summary>
        /// Follows the same pairing of a full list with a Show list for the Cszljmc items.
        /// </summary>
        public List<NonCompeteFeeCompareDataModel> CszljmcItemResults { get; set; }
        public List<NonCompeteFeeCompareDataModel> ShowCszljmcItemResults { get; set; }

        /// <summary>
        /// Unlike its neighbours, this holds QdItemCompareResult rather than
        /// NonCompeteFeeCompareDataModel and has no Show counterpart.
        /// </summary>
        public List<QdItemCompareResult> Jgclresults { get; set; }


        /// <summary>
        /// 其他项目（安全文明施工费）
        /// </summary>
        public List<NonCompeteFeeCompareDataModel> FCFXResults { get; set; }
        /// <summary>
        /// The FC-prefixed pairs follow the same FX, DW, DX and GC layout as the QT group.
        /// </summary>
        public List<NonCompeteFeeCompareDataModel> FCShowFXResults { get; set; }

        public List<NonCompeteFeeCompareDataModel> FCDWResults { get; set; }
        public List<NonCompeteFeeCompareDataModel> FCShowDWResults { get; set; }

        public List<NonCompeteFeeCompareDataModel> FCDXResults { get; set; }
        public List<NonCompeteFeeCompareDataModel> FCShowDXResults { get; set; }

        public List<NonCompeteFeeCompareDataModel> FCGCResults { get; set; }
        public List<NonCompeteFeeCompareDataModel> FCShowGCResults { get; set; }

        /// <summary>
        /// 其他项目（税金）
        /// </summary>
        public List<NonCompeteFeeCompareDataModel> SMZFXResults { get; set; }
        /// <summary>
        /// The SMZ-prefixed pairs repeat that layout again, with the prefix placed before Show.
        /// </summary>
        public List<NonCompeteFeeCompareDataModel> SMZShowFXResults { get; set; }

        public List<NonCompeteFeeCompareDataModel> SMZDWResults { get; set; }
        public List<NonCompeteFeeCompareDataModel> SMZShowDWResults { get; set; }

        public List<NonCompeteFeeCompareDataModel> SMZDXResults { get; set; }
        public List<NonCompeteFeeCompareDataModel> SMZShowDXResults { get; set; }

        public List<NonCompeteFeeCompareDataModel> SMZGCResults { get; set; }
        public List<NonCompeteFeeCompareDataModel> SMZShowGCResults { get; set; }

        /// <summary>
        /// IsMoneyRadio and IsRateRadio are independent flags, and nothing in this class keeps them
        /// mutually exclusive.
        /// </summary>
        public bool IsMoneyRadio { get; set; }
        public bool IsRateRadio { get; set; }
        public bool AqwmsgfLock { get; set; }
        /// <summary>
        /// Only stored here; this class does not derive the text from the radio flags.
        /// </summary>
        public string RabuttonContent { get; set; }

        /// <summary>
        /// 0文本 1金额 2费率
        /// </summary>
        public int SelectedIndex { get; set; }

        /// <summary>
        /// UseFeeRate, UseFee and OnlyShowDifference are only stored; this class applies no
        /// filtering and does not link them to SelectedIndex.
        /// </summary>
        public bool UseFeeRate { get; set; }
        public bool UseFee { get; set; }
        public bool OnlyShowDifference { get; set; }


        /// <summary>
        /// Forwards to the view's ChangeCSBinding even though the method name differs, so the view
        /// must already be attached.
        /// </summary>
        public void ChangeBinding()
        {
            this.View.ChangeCSBinding();
        }

        /// <summary>
        /// Forwards to the view's ChangeCSBindingByFee; the caller chooses between this and
        /// ChangeBinding.
        /// </summary>
        public void ChangeCSBindingByFee()
        {
            this.View.ChangeCSBindingByFee();
        }

        /// <summary>
        /// Returns the view's exported HTML unchanged, without adding anything of its own.
        /// </summary>
        public String ToHtml()
        {
            String html = View.ExportHtml();
            return html;
        }
    }
}
