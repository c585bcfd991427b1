/*
 * Keeps one estimate summary: a nested fee list (lists of fee items) and a change-item list, each
 * with its own cache file, plus an amount, a unit and flags that callers read. DoSave is the
 * calculation path. It checks that fee rows and the first-part row exist, computes and publishes
 * that row's amount and the bid-quantity unit through DataObserver, and applies the optional
 * automatic bid-quantity and unit updates. It then reloads every item's resources in BeforeCalc,
 * runs each list's CalcOrders while forwarding progress to ProcessUpdate, lets AfterCalc update
 * amounts, and records the cache file's MD5. Fixed rows are found by matching IDs in the first
 * list against ToolUtil.GetSystemCode(EngID, n): n is 0, 1 and 2 for the three parts and 5 for the
 * bid-quantity rows. Calced tells whether the stored result is current, and IsChange whether the
 * summary changed since.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Reflection;
using System.Data;
using DevExpress.XtraEditors;

using DevExpress.XtraTreeList.Nodes;


using System.Data.Common;
using Newtonsoft.Json;
using RaldaZa.Framework.UIBase;
using Newtonsoft.Json.Linq;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraBars.Alerter;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 工程汇总类
    /// </summary>
    [Serializable]
    public sealed class DalrenorGsHzInfo:CacheFileSyBaseItem
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public DalrenorGsHzInfo()
            : base()
        {
            // Both automatic updates start off for every new summary; DoSave only applies them
            // once a caller turns them on.
            _IsAutoZbSl = false;
            _IsAutoFirstBm = false;
          
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="owner">父亲</param>
        public DalrenorGsHzInfo(object owner)
            : base(owner)
        {
            _IsAutoZbSl = false;
            _IsAutoFirstBm = false;
           
        }
       
        /// <summary>
        /// 模板名称
        /// </summary>
        public string MbMc
        {
            get { return this.mbMc; }
            set { this.mbMc = value; }
        }
        /// <summary>
        /// 费用集合
        /// </summary>
        public DalrenorGsFyList FyItems
        {
            get
            {
                return this.fyItems;
            }
            set
            {
                this.fyItems = value;
            }
        }
        /// <summary>
        /// 获取新的费用文件缓存路径
        /// </summary>
        public void GetNewCachePath()
        {
            // Both lists are replaced by new empty ones owned by this summary, so any fee and
            // change items held before are dropped; each new list then gets its own cache file
            // path.
            this.FyItems = new DalrenorGsFyList(this);
            this.FyItems.CreateNewCacheFilePath(this);

            this.XgItems = new DalrenorGsXGList(this);
            this.XgItems.CreateNewCacheFilePath(this);
        }

        /// <summary>
        /// 计算前的处理
        /// </summary>
        /// <param name="isQtf">是否是清调分</param>
        public void BeforeCalc(bool isQtf)
        {
            // A summary that is already calculated is marked changed and not calculated, so its
            // stored result counts as stale until DoSave finishes again.
            if (this.Calced == true)
            {
                this.SetIsChange(true);
                this.Calced = false;
            }
            // The as cast gives null when DtInfo is not a HetongInfo, and every resource built
            // below then carries a null FjHeader.
            HetongInfo hetonginfo = this.DtInfo as HetongInfo;
            this.FyItems.ForEach(new Action<DalrenorGsFyList>(x =>
            {
                x.ForEach(new Action<DalrenorGsFyItem>(p =>
                {
                    // With isQtf set, only items whose CalcType is 1 are reloaded; otherwise every
                    // item in every list is.
                    if (isQtf == true && p.CalcType != 1)
                    { return; }
                    // Each item gets its own resource object, pointing at the contract data and at
                    // this summary.
                    GsFyResource refobj = new GsFyResource();
                    refobj.FjHeader = hetonginfo;
                    refobj.Gshzheader = this;
                    p.LoadResource(true, refobj);

                }));
            }));
        }

        /// <summary>
        /// 金额(元)
        /// </summary>
        public double JE
        {
            get
            {
                // While IsLive is set the getter returns RDB_JE, yet the setter always writes the
                // stored value, so a value set in live mode only shows once IsLive is cleared.
                if (this.IsLive == true)
                {
                    return this.RDB_JE;
                }
                else
                {
                    return this.je;
                }
            }
            set
            {
                this.je = value;
            }
        }
        /// <summary>
        ///  单位
        /// </summary>
        public string DW
        {
            get
            {
                // Same rule as JE: IsLive switches the read to RDB_DW, while writes always go to
                // the stored unit.
                if (this.IsLive == true)
                {
                    return this.RDB_DW;
                }
                else
                {
                    return this.dw;
                }
            }
            set
            {
                this.dw = value;
            }
        }
        /// <summary>
        /// 项目ID
        /// </summary>
        public int EngID
        {
            get
            {
                return this.engID;
            }
            set
            {
                this.engID = value;
            }
        }
        /// <summary>
        /// 是否自动锁定
        /// </summary>
        public bool IsAutoZbSl
        {
            get
            {
                return this._IsAutoZbSl;
            }
            set
            {
                this._IsAutoZbSl = value;
            }
        }
        /// <summary>
        /// 第一部份中,是否自动首行
        /// </summary>
        public bool IsAutoFirstBm
        {
            get
            {
                return this._IsAutoFirstBm;
            }
            set
            {
                this._IsAutoFirstBm = value;
            }
        }
        /// <summary>
        /// 招标量单位
        /// </summary>
        public string ZbDw
        {
            get
            {
                return this._zbdw;
            }
            set
            {
                this._zbdw = value;
            }
        }
        /// <summary>
        /// 国家统计局
        /// </summary>
        public string Gjzhz
        {
            get
            {
                return this._gjzhz;
            }
            set
            {
                this._gjzhz = value;
            }
        }
        /// <summary>
        /// 生料土期
        /// </summary>
        public string Sltq
        {
            get
            {
                return this._sltq;
            }
            set
            {
                this._sltq = value;
            }
        }
        /// <summary>
        /// 工程费用
        /// </summary>
        [XmlIgnore]
        public double GcFy
        {
            get
            {
                // Worked out from the fee lists on every read and never stored; XmlIgnore keeps it
                // out of XML.
                return this.FyItems.GetGcfyVal();
            }
        }
        /// <summary>
        /// 计算后的处理
        /// </summary>
        public void AfterCalc()
        {
            this.FyItems.ForEach(new Action<DalrenorGsFyList>(x =>
            {
                x.ForEach(new Action<DalrenorGsFyItem>(p =>
                {
                    // DtInfo.SetDalrenorGsHzInfo runs once after each item's UpdateJe, so it is
                    // handed this summary once per item, the last time after the final item.
                    p.UpdateJe();
                    DtInfo.SetDalrenorGsHzInfo(this);

                }));
            }));
        }
        /// <summary>
        /// 将报表记录追加到列表中
        /// </summary>
        /// <param name="bllist">报表记录</param>
        public void AppendToReport(StringBuilder bllist)
        {
            this.FyItems.ForEach(new Action<DalrenorGsFyList>(x =>
            {
                x.ForEach(new Action<DalrenorGsFyItem>(p =>
                {
                    // Each report row carries two template names: the summary's own (through
                    // FyItems.Owner) and the one reached through the item's owner's owner.
                    p.AppendToReport(this.FyItems.Owner.MbMc, p.Owner.Owner.MbMc, bllist);
                }));
            }));
        }
        /// <summary>
        /// 更新单位
        /// </summary>
        public void DoUpdataDW()
        {
            this.FyItems.ForEach(new Action<DalrenorGsFyList>(x =>
            {
                x.ForEach(new Action<DalrenorGsFyItem>(p =>
                {
                    p.DoUpdataDW();
                }));
            }));
        }
        /// <summary>
        /// 第三部份费用分析
        /// </summary>
        /// <returns>费用项</returns>
        public DalrenorGsFyItem GetThirdFy()
        {
            // Only the first list is searched. IDs match system code 2 of EngID without regard to
            // case, and the first match is returned, or null when none matches. GetSecondFy and
            // GetFirstFy do the same with codes 1 and 0.
            var idvalue = ToolUtil.GetSystemCode(this.EngID, 2);
            var fy1list = this.FyItems[0];
            var gcfyitem = from r in fy1list where r.ID.ToLower() == idvalue.ToLower() select r;
            return gcfyitem.FirstOrDefault<DalrenorGsFyItem>();
        }
        /// <summary>
        /// 第二部份费用分析
        /// </summary>
        /// <returns>费用项</returns>
        public DalrenorGsFyItem GetSecondFy()
        {
            var idvalue = ToolUtil.GetSystemCode(this.EngID, 1);
            var fy1list = this.FyItems[0];
            var gcfyitem = from r in fy1list where r.ID.ToLower() == idvalue.ToLower() select r;
            return gcfyitem.FirstOrDefault<DalrenorGsFyItem>();
        }

        /// <summary>
        /// 首部项目
        /// </summary>
        /// <returns>费用项</returns>
        public DalrenorGsFyItem GetFirstFy()
        {
            var idvalue = ToolUtil.GetSystemCode(this.EngID, 0);
            var fy1list = this.FyItems[0];
            var gcfyitem = from r in fy1list where r.ID.ToLower() == idvalue.ToLower() select r;
            return gcfyitem.FirstOrDefault<DalrenorGsFyItem>();
        }
        /// <summary>
        /// 获取当前第二部份费用分析的工程量
        /// </summary>
        public double FirstZBSL
        {
           
            get
            {
                // Every read first clears IsErrorFirstZBSL and sets it again when the second-part
                // row or its bid-quantity rows are missing, so the flag reflects the latest read.
                this.IsErrorFirstZBSL = false;
                var secondfy = this.GetSecondFy();
                if (secondfy == null)
                {
                    this.IsErrorFirstZBSL = true;
                    return 0.0;
                }
                var zbslfy = secondfy.GetFyzbsl();
                if (zbslfy == null)
                {
                    this.IsErrorFirstZBSL = true;
                    return 0.0;
                }

                var idvalue = ToolUtil.GetSystemCode(this.EngID, 5);
                // The rows are those of GetFyzbsl whose ID matches system code 5, compared without
                // regard to case.
                var fy1list = zbslfy.FindAll(new Predicate<DalrenorGsFyItem>(x => { return x.ID.ToLower() == idvalue.ToLower(); }));

                double je_sum = 0;
                List<double> sljelist = new List<double>();
                foreach (var fyitem in fy1list)
                {
                    // Rows without IsChengfa add 0. The others add JE combined with Slval through
                    // From's Mult chain, and the parts are summed through its Plus chain. When no
                    // rows match, the result is 0 and the error flag stays clear.
                    if (fyitem.IsChengfa == false)
                    {
                        sljelist.Add(0);
                    }
                    else
                    {
                        var jechengfa = From.Instance(fyitem.JE).Mult().GetValue(fyitem.Slval);
                        sljelist.Add(jechengfa);
                    }

                }
                foreach (double val in sljelist)
                {
                    je_sum = From.Instance(je_sum).Plus().GetValue(val);
                }

                return je_sum;
            }
        }
        /// <summary>
        /// 获取当前第二部份费用分析的单位
        /// </summary>
        [XmlIgnore]
        public string FirstZBDW
        {
            get
            {
                // Returns an empty string when the second-part row, its bid-quantity rows, or any
                // multiplied row with code 5 is missing.
                var secondfy = this.GetSecondFy();
                if (secondfy == null)
                {
                    return "";
                }
                var zbslfy = secondfy.GetFyzbsl();
                if (zbslfy == null)
                {
                    return "";
                }
                var idvalue = ToolUtil.GetSystemCode(this.EngID, 5);
                var fy1list = zbslfy.FindAll(x => { return x.ID.ToLower() == idvalue.ToLower() && x.IsChengfa == true; });

                if (fy1list.Count == 0)
                    return "";


                string zbslDW = "";
                bool isSingle = true;
                foreach (var fy in fy1list)
                {
                    // The first non-blank unit found is kept; while GetCompareDW returns blank,
                    // the next row is tried instead.
                    if (String.IsNullOrWhiteSpace(zbslDW) == true)
                    {
                        zbslDW = fy.GetCompareDW();
                    }
                    else
                    {
                        // With IsAutoZbSl set, later rows are not compared and the first unit
                        // wins; otherwise one differing unit ends the scan. Example: units m3, m3
                        // give m3; units m3, t give 元, or m3 when IsAutoZbSl is on.
                        if (this.IsAutoZbSl == true) continue;
                        var cmpDW = fy.GetCompareDW();
                        if (zbslDW == cmpDW) continue;
                        isSingle = false;
                        break;
                    }
                }
                if (isSingle == false)
                { return "元"; }

                return zbslDW;
            }
        }
        /// <summary>
        /// 更新招标量
        /// </summary>
        public void DoUpdataZBSL()
        {
            // An empty fee list is reported to the user; a missing second-part row or bid-quantity
            // list ends the call silently.
            if (this.FyItems.Count == 0)
            {
                CJFormInit.ShowError("未添加汇总表项目,系统无法执行!");
                return;
            }
            var secondfy = this.GetSecondFy();
            if (secondfy == null)
            {
                return;
            }
            var zbslfy = secondfy.GetFyzbsl();
            if (zbslfy == null)
            {
                return;
            }
            var idvalue = ToolUtil.GetSystemCode(this.EngID, 5);
            var fy1list = zbslfy.FindAll(new Predicate<DalrenorGsFyItem>(x => { return x.ID.ToLower() == idvalue.ToLower(); }));


            foreach (var fyitem in fy1list)
            {

                // Each multiplied code-5 row has its JE replaced by JE combined with Slval. The
                // result becomes the new JE, so another call applies Slval to it again.
                if (fyitem.IsChengfa == false)
                {
                    continue;
                }
                else
                {
                    var jechengfa = From.Instance(fyitem.JE).Mult().GetValue(fyitem.Slval);
                    fyitem.JE = jechengfa;

                }
            }
            // Clearing the flag makes DoSave's automatic update run once each time the flag is
            // set.
            this.IsAutoZbSl = false;
        }
        /// <summary>
        /// 清除招标量
        /// </summary>
        public void DoClearZBSL()
        {
            // Nothing is cleared unless at least one multiplied code-5 row exists.
            if (this.IsExistUserZBSL() == false)
            {
                return;
            }
            var secondfy = this.GetSecondFy();
            if (secondfy == null)
            {
                return;
            }
            var zbslfy = secondfy.GetFyzbsl();
            if (zbslfy == null)
            {
                return;
            }
            var idvalue = ToolUtil.GetSystemCode(this.EngID, 5);
            var fy1list = zbslfy.FindAll(new Predicate<DalrenorGsFyItem>(x => { return x.ID.ToLower() == idvalue.ToLower(); }));


            foreach (var fyitem in fy1list)
            {

                if (fyitem.IsChengfa == false)
                {
                    continue;
                }
                else
                {
                    // Only the JE of multiplied rows is zeroed; Slval and IsChengfa stay as they
                    // are, so those rows still count for IsExistUserZBSL.
                    var jechengfa = 0;
                    fyitem.JE = jechengfa;

                }
            }
            this.IsAutoZbSl = false;
            // The recomputed FirstZBSL is stored in the observer before Notify, so listeners read
            // the value after clearing.
            DataObserver.Instance.SetFirstZbslResult(this.FirstZBSL);
            DataObserver.Instance.Notify();
        }

        /// <summary>
        /// 检查有无 用户操作项
        /// </summary>
        /// <returns></returns>
        public bool IsExistUserZBSL()
        {
            // Returns true as soon as one code-5 row has IsChengfa set. It returns false for an
            // empty fee list, a missing second-part row or a missing bid-quantity list.
            if (this.FyItems.Count == 0)
            {
                return false;
            }
            var secondfy = this.GetSecondFy();
            if (secondfy == null)
            {
                return false;
            }
            var zbslfy = secondfy.GetFyzbsl();
            if (zbslfy == null)
            {
                return false;
            }
            var idvalue = ToolUtil.GetSystemCode(this.EngID, 5);
            var fy1list = zbslfy.FindAll(new Predicate<DalrenorGsFyItem>(x => { return x.ID.ToLower() == idvalue.ToLower(); }));

            bool isExist = false;
            foreach (var fyitem in fy1list)
            {

                if (fyitem.IsChengfa == true )
                {
                    isExist = true;
                    break;
                }
            }
            return isExist;
        }




        /// <summary>
        /// 更新报表
        /// </summary>
        public void Update(Document doc)
        {
            this.FyItems.ForEach(new Action<DalrenorGsFyList>(x =>
            {
                x.ForEach(new Action<DalrenorGsFyItem>(p =>
                {
                    // Only items whose BobjType resolves, within this class's assembly, to
                    // DeclareBgz make a report. The return leaves just this item's lambda, so the
                    // walk goes on and each such item adds its own report to doc.
                    if (String.IsNullOrWhiteSpace(p.BobjType) == false)
                    {
                        var fmType = Tools.GetTypeEx(this.GetType().Assembly, p.BobjType);
                        if (fmType == typeof(DeclareBgz))
                        {
                            DeclareBgz rptbg = new DeclareBgz();
                            // The report reads through the SQLite helper held by DtInfo; its title
                            // comes from the item name, and the unit and 董事长 fields are left
                            // blank.
                            SQLiteHelper helper = this.DtInfo.SQLITEHELPER as SQLiteHelper;
                            rptbg.Context = helper.dbHelper;

                            rptbg.Title = p.Name;
                            rptbg.Dw = "";
                            rptbg.董事长 = "";
                            rptbg.CreateBg(doc);
                            return;
                        }
                    }
                }));
            }));
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        public bool DoSave()
        {
            // Calced starts false. When the contract module is disabled it is set true here, so
            // BeforeCalc below sees a calculated summary and marks it changed. Each failure exit
            // below resets Calced to false.
            this.Calced = false;
            if (this.IsHetongmoduleDisabled == true)
            {
                this.Calced = true;
            }

            if (this.FyItems.Count == 0)
            {
                this.Calced = false;
                CJFormInit.ShowError("未添加汇总表项目,系统无法执行!");
                return false;
            }
            var fy1 = this.GetFirstFy();
            if (fy1 == null)
            {
                this.Calced = false;
                CJFormInit.ShowError("未找到第一部份费用项目,系统无法执行!");
                return false;
            }
            // The first-part row is computed before its JE is published, so observers get the
            // fresh amount.
            fy1.CalcBhszje();
            var zbslDW = this.FirstZBDW;
            if (String.IsNullOrWhiteSpace(zbslDW) == true)
            {
                // A blank unit, including the case with no second-part row, is published as 元.
                zbslDW = "元";
            }
            // These values go out before the full recalculation below, so listeners see the
            // first-part amount from CalcBhszje, not from CalcOrders.
            DataObserver.Instance.SetFirstValues(1,1 ,fy1.JE, zbslDW);
            DataObserver.Instance.Notify();

            // The automatic bid-quantity update runs before the unit update and before
            // recalculation, and it clears IsAutoZbSl itself.
            if (this.IsAutoZbSl == true)
            {
                this.DoUpdataZBSL();
            }
            if (this.IsAutoFirstBm == true)
            {
                this.DoUpdataDW();
            }
            var ziJSMF = this.FyItems.ZiJSMF;     
            // When the fee lists report ZiJSMF, each list runs ClearCanUseIDType and
            // ClearCanUseIDType_GQL before recalculating.
            if (ziJSMF)
            {
                this.FyItems.ForEach(new Action<DalrenorGsFyList>(x => { x.ClearCanUseIDType();x.ClearCanUseIDType_GQL(); }));
            }
                // The data period in use is recorded with the result.
                this.DboType = this.DtInfo.DboInfo.最新日月旬;
            // Resources are reloaded for every item, not only those with CalcType 1, before any
            // list is calculated.
            this.BeforeCalc(false);
            this.FyItems.ForEach(new Action<DalrenorGsFyList>(x =>
            {
               
                // Lists are calculated in order, and each progress value that CalcOrders reports
                // is passed on to ProcessUpdate subscribers.
                x.CalcOrders(new System.Action<int>(k =>
                    {
                        this.DoProcessUpdate(k);
                    }));
            }));

            this.AfterCalc();
            // Calced is set only after the calculation and the MD5, so a run stopped by an
            // exception after BeforeCalc leaves the summary not calculated.
            this.UpdataCacheMd5();
            this.Calced = true;
            return true;
        }

        public override void Close()
        {
            // The fee lists are emptied and dropped before the base close, so GcFy and every
            // method that walks FyItems cannot be used afterwards. XgItems is left as it is.
            if (this.FyItems != null)
            {
                this.FyItems.Clear();
                this.FyItems = null;
            }
            base.Close();
        }



        /// <summary>
        /// 模板名称
        /// </summary>
        private string mbMc;
        /// <summary>
        /// 是否已经计算过
        /// </summary>
        [NonSerialized]
        public bool Calced;
        /// <summary>
        /// 费用项
        /// </summary>
        private DalrenorGsFyList fyItems;
        /// <summary>
        /// 金额
        /// </summary>
        private double je;
        /// <summary>
        /// 单位
        /// </summary>
        private string dw;

        /// <summary>
        /// 工程项目串号
        /// </summary>
        private int engID;

        /// <summary>
        /// Like Calced, the two automatic flags and the three strings marked NonSerialized are not
        /// written by binary serialization. They come back as false or null, since deserialization
        /// does not run the constructors.
        /// </summary>
        [NonSerialized]
        private bool _IsAutoZbSl;
        [NonSerialized]
        private bool _IsAutoFirstBm;
        [NonSerialized]
        private string _zbdw;
        [NonSerialized]
        private string _gjzhz;
        [NonSerialized]
        private string _sltq;

        // Plain values the callers read and write; each keeps the value last set.
        public int FyGSType { get; set; }
        /// <summary>
        /// Set by every read of FirstZBSL; true when the second-part row or its bid-quantity list
        /// was missing.
        /// </summary>
        public bool IsErrorFirstZBSL { get; set; }
        public bool IsHetongmoduleDisabled { get; set; }
        /// <summary>
        /// Chooses whether JE and DW read the RDB_ values or the stored ones.
        /// </summary>
        public bool IsLive { get; set; }
        public string RDB_DW { get; set; }
        public double RDB_JE { get; set; }

        /// <summary>
        /// 地区费用设置 (region settings of the estimate summary)
        /// </summary>
        public DalrenorGsHzRegion Region { get; set; } = new DalrenorGsHzRegion();

        /// <summary>
        /// 汇总所依的数据信息（合同模块启用时为 HetongInfo）
        /// </summary>
        [XmlIgnore]
        public GsDtInfo DtInfo { get; set; } = new GsDtInfo();

        /// <summary>
        /// 取数的期别（DtInfo.DboInfo 的最新日月旬），保存时记下
        /// </summary>
        public string DboType { get; set; }

        /// <summary>
        /// 修改项目表（与费用表一样有自己的缓存文件）
        /// </summary>
        public DalrenorGsXGList XgItems { get; set; }

        /// <summary>
        /// 是否有未保存的改动
        /// </summary>
        [XmlIgnore]
        public bool IsChange { get; private set; }

        /// <summary>
        /// The only way to change IsChange from outside; BeforeCalc and ResetGroup set it to true.
        /// </summary>
        public void SetIsChange(bool isChange)
        {
            this.IsChange = isChange;
        }

        /// <summary>
        /// 计算进度（百分数），DoSave 中逐项报告
        /// </summary>
        public event Action<int> ProcessUpdate;

        public void DoProcessUpdate(int percent)
        {
            // The handler is copied to a local first, so a subscriber removed between the check
            // and the call cannot make the call hit null.
            var handler = this.ProcessUpdate;
            if (handler != null)
            {
                handler(percent);
            }
        }

        /// <summary>
        /// 缓存文件（CacheFile）内容的 MD5（十六进制小写）；没有缓存文件时为 null
        /// </summary>
        [XmlIgnore]
        public string CacheMd5 { get; private set; }

        public void UpdataCacheMd5()
        {
            // With no path or no file, CacheMd5 is null, so callers can tell a missing cache file
            // from a changed one.
            if (String.IsNullOrEmpty(this.CacheFile) || !System.IO.File.Exists(this.CacheFile))
            {
                this.CacheMd5 = null;
                return;
            }
            using (var md5 = System.Security.Cryptography.MD5.Create())
            using (var stream = System.IO.File.OpenRead(this.CacheFile))
            {
                // The 16 hash bytes become 32 lowercase hex digits once BitConverter's dashes are
                // removed.
                this.CacheMd5 = BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", "").ToLowerInvariant();
            }
        }

        /// <summary>
        /// After the document changed, a finished summary is marked as changed and not calculated,
        /// so the next save groups and computes it again (the same reset BeforeCalc does).
        /// </summary>
        public void ResetGroup()
        {
            if (this.Calced == true)
            {
                this.SetIsChange(true);
                this.Calced = false;
            }
        }

        /// <summary>
        /// Reloads every fee item's resources from the changed document's fee data (as BeforeCalc
        /// does for a full save).
        /// </summary>
        public void TransformFromFy(Document doc)
        {
            if (doc == null || this.FyItems == null)
                return;
            // This also marks a calculated summary as changed and not calculated, as ResetGroup
            // does.
            this.BeforeCalc(false);
        }

        /// <summary>
        /// 指定费用类型: after its rows are worked out, 1 recalculates the system's specified fees of the
        /// table (No), 2 those set by parameters, 0 none.
        /// </summary>
        public int ZdFyType { get; set; }

        /// <summary>
        /// The table's number among the summary tables (the specified fees are kept by it).
        /// </summary>
        public int No { get; set; }

        /// <summary>
        /// The mark the variables of this table are read under.
        /// </summary>
        public string MarkCode { get; set; }

        /// <summary>
        /// A summary row is also looked for among the rows under the table's rows.
        /// </summary>
        public bool AllowDown { get; set; }
    }

    /// <summary>
    /// 估算汇总的修改项目表
    /// </summary>
    [Serializable]
    public class DalrenorGsXGList : DalrenorGsFyList
    {
        /// <summary>
        /// The change-item list adds nothing to the fee list; the two constructors differ only in
        /// whether an owner is passed to the base.
        /// </summary>
        public DalrenorGsXGList()
        {
        }

        public DalrenorGsXGList(object owner)
            : base(owner)
        {
        }
    }

    /// <summary>
    /// 地区费用设置 of an estimate summary.
    /// </summary>
    [Serializable]
    public class DalrenorGsHzRegion
    {
        /// <summary>
        /// 设计费比例 (0: no design fee is taken)
        /// </summary>
        public double 设计费比例 { get; set; }
    }
}
