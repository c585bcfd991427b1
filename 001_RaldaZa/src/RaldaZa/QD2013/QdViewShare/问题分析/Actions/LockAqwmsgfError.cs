/*
 * Mends the Aqwmsgf lock error. When the row is selected and the YConfig fee is not yet locked,
 * DefaultSet registers a history memento whose action sets AqwmsgfIsLock, and then calls
 * ResetDefaultSet. ResetDefaultSet runs LockAqwmsgf_Click and DoLock, then adjusts the rate and
 * the three items when the project needs it. DoLock prepares the fee data, adjusts lock state and
 * lock values per condition group in LockClWhenMinus, and applies token fee settings to the first
 * depth-2 catalog. Lock amounts come from GetLockFee, which scales by 10000, and from
 * GetLockFeeByFl, which walks the condition catalogs by lock type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;
using DevExpress.XtraTreeList;

using System.Data;

namespace RaldaZa.QD2013.QdViewShare.问题分析.Actions
{
    public partial class LockAqwmsgfError : DocumentError
   {
#region 变量
        /// <summary>
        /// Backs the Index override, so this class keeps its own row index, separate from the base
        /// class field.
        /// </summary>
        int _Index = 0;
#endregion

#region 属性

        public override int Index { get { return _Index; } set { _Index = value; } }

#endregion

        #region 静态方法
        /// <summary>
        /// Builds the error from the check argument and runs Check, which does nothing here, so the
        /// returned error carries only what the constructor set.
        /// </summary>
        public static LockAqwmsgfError CheckAndCrate(CheckArg arg) {
            LockAqwmsgfError lockAqwmsgf = new LockAqwmsgfError(arg);
            
            lockAqwmsgf.Check();
            return lockAqwmsgf;
        }
        #endregion

#region 方法
        public override void Check()
        {
            
        }

        public override void DefaultSet()
        {
            if (!IsSelect) return;
            // An already locked YConfig fee means there is nothing to mend, so no memento is
            // recorded and no recalculation runs.
            if (Arg.Document.GetQdFy(DataTypeEnum.YConfig).AqwmsgfIsLock) return;
            // The memento action sets AqwmsgfIsLock and calls Back under the
            // _LockAqwmsgf_ChangeMenu action name.
            IHistoryMemento temp = Arg.Document.Workspace.HistoryMonitorManager.SetAndGenHistoryMemento(new GenAndSetMementoMonitor(Arg.Document.Workspace.HistoryMonitorManager.MatchActionNames._LockAqwmsgf_ChangeMenu), x =>
                {
                    Arg.Document.GetQdFy(DataTypeEnum.YConfig).AqwmsgfIsLock = true;
                    Back();
                });
            // Runs the lock and the follow-up adjustments right after the memento is registered;
            // the argument's ChiefProteryValuse is passed as lockTypeStr.
            ResetDefaultSet(Arg.ChiefProteryValuse);
        }

        public override bool GetParams()
        {
            return true;
        }
        #region 改动
        private void ResetDefaultSet(string lockTypeStr)
        {
            // Read before the lock runs; together with the project flag it decides whether the
            // rate and the three items are adjusted below.
            var lockNeedBytJhf = Arg.Document.GetQdFy(DataTypeEnum.YConfig).AqwmsgfIsLockNeedBytJhf;   //是否按照统建伙伴住宅建筑安全文明施工措施费进行计算
             // The AutoPerform is fresh, so IsAutoPerform is false and TypeStr is null, and DoLock
             // falls back to the row name for TypeStr. The result is false only when the radio
             // group type is -1.
             bool isLock=this.LockAqwmsgf_Click(new AutoPerform());
            if (isLock)
            {
                //如果是统建伙伴住宅时,自动调0且锁见了3项,这时当取费满0元时,调增费用为 统建伙伴住宅项目管理费.
                bool isTjhzzzxm = Arg.Document.Data.Gc.Dwgc.Xmszj.Tjhzzzxm;
                // Both flags must be true; the non-short-circuit & still reads both values.
                if (lockNeedBytJhf & isTjhzzzxm)
                {
                   // The as cast gives null when the hash list is not a Dictionary<string,
                   // FgcCatalog>, and then the rate step is skipped.
                   var fytytzxmlb= Arg.Document.Data.Gc.Fgc.GetHashList() as Dictionary<string, FgcCatalog>;
                   if (fytytzxmlb != null && fytytzxmlb.ContainsKey("安全文明措施费"))
                   {
                       var aqwmsgf = fytytzxmlb["安全文明措施费"];
                       aqwmsgf.ComputeType = ClComputeType.按比例计算.ToString();

                       #region 取费值
                       double val = 0;
                       // Each detail whose Fl parses as a decimal is multiplied by 2.4: "1.5"
                       // becomes "3.6". Details that do not parse are left unchanged.
                       foreach ( var cag in aqwmsgf.FgcDetailLB)
                       {
                             //2.4%
                               decimal msgvalue;
                               if (decimal.TryParse( cag.Fl, out msgvalue))
                               {
                                   cag.Fl = (Convert.ToDouble(msgvalue) * 2.4).ToString();
                                   // val ends up holding the last numeric detail's rate.
                                   val= Convert.ToDouble(cag.Fl);
                               }
                       }
                       #endregion
                       
                       #region 备注
                       // With no details, the method returns here, so the three items below are
                       // neither unlocked nor zeroed.
                       if (aqwmsgf.FgcDetailLB.Count < 1) return;
                       // Only the first detail's formula is rebuilt. Its apart formula is replaced
                       // by a single object built from the document and the last scaled rate in
                       // val.
                       ItemFormula wmsgf = ComputeFormulaSerialization.FromFormulaString(aqwmsgf.FgcDetailLB[0].Gs);
                       wmsgf.Gs.ApartFormula.Clear();
                       wmsgf.Gs.ApartFormula.Add(RaldaZaApport.cyvotia_构造层数公式对象(Arg.Document,val));
                       aqwmsgf.FgcDetailLB[0].Gs = ComputeFormulaSerialization.ToFormulaString(wmsgf);
                       #endregion
                        ((Document)Arg.Document).DataChanged = true;
                   }

                    //调增
                    string[] fymcArr = {"系统集成费用（安文）","总包服务费（安文）","项目管理费（安文）"};
                   // Maps each of the three names to its entry in the Fgc hash list, read through
                   // the list's indexer.
                   var fyEnumerableToDictionary = fymcArr.ELinqToDictionary(a => a, a =>Arg.Document.Data.Gc.Fgc.GetHashList()[a]);
                   foreach (var kv in fyEnumerableToDictionary)
                   {
                       // Both lock flags are cleared before OnlyLockAndZero runs on the same three
                       // names.
                       kv.Value.IsLock = false;
                       kv.Value.Lock = false;
                   }
                    //费用汇总调0
                    Arg.Document.GetQdFy(DataTypeEnum.YConfig).OnlyLockAndZero(fymcArr);
                }   
            }
        }
        #endregion
        /// <summary>
        /// Applies the mend and always reports success, including when DefaultSet returned early.
        /// </summary>
        public override bool Operation()
        {
            DefaultSet();
            return true;
         }

        #region 重新计算
        /// <summary>
        /// Resets and rebuilds the document's reference queue with a new EventCenter, then blocks
        /// the calling thread for one second.
        /// </summary>
        public void ReCalc()
        {
            var doc = Arg.Document;
            doc.Data.InitReferenceQueue();
            EventCenter ec = new EventCenter(doc);
            doc.Data.BuildReferenceQueue(ec);
            System.Threading.Thread.Sleep(1000);
        }
        #endregion

        /// <summary>
        /// A radio group type of -1 means no lock mode is chosen, so nothing runs and false is
        /// returned. Type 1 gives mode "Fx" with iszero false. Every other value, such as 0 or 2,
        /// gives "Dw" with iszero true.
        /// </summary>
        public bool LockAqwmsgf_Click(AutoPerform autoPerform)
        {
            int idx = Arg.Document.GetQdFy(DataTypeEnum.YConfig).AqwmsgfRadioGroupType;
            if (idx == -1)
            {
                return false;
            }
            string mode = idx == 1 ? "Fx" : "Dw";
            return DoLock(autoPerform, mode, idx == 1 ? false : true);
        }
        private bool DoLock(AutoPerform autoPerform, string mode, bool iszero)
        {
            // BeforeLockAndAdjustAqwmsgf must run first: it loads the Fgc data when the list is
            // empty and initialises the lock policy that the later steps read.
            IDocumentWorkspace workspace = Arg.Document.Workspace;
            BeforeLockAndAdjustAqwmsgf(workspace, mode);
            Document doc = Arg.Document as Document;

            #region 特定条件增减0

            var gccatalogs = doc.Data.Gc.GetAllMas(DataTypeEnum.Jsgc);
            
            // Per-catalog lock adjustment runs only when the workspace format does not allow
            // editing WYqdhz.
            if (!workspace.Format.EditableWYqdhz)
            {
                foreach (var gccatalog in gccatalogs)
                {
                    LockClWhenMinus(gccatalog, iszero);
                }
            }
            
            // When 规费 is locked, the depth-3 row named 规费计差 must exist, because First throws when
            // no row matches. Its other computer is set to the negated DwgkGf: 1200 becomes -1200.
            bool IsGfDwDejcx =  workspace.Fee.GetFy("规费").IsLock;
            if (IsGfDwDejcx) {
                gccatalogs.Where(a => a.Xmmc.ToString().Equals("规费计差") && a.Deep == 3).First().Fxgk.OtherComputer.SetValue(RaldaZa.Umier.Util.Number.Mul(-1, Arg.Document.GetQdFy(DataTypeEnum.YConfig).DwgkGf), RaldaZa.QD2013.Model.EventLog.ActionName.userModify);
            }
            
            #endregion
           
            // The delegate returns true on the first depth-2 catalog, so Exists stops there. The
            // fee config and the lock are applied once, for that catalog only.
            gccatalogs.Exists(delegate(GcCatalog catalog)
            {
                if (catalog.Deep != 2) return false;

                workspace.Format.TokenFeeConfig(doc.Data.Gc.Fgc, mode, iszero);

                #region 统建伙伴住宅管理费
                //统建伙伴住宅管理费
                decimal? val2 = null;              
                
                bool isTjhzzzxm = Arg.Document.Data.Gc.Dwgc.Xmszj.Tjhzzzxm;
                // val2 stays null when the project is not 统建伙伴住宅, and becomes 0 when it is. If the
                // management fee val1 is positive, row Xh "12" gets 1.4 × val1 and row "25" gets
                // 1.1 × val1: a val1 of 50 gives 70 or 55.
                if (isTjhzzzxm)
                {
                    double val1 = 0;
                    // val1 is taken only when the lock control is an FgcCatalog whose Xmmc equals
                    // the same DPSTR name used for the lookup.
                    IQDLockControl dpLock = doc.Data.Gc.Fgc.GetLockControl(RaldaZaApport.cyvotia_获得统建伙伴住宅项目管理费DPSTR名称());
                    if (dpLock != null)
                    {
                        var tytZxm = dpLock as FgcCatalog;
                        if (tytZxm != null)
                        {
                           if (tytZxm.Xmmc == RaldaZaApport.cyvotia_获得统建伙伴住宅项目管理费DPSTR名称())
                           {
                             val1 = tytZxm.Value;
                           }
                        }
                    }
                        val2 = 0;
                    #region 是否加上统建伙伴住宅项目管理费以来集成费
                    if (val1 > 0)
                    {
                        if (catalog.Xh.Equals("12"))
                        {
                             val2 = 1.4m*(decimal) Convert.ToDouble(val1);
                        }
                        else if (catalog.Xh.Equals("25"))
                        {
                            val2 = 1.1m * (decimal)Convert.ToDouble(val1);
                        }
                    }
                    #endregion
                }

                #endregion
                RaldaZa.QD2013.QdViewShare.问题分析.Actions.AutoPerform monitor = new RaldaZa.QD2013.QdViewShare.问题分析.Actions.AutoPerform();
                
                monitor.IsAutoPerform = autoPerform.IsAutoPerform;
                // An empty TypeStr is replaced by the name of the catalog's second child, so the
                // catalog needs at least two children, as it does for AqwmsgfCatX below.
                monitor.TypeStr = string.IsNullOrEmpty(autoPerform.TypeStr) ? catalog.Children[1].Xmmc : autoPerform.TypeStr;
                
                // RowIndex is this error's Index plus 2, and val2 carries the management-fee
                // increase computed above.
                workspace.Format.TokenFeeLock(doc.Data.Gc.Fgc, catalog, iszero, new IDocTokenArg() { DocName = doc.Name, DocPath = doc.Workspace.Path, AqwmsgfCatX = catalog.Children[1].X, RowIndex = Index + 2, Deep = 2, Status = StatusEnum.YtjHz, Monitor = monitor}, val2);

                
                return true;
            });

            // Returns true whether or not a depth-2 catalog was found.
            return true;
        }

        private void AutoAdjustAqwmsgfDw(GcCatalog catalog,bool IsExec,double lockAqwmsgfByDwKValue)
        {
              var doc=this.Arg.Document;
              var workspace = doc.Workspace;
              var gccatalogs=  doc.Data.Gc.GetAllMas(DataTypeEnum.Jsgc);
              if (gccatalogs == null) { return; }
              double sum =0;
              // Adds up the values of the depth-3 catalogs; the delegate returns false so that
              // Exists visits every catalog.
              gccatalogs.Exists(delegate(GcCatalog fx){
                  if (fx.Deep != 3) return false;
                  sum += fx.Value;
                  return false;
              });
              double vFl= GetFlByDw(catalog);
                // Returning true stops Exists after the first depth-3 catalog. That catalog gets
                // the Dw rate both as its lock rate and as its WYs value.
                gccatalogs.Exists(delegate(GcCatalog fx){
                  if (fx.Deep != 3) return false;
              
                      workspace.Format.TokenFeeLock(vFl, fx, IsExec, new IDocTokenArg() { DocName = doc.Name, DocPath = doc.Workspace.Path, AqwmsgfCatX = catalog.Children[1].X, RowIndex = Index + 2, Deep = 2, Status = StatusEnum.YtjHz });
                      workspace.Format.TokenXmGcWysGcvalue(fx.Id, Convert.ToDouble(vFl.ToString()) , false);//计算为分
                      return true;
                  
                  
                  });
            }
        private void AutoAdjustAqwmsgfFx(GcCatalog catalog, bool IsExec)
        { 
            var doc=Arg.Document;
            var workspace = doc.Workspace;
            var gccatalogs=  doc.Data.Gc.GetAllMas(DataTypeEnum.Jsgc);
              if (gccatalogs == null) { return; }
            
            // The Fx fee config is applied once, before the first depth-3 catalog is handled.
            workspace.Format.TokenFeeConfig(doc.Data.Gc.Fgc, "Fx", IsExec);
            gccatalogs.Exists(delegate(GcCatalog fx){
              if (fx.Deep != 3) return false;
              workspace.Format.TokenFeeLock(GetFlByFx(fx, IsExec), fx, IsExec, new IDocTokenArg() { DocName = doc.Name, DocPath = doc.Workspace.Path, AqwmsgfCatX = catalog.Children[1].X, RowIndex = Index + 2, Deep = 2, Status = StatusEnum.YtjHz });
                  // The row's WYs value is set to 0 before GetCatalogSumFee is read, and the new
                  // sum is then written back as the value.
                  workspace.Format.TokenXmGcWysGcvalue(fx.Id,0,false);

                  double vNewSumJe= workspace.Fee.GetCatalogSumFee(fx);
                  workspace.Format.TokenXmGcWysGcvalue(fx.Id, vNewSumJe, false);
                  //去掉0.5取费模式
                  fx.FxgkTokenComputeType(ClComputeType.按比例计算.ToString());

                  return true;
              });
            }

        /// <summary>
        /// Returns 0 when the item has no details; otherwise returns the first detail's rate as
        /// parsed by Util.GetFl.
        /// </summary>
        private double GetNewFlFx(FyItem aqwmsgf)
        {
             if (aqwmsgf.FgcDetailLB.Count < 1) return 0;
            return    Util.GetFl(aqwmsgf.FgcDetailLB[0].Fl);
        }

        /// <summary>
        /// Returns 0 when the catalog has no condition result. A rate with slashes is split and
        /// each part is parsed by Util.GetFl and summed, so "a/b" gives GetFl(a) + GetFl(b).
        /// Otherwise the single rate is parsed.
        /// </summary>
        private double GetFlByDw(GcCatalog catalog)
        {
            decimal val = 0;
            if (catalog.FxgkOtherConditionComputer.Result.Count <= 0) return 0;
            if (catalog.FxgkOtherConditionComputer.Result[0].Fl.Contains("/")) {
                var val1 = catalog.FxgkOtherConditionComputer.Result[0].Fl.Split('/');

                for (int i = 0; i < val1.Length; i++)
                {
                    val = val + Convert.ToDecimal(Util.GetFl(val1[i]));
                }
                return Convert.ToDouble(val);
            }

            return Util.GetFl(catalog.FxgkOtherConditionComputer.Result[0].Fl);
        }

        /// <summary>
        /// Returns the percentage left after the analysis condition amounts: (1 − fj / sum) × 100.
        /// With fj 20 and sum 80 this is 75. A sum of 0 makes the double division give an infinity
        /// or NaN.
        /// </summary>
        private double GetFlByFx(GcCatalog catalog, bool iszero)
        {
            double sum = 0;
            decimal fj = 0;

            catalog.GetCoditionOTherCount(ConditionSource.Analysis, x => {
                fj+= x.Value;
                return true;
            });


            catalog.OutCrxSum(StatusEnum.YtjHz, x => {
                sum += x.Value;
                return true;
            });
            var val1 = 1 - ((Convert.ToDouble(fj) / sum));
            return RaldaZa.Umier.Util.Number.Mul(val1, 100);
        }

        private void LockClWhenMinus(GcCatalog catalog, bool lockOrUnlock)
        {
            // Each entry in a new ConditionCount is a group keyed by a Dwgc row number. A group is
            // used only when that key exists in the Dwgc hash list and the group is not empty.
            var config2 = new ConditionCount();
            
            var catalogList = Arg.Document.Data.Gc.Dwgc.GetHashList();
            foreach (var dwgcc in config2)
            {
                if (!catalogList.ContainsKey(dwgcc.Key)) continue;
                
                if (dwgcc.Value.Count==0) continue;
                var datacunt = 0;
                var sumLock = 0;
                double sumZdj = 0;
                double sumAq = 0;
                // A row counts only when its first result rate parses as a decimal after "/" is
                // replaced by "+". So "1.5" counts, but "1.5/0.5" becomes "1.5+0.5", which
                // decimal.TryParse rejects. The delegate always returns false, so every row is
                // visited.
                dwgcc.Value.Exists(x => {
                 decimal val;

                 var valstr = x.Key.FxgkOtherConditionComputer.Result[0].Fl.Replace("/", "+");
                 if (decimal.TryParse(valstr, out val))
                     {
                        datacunt+=1;

                        if (lockOrUnlock)
                        {
                            // In lock mode, the counted rows that are locked and the values of all
                            // counted rows are summed.
                            sumLock += x.Key.Lock ? 1 : 0;
                            sumZdj += x.Value.Sum(x1 => x1.Value);
                        }
                        else
                        {
                            // In unlock mode, rows with IsLock are left out. sumAq holds the last
                            // counted rate × 100, so a rate of 0.015 gives 1.5.
                            if (x.Key.IsLock) return false;
                            sumZdj += x.Value.Sum(x1 => x1.Value);
                            sumAq = Convert.ToDouble( val * 100);
                        }
                     }

                 return false;
                });
                //如果全部锁定
                if (datacunt==sumLock)
                {
                    if (lockOrUnlock)
                    {         
                                 sumZdj +=    GetLockFee(catalogList[dwgcc.Key] as Dwgc);  
                    }    
                }
                
                var zdvalue = sumZdj;

                var temp = catalog as Dwgc;
                var fx = 0;
                // The group applies to this catalog only when its key matches the catalog's row:
                // row 3 compares with Jsgc[2], and any other row compares with its own RowIndex.
                // The catalog must be a Dwgc.
                switch (temp.RowIndex)
                {
                    case 3:
                        fx = temp.Jsgc[2];
                        break;
                    default:
                        fx = temp.RowIndex;
                        break;
                }
                if (fx != dwgcc.Key) continue;
                // A group with a single Isfsf row only has that row's IsLock set to the mode. This
                // is skipped when the row has no temp entry or the entry is already set-locked.
                if (dwgcc.Value.Count==1&&dwgcc.Value.Keys.First().Isfsf)
                {
                    
                        var tempfg=Arg.Document.Data.Gc.Fgc.GetTempFg(dwgcc.Value.Keys.First());

                        if (tempfg == null) continue;

                        if (tempfg.IsSetLock) continue;
                        dwgcc.Value.Keys.First().IsLock = lockOrUnlock;
                        continue;
                }

                if (lockOrUnlock)
                {

                    // sumAq is 0 in lock mode, so the lock value is the row value sum rounded to
                    // two decimals.
                    var lockvalue = Math.Round(zdvalue + sumAq, 2);

                    double lfl =  GetLockFeeByFl(catalog as Dwgc, vFl: lockvalue);
                    double lsum = GetLockFee(catalog as Dwgc);  

                    // The first row's lock control gets the scaled lock fee as its value, and the
                    // rate-based fee as the computed value of its first formula item.
                    Arg.Document.Data.Gc.Fgc.GetLockControl(dwgcc.Value.Keys.First().FormulaTemplate).Value = (lsum);
                    Arg.Document.Data.Gc.Fgc.GetLockControl(dwgcc.Value.Keys.First().FormulaTemplate).GcGs.ApartFormula[0].Items[0].Computed = RaldaZa.Umier.Util.Number.Mul(1, lfl);
                }
                else
                {
                    var fgc=Arg.Document.Data.Gc.Fgc.GetHashList();
                    foreach (var p in dwgcc.Value.Keys)
                    { 
                        // In unlock mode, every row whose template exists in Fgc and is neither
                        // Lock nor DjLock gets its value copied back into that Fgc entry.
                        if(!fgc.ContainsKey(p.FormulaTemplate)) continue;
                        if(fgc[p.FormulaTemplate].Lock) continue;
                        if(fgc[p.FormulaTemplate].DjLock) continue;
                        
                        fgc[p.FormulaTemplate].Value=p.Value;
                    }

                
                }
        
            }

        
        }


        /// <summary>
        /// 在锁定、解锁之前调用.
        /// </summary>
        private void BeforeLockAndAdjustAqwmsgf(IDocumentWorkspace workspace, string mode)
        {
            //这是关键点，锁价之前，一定要了解是否已经生成了新的数据,if条件内的代码均为关键点
            var doc=workspace.Document;        //如果没有加载明细工料机数据,则加载
            // The update check and the data load must come before the helpers are built, because
            // the helpers read the Fgc and Dwgc hash lists. An empty Fgc list is loaded first.
            doc.Data.Gc.ExpIsZjUpdate(Arg.Document.F4);
            if (doc.Data.Gc.Fgc.GetHashList().Count == 0)
            {
                doc.LoadGc(23, DataTypeEnum.YConfig);
            }
            var dwgkHelper = new DwgkHelper(this.Arg.Document.Data.Gc.Fgc.GetHashList() as Dictionary<string, FgcCatalog>);
            var dwgkHelper2 = new DwgkHelper2(this.Arg.Document.Data.Gc.Dwgc.GetHashList() as Dictionary<string, DwgcCatalog>);
            // Only the Fgc helper is initialised with the mode; its IsHj and IsFxHj flags and the
            // Dwgc helper's HaveFx flag then set up the lock policy.
            dwgkHelper.Init(mode);
           
            MemPolicyInit.LockyAqwmsgf(Arg.Document, dwgkHelper.IsHj, dwgkHelper.IsFxHj, dwgkHelper2.HaveFx);
        }
        #region 锁定费用汇总

        internal double GetLockFee(GcCatalog dw)
        {
            // A row whose name contains "专业调整" returns its own value, without the 10000 scaling
            // used below.
            if (dw.Xmmc.Contains("专业调整"))
            {
                return dw.Value;
            }
            double dblFy = 0;
            #region 做成函数,
            Arg.Document.Workspace.Fee.ConditionorOtherCountOrLock(Arg.Document,dw, ConditionSource.Gll,
                catalog =>
                {
                    // A set-locked catalog adds its own value, rounded to two decimals. Any other
                    // catalog adds the summed SGc totals of the cost-coded FxgcCatalog nodes whose
                    // first result DetailId matches its own.
                    if (catalog.IsSetLock)
                    {
                        dblFy = dblFy + Math.Round(catalog.Value, 2);
                        return;
                    }

                    // The sum is nullable: one null GetTotalValue makes it null for the rest of
                    // the traversal, and a null sum adds nothing.
                    double? currentFy = 0;
                    #region 原..Arg.Document.Workspace.Fee.ConditionorOtherCountOrLock
                    Arg.Document.Data.Gc.GetTraveAction(gn => gn.PropertyCodes.Contains(UmierCodes.GcCostCode),
                  a =>
                  {
                      if (!(a is FxgcCatalog)) return true;

                      FxgcCatalog FxGcCatalog = a as FxgcCatalog;
                      // The callback's catalog is cast to FxgcCatalog, so every catalog reaching
                      // this branch must be one.
                      if (FxGcCatalog.FxgkOtherConditionComputer.Result[0].DetailId == ((FxgcCatalog)catalog).FxgkOtherConditionComputer.Result[0].DetailId)
                      {
                          double? newFy = FxGcCatalog.GetTotalValue(DataTypeEnum.SGc);
                          currentFy = currentFy + newFy;
                      }
                      return true;
                  });
                    if (currentFy != null) dblFy = dblFy + Math.Round(currentFy.Value, 2);
                    #endregion
                });
            #endregion
            // The total is scaled by 10000, so 1.23 becomes 12300. GetFxFeeByFl scales by 1/10000
            // instead.
            return RaldaZa.Umier.Util.Number.Mul(dblFy, 10000.0);
        }

        internal double GetLockFeeByFl(GcCatalog dw, double vFl)
        {

            // A "专业调整" row returns its own value. Otherwise each condition catalog adds an amount
            // chosen by its lock type.
            if (dw.Xmmc.Contains("专业调整")) return dw.Value;

            double constructionLand = 0;
            Arg.Document.Workspace.Fee.ConditionorOtherCountOrLock(Arg.Document,dw, ConditionSource.Gll,
               catalog =>
                {
                    double lsum = catalog.Value;
                    // A set-locked catalog adds its current value. Every other catalog gets an
                    // amount from its template's lock type.
                    if (catalog.IsSetLock)
                    {
                        constructionLand += lsum;
                        return;
                    }
                    else
                    {

                        switch (GetLockType(catalog.FormulaTemplate))
                        {

                            #region //安措费未单位
                            case DpLockType.Aqgk:
                                // A template equal to the Aqwmsgf string recurses into this method
                                // for that catalog with the same rate.
                                lsum = GetLockFeeByFl(catalog, vFl);
                                break;

                            #endregion

                            #region //安措费未发信
                            case DpLockType.Aqfx:
                                // For an Aqfx template, radio type 0 uses the given rate and type
                                // 1 uses a fixed rate of 40. Type 2 sets every detail rate and the
                                // lock control value to 0 and adds 0. Any other type keeps the
                                // catalog's value.
                                switch (Arg.Document.GetQdFy(DataTypeEnum.YConfig).AqwmsgfRadioGroupType)
                                {
                                    case 0:
                                        lsum = GetFxFeeByFl(catalog, vFl);
                                        break;

                                    case 1:
                                        lsum = GetFxFeeByFl(catalog, 40);
                                        break;


                                    case 2:
                                        catalog.ComputeType = ClComputeType.按比例计算.ToString();
                                        foreach (var cag in catalog.FgcDetailLB)
                                        {
                                            cag.Fl = "0";
                                            Arg.Document.Data.Gc.Fgc.GetLockControl(catalog.FormulaTemplate).Value = 0;
                                        }

                                        lsum = 0;
                                        break;
                                }
                                // After any Aqfx case the catalog is marked set-locked, so later
                                // passes take the set-lock branch and add its value as it is.
                                catalog.IsSetLock = true;
                                break;

                            #endregion

                            #region //0锁
                            case DpLockType.Zero:
                                // A Zero-type catalog adds nothing: it returns at once if it is
                                // already zero-locked, and otherwise adds 0.
                                if (catalog.IsZeroLock()) return;
                                lsum = 0;
                                break;

                            #endregion

                        }
                        constructionLand += lsum;
                        return;
                    }
                }); 

            return constructionLand;
        }
        #region 方法定义
        /// <summary>
        /// Sums TokenLogic.GetFxFeeByFl over the condition catalogs and scales by 1/10000, so 25000
        /// becomes 2.5.
        /// </summary>
        internal double GetFxFeeByFl(GcCatalog dw, double vFl)
        {
            double total = 0;
            Arg.Document.Workspace.Fee.ConditionorOtherCountOrLock(Arg.Document,dw, ConditionSource.Gll,
               (GcCatalog fx) =>
                {
                    var constructionLand = TokenLogic.GetFxFeeByFl(fx, vFl);
                    total += constructionLand;
                });


            return RaldaZa.Umier.Util.Number.Mul(total, 1.0 / 10000);
        }
        #endregion
        #endregion

        #region 外部类
        enum DpLockType
        {
            Aqgk,
            Aqfx,
            Zero
        }
        /// <summary>
        /// Equality is tested before containment, because a template equal to the Aqwmsgf string
        /// also contains it. Equal gives Aqgk, containing gives Aqfx, and anything else gives Zero.
        /// </summary>
        private static DpLockType GetLockType(string dpstr)
        {
            if (dpstr.Equals(ConstStrings.AqwmsgfDpStr))
            {

                return DpLockType.Aqgk;

            }
            else if (dpstr.Contains(ConstStrings.AqwmsgfDpStr))
            {

                return DpLockType.Aqfx;

            }
            else
            {
                return DpLockType.Zero;
            }
        }
        #endregion
#endregion

    }
}
