/*
 * Defines the data carriers and option objects for report output: bill-item, measure-item and
 * other-item classes that all extend ShItem, plus switches that decide what is shown. OutputState
 * holds two hide switches and four text values. FilterState extends it with display, selection and
 * merge switches, and offers three ready-made presets. DecimalOperation subtracts two doubles
 * after cutting each to two decimal places. Apart from the presets and that subtraction, the
 * classes only hold values, so any rules for using those values are enforced by their callers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using Microsoft.Win32;
using RaldaZa;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Spreadsheet;
using DevExpress.Data.Filtering;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraSpreadsheet;
using DevExpress.XtraBars;
using System.Collections.Concurrent;
using System.Web;
using System.Web.Script.Serialization;
using RaldaZa.QD2013.编制说明;
namespace RaldaZa.QD2013.编制说明
{
    /// <summary>
    /// Extends ShItem with a child list of XmItem, several text fields and a sort index. DeList has
    /// no initializer, so it stays null until a caller assigns it.
    /// </summary>
    public class QdItem : ShItem
    {
        public List<XmItem> DeList { get; set; }
        public string Bh { get; set; }
        public string Tz { get; set; }
        public string Sqgcl { get; set; }
        public string Shgcl { get; set; }
        public bool IsGclIncrease { get; set; }
        public string IncreaseOrDecreaseGcl { get; set; }
        public string Dw { get; set; }
        /// <summary>排序号</summary>
        public int SortIndex { get; set; }
    }
    /// <summary>措施项目：指标名称、单位、金额、参数（前值/现值）、参数变化率、现值下的单位费用、前值下的费用、排序号、所在单项/单位工程</summary>
    public class ZjcsItem : ShItem
    {
        public string Zbmc { get; set; }
        public string Unit { get; set; }
        /// <summary>
        /// Je and the two measure-fee fields hold amounts as strings, so any arithmetic on them has
        /// to parse the text first.
        /// </summary>
        public string Je { get; set; }
        public string Cs { get; set; }
        public string Csbh { get; set; }
        public string Jszjcsfy { get; set; }
        public string Cszjcsfy { get; set; }
        public int SortIndex { get; set; }
        public string BelongDxgc { get; set; }
        public string BelongDwgc { get; set; }
    }
    public class QtxmItem : ShItem
    {
        /// <summary>
        /// None of these four lists is initialized here, so each stays null until the caller fills
        /// it.
        /// </summary>
        public List<ZljItem> ZljList { get; set; }
        public List<ZygczgjItem> ZygczgjList { get; set; }
        public List<ZcbfwfItem> ZcbfwfList { get; set; }
        public List<QtfyItem> QtfyList { get; set; }
        /// <summary>序号、计量单位、工程量（或费率）、送审数量、增减措施费、审定数量、所在单项工程、所在分项（单位）工程</summary>
        public string XH { get; set; }
        public string JLDW { get; set; }
        public string Gcl { get; set; }
        public string Sqde { get; set; }
        public string Zjcsfy { get; set; }
        public string Shde { get; set; }
        public string BelongDxgc { get; set; }
        public string BelongFxgc { get; set; }
    }
    /// <summary>
    /// Adds no members. The type only separates these list entries from the other ShItem kinds.
    /// </summary>
    public class ZljItem : ShItem
    {
    }
    public class ZygczgjItem : ShItem
    {
      
    }
    public class ZcbfwfItem : ShItem
    {
        
    }
    public class QtfyItem : ShItem
    {
       
    }

    public  class FilterState:OutputState
    {
        /// <summary>只输出核增（不显示核减）、只输出核减（不显示核增）、全部输出</summary>
        public static FilterState Hz { get { return new FilterState { IsNotShowHj = true }; } }
        public static FilterState Hj { get { return new FilterState { IsNotShowHz = true }; } }
        public static FilterState All { get { return new FilterState(); } }

        public bool IschkShowDxgcChecked { get; set; }
        public bool IschkShowDwgcChecked { get; set; }
        
        public bool IsShowQd { get; set; }
        /// <summary>
        /// 是否輸出定額單獨子目
        /// </summary>
        public bool IsShowDe { get; set; }
        /// <summary>
        /// 是否合併相同的編碼輸出
        /// </summary>
        public bool IsCombineSameQd { get; set; }
        public bool IsSelectedDocument { get; set; }
        public bool IsSelectedDxgc { get; set; }
        public bool IsSelectedDwgc { get; set; }
        public bool IsSelectedFxgc { get; set; }
        public bool IsCombineZjcs { get; set; }
        public bool IsSelectedDocument2 { get; set; }
        public bool IsSelectedDxgc2 { get; set; }
        public bool IsSelectedDwgc2 { get; set; }
        public bool IsSelectedFxgc2 { get; set; }


    }


    /// <summary>
    /// Base of FilterState. It holds the two hide switches and four text fields, all stored as
    /// strings rather than numbers.
    /// </summary>
    public class OutputState
    {
        public bool IsNotShowHz { get; set; }
        public bool IsNotShowHj { get; set; }
        public string TxtHzJe { get; set; }
        public string TxtHjJe { get; set; }
        public string TxtHzl { get; set; }
        public string TxtHjl { get; set; }
    }
    /// <summary>
    /// 解决两个小数运算问题
    /// </summary>
    public class DecimalOperation
    {
        /// <summary>
        /// 用于解决小数运算减法问题
        /// </summary>
        internal double DecimalSubtract(double a, double b)
        {
            // Multiplying by 100 and keeping the text before the dot truncates toward zero at two
            // decimals. For example, 5.678 gives 567 and 1.234 gives 123.
            double a1 = Convert.ToDouble((a * 100).ToString().IndexOf('.') < 0 ? (a * 100).ToString() : (a * 100).ToString().Split('.')[0]);
            double b1 = Convert.ToDouble((b * 100).ToString().IndexOf('.') < 0 ? (b * 100).ToString() : (b * 100).ToString().Split('.')[0]);
            // The whole-number difference is scaled back down, so the example returns (567 - 123)
            // / 100, about 4.44.
            return (a1 - b1) / 100;
        }
    }
}
