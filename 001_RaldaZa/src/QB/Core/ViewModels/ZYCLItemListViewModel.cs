/*
 * Keeps a list of material rows (ClItems) beside a second list (AllClItems), and ties the two
 * together by the sequence number XuHao. Assigning ClItems numbers the rows from 1 and fills each
 * row's MatchZyItems and cost totals. The filter methods and Reset clear IsAssign on both lists,
 * replace the four selection commands and install a new predicate on ClItemsView; the selection
 * commands then set IsAssign on a row and on every AllClItems row that has the same XuHao.
 * ImportXml builds rows and their cost items from the XML in Ms, and ImportExcel hands AllClItems
 * and Ms to a compare service. GetResultByProject filters the view by price, name and spec, then
 * may insert a labor item into one row's MatchZyItems. The filter methods use ClItemsView,
 * AllClItems and ClItems without null checks, so all three must be set before they run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Input;
using QB.Core.Base;
using QB.Core.Helpers;
using QB.Core.Views;
using QB.Fx.Applications;
using QB.Model;
using System.ComponentModel.Composition;
using QB.Infrastructure;
using System.Windows;
using System.Xml;
using System.Data;
using System.Security.Cryptography;
using System.ServiceModel;
using DevExpress.XtraEditors;
using System.ComponentModel;

namespace QB.Core.ViewModels
{
    /// <summary>
    /// Exported for MEF composition; the view it drives is fixed by the IZYCLItemListView argument
    /// to the ViewModel base class.
    /// </summary>
    [Export]
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ZYCLItemListViewModel : ViewModel<IZYCLItemListView>
    {

       

        #region ICommand
        /// <summary>
        /// Every command has a public setter. PrFilter, PrClFilter, CllbFilter and Reset replace
        /// the four selection commands with new DelegateCommand instances each time they run, so a
        /// binding that reads a command once keeps the earlier instance.
        /// </summary>
        public ICommand batchSelectCommand { get; set; }
        public ICommand batchCancelCommand { get; set; }
        public ICommand SelectAllCommand { get; set; }
        public ICommand CancelSelectAllCommand { get; set; }
        public ICommand PrFilterCommand { get; set; }
        public ICommand PrClFilterCommand { get; set; }
        public ICommand CllbFilterCommand { get; set; }
        public ICommand ResetCommand { get; set; }
        public ICommand ImportExcelCommand { get; set; }
        public ICommand ExportXmlCommand { get; set; }
        public ICommand ExportExcelCommand { get; set; }
        public ICommand TbZYCLHSBCommand { get; set; }
        public ICommand ImportXmlCommand { get; set; }
        #endregion
        public string ReportXmlFilePath { get; set; } = "H:\\v8\\Projects\\QB.Core\\ReportXml\\";

        /// <summary>
        /// The input stream for both imports. ImportXml loads an XmlDocument from it, starting at
        /// its current position, and ImportExcel passes it to the compare service, so it must be
        /// set before either one runs.
        /// </summary>
        public MemoryStream Ms { get; set; }

        #region List通用
        /// <summary>
        /// Backing field for ClItems; it is written only by SetClItems.
        /// </summary>
        private List<IClItem> _clItems2;
        public List<IClItem> ClItems
        {
            get
            {
                return _clItems2;
            }
            set
            {

                // The setter goes through SetClItems, so every assignment renumbers the rows and
                // fills in any missing matches.
                SetClItems(value);
            }
        }

        /// <summary>
        /// 兼容return报错那种特殊情况
        /// </summary>    
        public void SetClItems(List<IClItem> tempClItems)
        {
            // The field is stored before the null check, so assigning null clears the list and
            // returns. Otherwise XuHao is set to 1, 2, 3 … in list order, replacing the numbers
            // the rows had before.
            _clItems2 = tempClItems;
            int i = 1;

            if (ClItems == null)
            {
                return;
            }
            foreach (IClItem item in ClItems)
            {
                item.XuHao = i;

                // A row that already has matches keeps its totals and IsZY. A row without matches
                // gets them from GetMatchCl, which reads the list just stored: the row itself,
                // plus any later row not yet renumbered whose old XuHao equals the new number.
                if (item.MatchZyItems == null||item.MatchZyItems.Count==0)
                {
                    item.MatchZyItems = GetMatchCl(item as ClItem);
                    // XiaoJi scales each match's costs by that match's Qty, but the five cost
                    // fields below are unscaled sums. Example: one match with Qty 2, RGJE 10 and
                    // CLJE 5 gives XiaoJi 2·10 + 2·5 = 30, RGJE 10 and CLJE 5.
                    item.XiaoJi = item.MatchZyItems.Sum(p => p.Qty * p.RGJE + p.Qty * p.CLJE + p.Qty * p.JXJE + p.Qty * p.ZJGCJE + p.Qty * p.GLJE);
                    item.RGJE = item.MatchZyItems.Sum(p => p.RGJE);
                    item.CLJE = item.MatchZyItems.Sum(p => p.CLJE);
                    item.JXJE = item.MatchZyItems.Sum(p => p.JXJE);
                    item.ZJGCJE = item.MatchZyItems.Sum(p => p.ZJGCJE);
                    item.GLJE = item.MatchZyItems.Sum(p => p.GLJE);
                    // IsZY is set even when GetMatchCl returned an empty list; in that case all
                    // sums are 0.
                    item.IsZY = true;
                }

                i++;
            }

        }
        #endregion

        /// <summary>
        /// The companion list, matched to ClItems by XuHao rather than by reference. SetAssign and
        /// the filter predicates look up rows by that number, and ImportXml and the second
        /// constructor fill it with CopyClItem's result.
        /// </summary>
        public List<IClItem> AllClItems { get; set; }

        #region 查找条件
        public string DWText { get; set; }
        public string DJText { get; set; }
        public string MCText { get; set; }
        public string BMText { get; set; }
        public string GGText { get; set; }

        /// <summary>
        /// The operator labels that DJFilter accepts, which compare ClJE with &gt;, &gt;=, ==, &lt;
        /// and &lt;= in the order listed.
        /// </summary>
        public List<string> SymbolList { get; } = new List<string>()
            {
             "大于", "大于等于", "等于", "小于", "小于等于"
            };
        /// <summary>
        /// The match labels that MCFilter and GGFilter accept: contains, does not contain, equals
        /// and does not equal, in the order listed.
        /// </summary>
        public List<string> RangeList { get; } = new List<string>()
            {
             "包含", "不包含", "等于", "不等于"
            };
        /// <summary>
        /// The sort labels that OrderFilter accepts. Each label orders by ClName, ClBH and ClSpec
        /// in the sequence its name spells.
        /// </summary>
        public List<string> OrderList { get; } = new List<string>()
            {
             "名称编码规格", "名称规格编码", "编码名称规格", "编码规格名称","规格名称编码","规格编码名称"
            };

        public string SymbolSelectItem { get; set; }
        public string McRangeSelectItem { get; set; }
        public string GgRangeSelectItem { get; set; }
        public string OrderSelectItem { get; set; }
        
        #endregion

        /// <summary>
        /// RefreshData resets this to false.
        /// </summary>
        public bool ShowByProject { get; set; } = false;

        /// <summary>
        /// When this is not true, every predicate installed by GetResultByProject lets all rows
        /// through.
        /// </summary>
        public bool ShowIsZySelectItem { get; set; } 
        public bool ShowIsAllSelectItem { get; set; } = true;
        public bool ShowIsRgSelectItem { get; set; }
        public bool ShowIsZyclSelectItem { get; set; } 
        public bool ShowIsClSelectItem { get; set; }
        public bool ShowIsJxSelectItem { get; set; }
        public bool ShowIsSbSelectItem { get; set; }
        public bool ShowIsYzgjSelectItem { get; set; }
        public bool ShowIsJgSelectItem { get; set; } 

        /// <summary>
        /// The view whose Filter the filter methods replace. Iterating it, as GetResultByProject
        /// does, yields only the rows the current predicate accepts.
        /// </summary>
        public ICollectionView ClItemsView { get; set; }

        #region 工程量标准
        public string KzjXmlPath { get; set; }
        public string GuidelineVersion { get; set; }

        #endregion

        /// <summary>
        /// Read by DoPrFilter, which writes the list back to it, and by CllbFilter for
        /// InputUnitCode; neither method checks it for null.
        /// </summary>
        public Document Document { get; set; }
        /// <summary>
        /// Marks every row of ClItems. SetAssign then mirrors the mark onto AllClItems.
        /// </summary>
        private void batchSelect()
        {
            SetAssign(ClItems, true);

        }



        private void batchCancel()
        {
            SetAssign(ClItems, false);


        }

        /// <summary>
        /// Resolves the Excel settings form and embeds it as a borderless child that fills its
        /// host, then shows it. ImportExcel reads the form's DialogResult as soon as this method
        /// returns.
        /// </summary>
        private IZYSettingExcelHelper ShowForm()
        {
            IZYSettingExcelHelper frmZYExcelHelper = ServiceLocator.Instance.Resolve<IZYSettingExcelHelper>();
            frmZYExcelHelper.TopLevel = false;
            frmZYExcelHelper.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            frmZYExcelHelper.Dock = System.Windows.Forms.DockStyle.Fill;

            frmZYExcelHelper.Show();
            return frmZYExcelHelper;
        }

        /// <summary>
        /// Only rows with IsJG are marked here, unlike batchSelect, which marks every row.
        /// </summary>
        private void SelectAll()
        {
            SetAssign(ClItems.Where(p => p.IsJG).ToList(), true);
        }

        private void CancelSelectAll()
        {
            SetAssign(ClItems.Where(p => p.IsJG).ToList(), false);
        }

        /// <summary>
        /// A row already at the target value is skipped, so its AllClItems counterparts are left as
        /// they are. Otherwise every AllClItems row with the same XuHao gets the same value.
        /// Example: marking row 4 also marks each AllClItems row numbered 4, however many there
        /// are.
        /// </summary>
        private void SetAssign(List<IClItem> tempClItems, bool TrueFalse)
        {
            foreach (IClItem oneItem in tempClItems)
            {
                if (oneItem.IsAssign == TrueFalse)
                {
                    continue;
                }

                oneItem.IsAssign = TrueFalse;

                if (AllClItems != null && AllClItems.Count > 0)
                {
                    List<IClItem> kdata = AllClItems.Where(p => p.XuHao == oneItem.XuHao).ToList();
                    foreach (IClItem kCopy in kdata)
                    {
                        kCopy.IsAssign = TrueFalse;
                    }
                }
            }
        }

        /// <summary>
        /// Clears the old predicate, clears IsAssign on both lists and rebuilds the selection
        /// commands, in that order, before it installs the new predicate.
        /// </summary>
        private void PrFilter()
        {

           

            ClItemsView.Filter = null;
            AllClItems.ForEach(p => p.IsAssign = false);
            ClItems.ForEach(p => p.IsAssign = false);
            SelectAllCommand = new DelegateCommand(SelectAll);
            CancelSelectAllCommand = new DelegateCommand(CancelSelectAll);
            batchSelectCommand = new DelegateCommand(batchSelect);
            batchCancelCommand = new DelegateCommand(batchCancel);
            ClItemsView.Filter = delegate (object tempItem)
            {
                IClItem newCL = tempItem as IClItem;
                // The view's items must be IClItem. A row is shown when any AllClItems row with
                // the same XuHao has IsZY, so a row with no counterpart in AllClItems is hidden,
                // because Any is false on an empty sequence.
                if (AllClItems.Where(p => p.XuHao == newCL.XuHao).Any(p => p.IsZY))
                {
                    return true;
                }
                else
                {
                    return false;
                }

            };


        }


        /// <summary>
        /// Same preparation steps as PrFilter, but with a different predicate.
        /// </summary>
        private void PrClFilter()
        {
            
            ClItemsView.Filter = null;
            AllClItems.ForEach(p => p.IsAssign = false);
            ClItems.ForEach(p => p.IsAssign = false);
            SelectAllCommand = new DelegateCommand(SelectAll);
            CancelSelectAllCommand = new DelegateCommand(CancelSelectAll);
            batchSelectCommand = new DelegateCommand(batchSelect);
            batchCancelCommand = new DelegateCommand(batchCancel);
            ClItemsView.Filter = delegate (object tempItem)
            {
                IClItem newCL = tempItem as IClItem;
                // All is true on an empty sequence, so a row with no counterpart in AllClItems is
                // shown here, while PrFilter hides it. A row whose counterparts are all IsJG is
                // shown too.
                if (AllClItems.Where(p => p.XuHao == newCL.XuHao).All(p => p.IsJG))
                {
                    return true;
                }
                else
                {
                    return false;
                }

            };


        }
        /// <summary>
        /// Same preparation steps as PrFilter. The predicate asks the JjFile service whether the
        /// row fits Document.InputUnitCode, and it resolves the service again for each row the view
        /// tests.
        /// </summary>
        private void CllbFilter()
        {

         
            ClItemsView.Filter = null;
            AllClItems.ForEach(p => p.IsAssign = false);
            ClItems.ForEach(p => p.IsAssign = false);
            SelectAllCommand = new DelegateCommand(SelectAll);
            CancelSelectAllCommand = new DelegateCommand(CancelSelectAll);
            batchSelectCommand = new DelegateCommand(batchSelect);
            batchCancelCommand = new DelegateCommand(batchCancel);
            ClItemsView.Filter = delegate (object tempItem)
            {
                IClItem newCL = tempItem as IClItem;
                return ServiceLocator.Instance.Resolve<IJjFile>(ServiceNames.JjFile).IsCLLBByUnitCode(this.Document.InputUnitCode, newCL);
            };


            // Loads the whole CLBase table. Each ClItems row is then compared with every table row
            // until one matches.
            string ANSISql = "select * from CLBase";
            DataTable clData = ServiceLocator.Instance.Resolve<IClStdService>(ServiceNames.ClStdService).GetDataTableByAns(ANSISql);

            foreach (ClItem p in ClItems)
            {
                bool isASClNorm = false;
                foreach (DataRow Row in clData.Rows)
                {
                    string ClName = "";
                    string ClSpec = "";
                    string ClDw = "";
                    double ClJe = 0;
                    // The DataRow indexer throws when a column name is missing, so a table without
                    // the ClName, ClSpec and ClDw columns falls back to 材料名称, 材料规格 and 计量单位. ClJe
                    // is read only under its own name, outside this fallback.
                    try
                    {
                        if (Row["ClName"] != null)
                        {
                            ClName = Row["ClName"].ToString().Trim();
                        }
                        if (Row["ClSpec"] != null)
                        {
                            ClSpec = Row["ClSpec"].ToString().Trim();
                        }
                        if (Row["ClDw"] != null)
                        {
                            ClDw = Row["ClDw"].ToString().Trim();
                        }
                    }
                    catch
                    {
                        if (Row["材料名称"] != null)
                        {
                            ClName = Row["材料名称"].ToString().Trim();
                        }
                        if (Row["材料规格"] != null)
                        {
                            ClSpec = Row["材料规格"].ToString().Trim();
                        }
                        if (Row["计量单位"] != null)
                        {
                            ClDw = Row["计量单位"].ToString().Trim();
                        }
                    }
                    if (Row["ClJe"] != null && !string.IsNullOrEmpty(Row["ClJe"].ToString().Trim()))
                    {
                        // An empty cell leaves ClJe at 0; any other value must hold a number.
                        ClJe = Convert.ToDouble(Row["ClJe"].ToString().Trim());
                    }

                    // Name, spec and unit are compared after trimming, and the price must be
                    // exactly equal as a double. Example: 12.5 and 12.50 parse to the same value
                    // and match, but 12.5 and 12.5000001 do not.
                    if (p.ClName.Trim() == ClName.Trim() && p.ClSpec.Trim() == ClSpec.Trim() && p.ClDW.Trim() == ClDw.Trim() && p.ClSpec.Trim() == ClSpec.Trim() && p.ClJE == ClJe)
                    {
                        isASClNorm = true;
                        break;
                    }
                }
                // A row with no matching CLBase entry is skipped.
                if (isASClNorm == false)
                {
                    continue;
                }

                IClItem temp1 = p;
                // The method returns at the first row that both matches a CLBase entry and has all
                // its AllClItems rows pass the unit-code check. That test is also true when the
                // row has no counterparts at all.
                if (AllClItems.Where(k => k.XuHao == temp1.XuHao).All(k =>
                {
                    IClItem temp2 = k;

                    return ServiceLocator.Instance.Resolve<IJjFile>(ServiceNames.JjFile).IsCLLBByUnitCode(this.Document.InputUnitCode, temp2);
                }))
                {
                    return;
                }
            }

        }

        /// <summary>
        /// Chooses the filter from ViewModel.PropertyName. An unknown name installs nothing, but
        /// ClItems is still written to Document in every case.
        /// </summary>
        public void DoPrFilter()
        {

            switch (ViewModel.PropertyName)
            {
                case "SelectedFilter":
                    PrFilter();
                    break;
                case "SelectedClFilter":
                    PrClFilter();
                    break;
                case "SelectedCllbFilter":
                    CllbFilter();

                    break;
                default:

                    break;
            }

            Document.ClItems = ClItems;

        }

        /// <summary>
        /// Installs the same IsZY predicate as PrFilter, after the same preparation steps.
        /// </summary>
        private void Reset()
        {

            ClItemsView.Filter = null;
            AllClItems.ForEach(p => p.IsAssign = false);
            ClItems.ForEach(p => p.IsAssign = false);
            SelectAllCommand = new DelegateCommand(SelectAll);
            CancelSelectAllCommand = new DelegateCommand(CancelSelectAll);
            batchSelectCommand = new DelegateCommand(batchSelect);
            batchCancelCommand = new DelegateCommand(batchCancel);
            ClItemsView.Filter = delegate (object tempItem)
            {
                IClItem newCL = tempItem as IClItem;
                if (AllClItems.Where(p => p.XuHao == newCL.XuHao).Any(p=>p.IsZY))
                {
                    return true;
                }
                else
                {
                    return false;
                }

            };

        }

        /// <summary>
        /// If the form's DialogResult is not OK, the method returns and ClItems stays as it was.
        /// </summary>
        private void ImportExcel()
        {

            if (1 == 1)
            {
                IZYSettingExcelHelper frmZYExcelHelper = ShowForm();
                if (frmZYExcelHelper.DialogResult != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }
            }


            // Clear empties the list object in place. Any other holder of the same reference, such
            // as Document.ClItems after DoPrFilter, also sees it empty. AllClItems is not changed.
            ClItems.Clear();

            // The compare service receives AllClItems and the stream. Its result goes through the
            // ClItems setter, so the rows are renumbered from 1.
            List<IClItem> dataSource= ServiceLocator.Instance.Resolve<IZyHbHelper>(ServiceNames.ZyHbHelper).Compare(AllClItems,Ms);

            ClItems = dataSource;
            
        }

        /// <summary>
        /// Works only on rows with ZYState 7, and each such row needs at least one match because
        /// [0] is read. A spreadsheet entry matches when its trimmed name, spec and unit are equal,
        /// SingleBudget·Advice rounded to 4 places equals ClJE, and SingleBudget equals the row's
        /// five cost fields summed, with both rounded. Example: SingleBudget 12.5 and Advice 0.8
        /// give 10, which must equal ClJE 10, and the costs must add up to 12.5.
        /// </summary>
        private string MatchZyclItems(List<ZyItem> excellist)
        {
            string outmsg = "";
            ClItems.Where(p => p.ZYState == 7).ToList().ForEach(oneZycl =>
            {
                var temps = excellist.Where(p => p.MC.Trim() == oneZycl.MatchZyItems[0].ClName.Trim()
                        && (p.GG.Trim() == oneZycl.MatchZyItems[0].ClSpec.Trim())
                        && p.DW.Trim() == oneZycl.MatchZyItems[0].ClDW.Trim()
                        && (Math.Round(p.SingleBudget * p.Advice, 4) == oneZycl.MatchZyItems[0].ClJE)
                        && (Math.Round(p.SingleBudget, 4) == Math.Round(oneZycl.RGJE + oneZycl.CLJE + oneZycl.JXJE + oneZycl.ZJGCJE + oneZycl.GLJE, 4))).ToList();
                if (temps !=null &&temps.Count > 0)
                {
                    // Matched entries are removed from the caller's list, so an entry cannot
                    // satisfy a later row. Every entry that matched this row is removed, not only
                    // the first.
                    excellist.RemoveAll(k=> temps.Contains(k));
                }
                else
                {
                    outmsg += oneZycl.ClName + "\r\n";
                }


            });

            // Returns an empty string when every row found an entry. Otherwise it returns the
            // heading followed by one unmatched row name per line.
            if (outmsg.Length > 0)
            {
                outmsg = "以下启用人材机项目，未在工程量计算导入,请检查！" + "\r\n" + outmsg;
            }
            return outmsg;
        }
        
        /// <summary>
        /// Keeps the first entry of each group that agrees on BM, MC, SingleBudget, Advice, SL,
        /// Total and GG, and keeps the original order. DW is not compared. Each entry is checked
        /// against all kept entries, so the cost grows with the square of the count.
        /// </summary>
        private List<ZyItem> RemoveSameZyItem(List<ZyItem> templist)
        {
            List<ZyItem> newList = new List<ZyItem>();
            for (int i = 0; i < templist.Count(); i++)
            {
                if (!(newList.Any(p => p.BM == templist[i].BM &&
                            p.MC == templist[i].MC
                            && p.SingleBudget == templist[i].SingleBudget
                            && p.Advice == templist[i].Advice
                            && p.SL == templist[i].SL
                            && p.Total == templist[i].Total
                            && p.GG == templist[i].GG
                            )))
                {
                    newList.Add(templist[i]);
                }
            }
            return newList;
        }

        private void RefreshData()
        {
            // After this, both properties refer to the same list object, and the setter renumbers
            // that shared list.
            ClItems = AllClItems;
            ShowByProject = false;
            View.RefreshData();
            QB.Core.Helpers.Message.Show("数据加载完成！", "提示");
        } 

        /// <summary>
        /// Returns the same list it was given. Its work is done as side effects: it replaces
        /// ClItemsView.Filter and may insert a labor item into one visible row's MatchZyItems.
        /// </summary>
        public List<IClItem> GetResultByProject(List<IClItem> list, bool showByProject)
        {
            ClItemsView.Filter = null;

            if (showByProject)
            {

                // In the project view a row is tested on its own fields. The three filters pass
                // any row whose RowType is not 1.
                ClItemsView.Filter = delegate (object item)
                {
                    bool flag = true;
                    if (this.ShowIsZySelectItem != true)
                    {
                        return true;
                    }

                    var temp = item as IClItem;
                    var dj = DJFilter(temp, DJText, SymbolSelectItem);
                    var mc = MCFilter(temp, MCText, McRangeSelectItem);
                    var gg = GGFilter(temp, GGText, GgRangeSelectItem);
                    flag = dj && mc && gg;

                    return flag;
                };


            }

            if (!showByProject)
            {
                try
                {



                    ClItemsView.Filter = delegate (object item)
                    {

                        bool flag = true;
                        if (this.ShowIsZySelectItem != true)
                        {
                            return true;
                        }

                        var itemTemp = item as IClItem;

                        // A row without matches is tested on its own fields. A row with matches is
                        // shown only when every match passes, and the filters let through any
                        // match whose RowType is not 1.
                        flag = itemTemp.MatchZyItems.Count == 0 ?
                        DJFilter(itemTemp, DJText, SymbolSelectItem)
                        && MCFilter(itemTemp, MCText, McRangeSelectItem)
                        && GGFilter(itemTemp, GGText, GgRangeSelectItem)
                        : itemTemp.MatchZyItems.All(p => DJFilter(p, DJText, SymbolSelectItem)
                        && MCFilter(p, MCText, McRangeSelectItem) 
                        && GGFilter(p, GGText, GgRangeSelectItem));


                        return flag;
                    };

                }
                catch
                {
                    return list;
                }
            }

            var grFile = ServiceLocator.Instance.Resolve<IGrFile>(Enum.GetName(typeof(ServiceNames), ServiceNames.GrFile));
            var grDt = grFile.GetDataTableByAns("select * from 工日单价表");
            GrModel rgModel = new GrModel();

            foreach (DataRow dr in grDt.Rows)
            {
                if (dr["Flag"].ToString() == "1")
                {
                    if (!string.IsNullOrEmpty(dr["GrName"].ToString())) rgModel.GrName = dr["GrName"].ToString();
                    if (!string.IsNullOrEmpty(dr["PriceFirstRank"].ToString())) rgModel.GrJeOne = Convert.ToDouble(dr["PriceFirstRank"].ToString());
                    if (!string.IsNullOrEmpty(dr["PriceSecondRank"].ToString())) rgModel.GrJeTwo = Convert.ToDouble(dr["PriceSecondRank"].ToString());
                    if (!string.IsNullOrEmpty(dr["PriceThreeRank"].ToString())) rgModel.GrJeThree = Convert.ToDouble(dr["PriceThreeRank"].ToString());
                }
            }


            // Walks only the rows the predicate just installed lets through.
            foreach (var obj in ClItemsView)
            {
                var objTemp = obj as IClItem;

                // Every visible row needs at least one match. A row is skipped unless its first
                // match's ClLB contains 材料费.
                if (!objTemp.MatchZyItems[0].ClLB.Contains("材料费")) continue;

                // The row needs IsZY, CllbName 四类工人 and a ClName containing 普工.
                if (objTemp.IsZY && objTemp.CllbName=="四类工人" && (objTemp.ClName.Contains("普工"))) 
                {

                    Document document = ServiceLocator.Instance.Resolve<IDocService>(ServiceNames.DocService).GetDoc(QB.Core.Base.QBObject.Document);

                    // clI is the item that may be inserted into the row's matches. It starts at
                    // GrJeTwo, but because the test above already requires 普工, the later branch
                    // always runs and sets it to GrJeOne.
                    ClItem clI = new ClItem(true, new ClItemRow())
                    {
                        RowID = 0,
                        ClBH = Guid.NewGuid().ToString(),
                        ClName = rgModel.GrName,
                        ClSpec = "",
                        ClDH = "",
                        ClDW = document.rgdwStr,
                        ClJE = rgModel.GrJeTwo,
                        ClLB = "四类工人",
                        Flag = true,
                        ClType = (QB.Core.EnumType.ClType)3,
                        CreateDate = DateTime.Now
                    };

                    ClItem cl = new ClItem(true, new ClItemRow())
                    {
                        RowID = 0,
                        ClBH = Guid.NewGuid().ToString(),
                        ClName = "四类工人",
                        ClSpec = "",
                        ClDH = "",
                        ClDW = document.rgdwStr,
                        ClJE = 0,
                        ClLB = "四类工人",
                        Flag = true,
                        ClType = (QB.Core.EnumType.ClType)3,
                        CreateDate = DateTime.Now
                    };

                  


                    // The expansion uses the visible row's RowType, and the priority is copied
                    // from that row as well.
                    cl.InitClItemExpand(objTemp.RowType);

                    cl.RowPriority = objTemp.RowPriority;

                    // Taken only when a flagged wage row supplied a non-empty GrName.
                    if (rgModel.GrName != null && rgModel.GrName.Length > 0)
                    {
                        cl.ClBH = Guid.NewGuid().ToString();
                        
                        cl.ClName = rgModel.GrName;
                        cl.ClType = (QB.Core.EnumType.ClType)3;
                        cl.ClLB = "四类工人";
                        cl.JXDJF = true;
                        cl.JGSource = "";

                        

                        if (objTemp.ClName.Contains("普工"))
                        {
                            clI.ClJE = rgModel.GrJeOne;
                            cl.ClJE = rgModel.GrJeOne;
                        }
                        
              

                        // For each 材料费 match, scans the matches after it up to the next 材料费 match,
                        // and the group is passed over when one of them has CLDJF. Example: for [A
                        // 材料费, B, C 材料费, D] where B has CLDJF, A is passed over, and clI goes
                        // after C: [A, B, C, clI, D].
                        foreach (var oneItem in objTemp.MatchZyItems.Where(p => p.ClLB.Contains("材料费")))
                        {
                            bool isCTItem = false;
                            for (int i = objTemp.MatchZyItems.IndexOf(oneItem) + 1; i < objTemp.MatchZyItems.Count; i++)
                            {

                                var item = objTemp.MatchZyItems[i];

                                if (item.ClLB.Contains("材料费"))
                                {
                                    break;
                                }
                                
                                if (item.CLDJF == true)
                                {
                                    isCTItem = true;
                                    break;
                                }
                            }
                            if (isCTItem == false)
                            {
                                // Before the insertion, the chosen match's XiuGaiMaJE is set to
                                // its own ClJE.
                                oneItem.XiuGaiMaJE = oneItem.ClJE;
                                var index = objTemp.MatchZyItems.IndexOf(oneItem);

                                var nMatchZyItems = new List<IClItem>();

                                for(int k=0;k< index+1;k++)
                                {
                                    nMatchZyItems.Add(objTemp.MatchZyItems[k]);
                                }

                                nMatchZyItems.Add(clI);

                                for (int k = index + 1; k < objTemp.MatchZyItems.Count; k++)
                                {
                                    nMatchZyItems.Add(objTemp.MatchZyItems[k]);
                                }

                                // A new list replaces MatchZyItems instead of an insert into it.
                                // Changing the list that the enclosing foreach enumerates would
                                // make the enumeration throw.
                                objTemp.MatchZyItems = nMatchZyItems;

                                // Returns at once, so each call inserts into at most one row.
                                return list;
                            }
                        }
                    }

                }
            }
            return list;

        }

        private bool DJFilter(IClItem clItem, string DJText, string SymbolSelectItem)
        {
            // Only rows with RowType 1 are tested. Other rows, and an empty value or operator,
            // pass. A DJText that does not parse as a number also passes, and the price
            // comparisons are exact.
            if (clItem.RowType != 1) return true;
            double djValue;
            if (string.IsNullOrEmpty(DJText)||string.IsNullOrEmpty(SymbolSelectItem)||!double.TryParse(DJText, out djValue))
            {
                return true;
            }

            // Example: with DJText "50" and a row whose ClJE is 50, 大于 gives false, 大于等于 gives
            // true and 等于 gives true. An unknown label gives true.
            switch (SymbolSelectItem)
            {
                case "大于":
                    {
                        return clItem.ClJE > Convert.ToDouble(DJText);
                    }
                case "大于等于":
                    {
                        return clItem.ClJE >= Convert.ToDouble(DJText);
                    }
                case "等于":
                    {
                        return clItem.ClJE == Convert.ToDouble(DJText);
                    }
                case "小于":
                    {
                        return clItem.ClJE < Convert.ToDouble(DJText);
                    }
                case "小于等于":
                    {
                        return clItem.ClJE <= Convert.ToDouble(DJText);
                    }
                default:
                    {
                        return true;
                    }
            }
        }

        /// <summary>
        /// Only rows with RowType 1 are tested, and an empty text or label passes. Contains is
        /// ordinal and case-sensitive. Example: with MCText 钢 and ClName 钢筋, 包含 gives true and 等于
        /// gives false.
        /// </summary>
        private bool MCFilter(IClItem clItem, string MCText, string McRangeSelectItem)
        {
            if (clItem.RowType != 1) return true;
            if (string.IsNullOrEmpty(MCText) || string.IsNullOrEmpty(McRangeSelectItem))
            {
                return true;
            }

            switch (McRangeSelectItem)
            {
                case "包含":
                    {
                        return clItem.ClName.Contains(MCText);
                    }
                case "不包含":
                    {
                        return !clItem.ClName.Contains(MCText);
                    }
                case "等于":
                    {
                        return clItem.ClName == MCText;
                    }
                case "不等于":
                    {
                        return clItem.ClName != MCText;
                    }
                default:
                    return true;
            }

        }

        /// <summary>
        /// Works like MCFilter, but on ClSpec.
        /// </summary>
        private bool GGFilter(IClItem clItem, string GGText, string GgRangeSelectItem)
        {
            if (clItem.RowType != 1) return true;
            if (string.IsNullOrEmpty(GGText) || string.IsNullOrEmpty(GgRangeSelectItem))
            {
                return true;
            }


            switch (GgRangeSelectItem)
            {
                case "包含":
                    {
                        return clItem.ClSpec.Contains(GGText);
                    }
                case "不包含":
                    {
                        return !clItem.ClSpec.Contains(GGText);
                    }
                case "等于":
                    {
                        return clItem.ClSpec == GGText;
                    }
                case "不等于":
                    {
                        return clItem.ClSpec != GGText;
                    }
                default:
                    return true;
            }

        }

        /// <summary>
        /// A known label returns a new sorted list and leaves the input untouched. An empty or
        /// unknown label returns the input list itself. LINQ OrderBy is stable, so rows with equal
        /// keys keep their relative order.
        /// </summary>
        private List<IClItem> OrderFilter(List<IClItem> clItem, string OrderSelectItem)
        {

            if (string.IsNullOrEmpty(OrderSelectItem))
            {
                return clItem;
            }
            switch (OrderSelectItem)
            {

                case "名称编码规格":

                    return clItem.OrderBy(p => p.ClName).ThenBy(p => p.ClBH).ThenBy(p => p.ClSpec).ToList();


                case "名称规格编码":

                    return clItem.OrderBy(p => p.ClName).ThenBy(p => p.ClSpec).ThenBy(p => p.ClBH).ToList();



                case "编码名称规格":

                    return clItem.OrderBy(p => p.ClBH).ThenBy(p => p.ClName).ThenBy(p => p.ClSpec).ToList();


                case "编码规格名称":

                    return clItem.OrderBy(p => p.ClBH).ThenBy(p => p.ClSpec).ThenBy(p => p.ClName).ToList();


                case "规格名称编码":

                    return clItem.OrderBy(p => p.ClSpec).ThenBy(p => p.ClName).ThenBy(p => p.ClBH).ToList();


                case "规格编码名称":

                    return clItem.OrderBy(p => p.ClSpec).ThenBy(p => p.ClBH).ThenBy(p => p.ClName).ToList();
            }
            return clItem;
        }

        private void ImportXml()
        {
            XmlDocument kXmlTemp = new XmlDocument();
            // With no resolver, external DTDs and entities are not fetched while the stream loads.
            kXmlTemp.XmlResolver = null;
            kXmlTemp.Load(Ms);

            // Keeps, in document order, the ReportTable elements whose FileName is
            // Detailstatement. Each of them needs a FileName attribute, or .Value throws. A
            // table's position, 0 to 4, decides which cost field its items fill.
            List<XmlNode> kzjWsTemp = kXmlTemp.GetElementsByTagName("ReportTable").Cast<XmlNode>().Where(p => p.Attributes["FileName"].Value == "Detailstatement").ToList();
            // This local list shadows the ClItems property. Header matches below are taken from
            // this list, not from the list shown before the import.
            List<IClItem> ClItems = new List<IClItem>();
            foreach (XmlNode kzjNode in kzjWsTemp)
            {
                foreach (XmlElement kItem in kzjNode.ChildNodes)
                {
                    // GetElementsByTagName searches all descendants, not only direct children.
                    XmlNodeList list = kItem.GetElementsByTagName("item");
                    ClItem newCl = SetZyitem(kItem);
                    // A 暂估材料 row starts with itself as its only match, which never reads the
                    // ClItems property. Any other row starts with the rows gathered so far that
                    // share its XuHao.
                    newCl.MatchZyItems = newCl.ClLB == "暂估材料" ? GetMatchCl(newCl) : ClItems.Where(p => p.XuHao == newCl.XuHao).ToList();
                    foreach (XmlNode node in list)
                    {
                        XmlElement kItemTemp = node as XmlElement;

                        // Items of the third table (index 2) are built as labor items: RowType 3,
                        // price 0 and class 四类工人.
                        ClItem temp = SetZyitem(kItemTemp, kzjWsTemp.IndexOf(kzjNode) == 2 ? "RGF" : string.Empty);
                        // Each item takes its identity fields from its row, so lookups by XuHao
                        // find the row's entry.
                        temp.ClBH = newCl.ClBH;
                        temp.ClName = newCl.ClName;
                        temp.ClSpec = newCl.ClSpec;
                        temp.ClDW = newCl.ClDW;
                        temp.XuHao = newCl.XuHao;
                        // The first item of a new row finds nothing and takes the else branch,
                        // which adds the row. Later items of that row then find it here. Rows
                        // without a Number all get XuHao 0, so they share one entry.
                        IClItem tempItem = ClItems.Where(p => p.XuHao == temp.XuHao).FirstOrDefault();
                        if (tempItem == null)
                            tempItem = ClItems.Where(p => p.RowID == temp.RowID).FirstOrDefault();
                        if (tempItem != null)
                        {

                            // Index 0 fills ZYRGCost, 1 ZYCLCost, 2 ZYJXCost and ClSL, 3 ZYJGCost
                            // and 4 ZYGLJECost. Any other index sets no cost, but the item is
                            // still added.
                            switch (kzjWsTemp.IndexOf(kzjNode))
                            {
                                case 0:
                                    tempItem.ZYRGCost = temp.RGJE;
                                    break;
                                case 1:
                                    tempItem.ZYCLCost = temp.CLJE;
                                    break;
                                case 2:
                                    tempItem.ZYJXCost = temp.JXJE;
                                    tempItem.ClSL = temp.ClSL;
                                    break;
                                case 3:
                                    tempItem.ZYJGCost = temp.ZJGCJE;
                                    break;
                                case 4:
                                    tempItem.ZYGLJECost = temp.GLJE;
                                    break;

                            }

                            tempItem.MatchZyItems.Add(temp);
                            // Recalculates the whole local list after each added item.
                            ZYCLCalc.CalcZYResult(ClItems);
                        }
                        else
                        {
                            switch (kzjWsTemp.IndexOf(kzjNode))
                            {
                                case 0:
                                    newCl.ZYRGCost = temp.RGJE;
                                    break;
                                case 1:
                                    newCl.ZYCLCost = temp.CLJE;
                                    break;
                                case 2:
                                    newCl.ZYJXCost = temp.JXJE;
                                    break;
                                case 3:
                                    newCl.ZYJGCost = temp.ZJGCJE;
                                    break;
                                case 4:
                                    newCl.ZYGLJECost = temp.GLJE;
                                    break;

                            }


                            // A row is added only when it has at least one item element, so a row
                            // without items is never added.
                            newCl.MatchZyItems.Add(temp);
                            newCl.XiaoJi += (newCl.ZYCLCost + newCl.ZYJXCost + newCl.ZYJGCost + newCl.ZYRGCost + newCl.ZYGLJECost);
                            ClItems.Add(newCl);
                        }

                    }
                    // Set on every row, whether or not it was added.
                    newCl.Hbdw = true;
                }

            }

            // The setter numbers the rows 1…n and fills matches for rows that have none. The next
            // lines number them again in the same order, run the calculation and store
            // CopyClItem's result as AllClItems.
            this.ClItems = ClItems;
            int i = 1;
            this.ClItems.ForEach(p => p.XuHao = i++);
            ZYCLCalc.CalcZYResult(this.ClItems);
            this.AllClItems = QB.Core.Helpers.ZYCLCalc.CopyClItem(this.ClItems);
        }

        /// <summary>
        /// Builds a row-level item with RowPriority 3 and ZYState 3. ClJE is left unset when there
        /// is no Value attribute.
        /// </summary>
        private ClItem SetZyitem(XmlElement cs)
        {
            ClItem tempClItem = new ClItem(false, null);
            // GetAttribute returns an empty string, not null, for a missing attribute. A missing
            // Number, Quantity, Totals or fee attribute reads as 0, and a present one must be
            // numeric, or Convert throws. A Value of 暂估 reads as price 0.
            tempClItem.XuHao = !string.IsNullOrEmpty(cs.GetAttribute("Number")) ? Convert.ToInt32(cs.GetAttribute("Number")) : 0;
            tempClItem.RowPriority = 3;
            tempClItem.ClBH = cs.GetAttribute("YSNumber");
            tempClItem.ClName = cs.GetAttribute("Name");
            tempClItem.ClSpec = cs.GetAttribute("CNorm");

            tempClItem.ClDW = cs.GetAttribute("Unit");
            tempClItem.ClSL = !string.IsNullOrEmpty(cs.GetAttribute("Quantity")) ? Convert.ToDouble(cs.GetAttribute("Quantity")) : 0;
            if (!string.IsNullOrEmpty(cs.GetAttribute("Value")))
            {
                tempClItem.ClJE = cs.GetAttribute("Value")=="暂估"?0:Convert.ToDouble(cs.GetAttribute("Value"));
            }
                tempClItem.ClLB = cs.GetAttribute("ClassName");
            tempClItem.XiaoJi = !string.IsNullOrEmpty(cs.GetAttribute("Totals")) ? Convert.ToDouble(cs.GetAttribute("Totals")) : 0;
            tempClItem.ZYState = 3;
            tempClItem.GRFJE = !string.IsNullOrEmpty(cs.GetAttribute("LaborFee")) ? Convert.ToDouble(cs.GetAttribute("LaborFee")) : 0;
            tempClItem.CLFJE = !string.IsNullOrEmpty(cs.GetAttribute("MaterialFee")) ? Convert.ToDouble(cs.GetAttribute("MaterialFee")) : 0;
            tempClItem.JXFJE = !string.IsNullOrEmpty(cs.GetAttribute("MachineFee")) ? Convert.ToDouble(cs.GetAttribute("MachineFee")) : 0;
            tempClItem.ZHGFJE = !string.IsNullOrEmpty(cs.GetAttribute("ApplyMaterial")) ? Convert.ToDouble(cs.GetAttribute("ApplyMaterial")) : 0;
            tempClItem.GLFJE = !string.IsNullOrEmpty(cs.GetAttribute("ManageFee")) ? Convert.ToDouble(cs.GetAttribute("ManageFee")) : 0;
            return tempClItem;
        }

        /// <summary>
        /// A 暂估材料 row matches only itself. Any other row matches the rows of the ClItems property
        /// that share its XuHao, and that property must not be null.
        /// </summary>
        private List<IClItem> GetMatchCl(ClItem oneItem)
        {

            if (oneItem.ClLB == "暂估材料")
            {
                return new List<IClItem>()
                {
                oneItem
                };

            }
            else
            {
                // Both branches return a new list, and it is empty when no row shares the number.
                if (!ClItems.Any(p => p.XuHao == oneItem.XuHao))
                {
                    return new List<IClItem>();
                }
                else
                {
                    return ClItems.Where(p => p.XuHao == oneItem.XuHao).ToList();
                }
            }

        }

        /// <summary>
        /// Builds an item-level entry with ClType 3. With lb "RGF" it becomes a labor item: RowType
        /// 3, RowPriority 3, price 0 and ClLB 四类工人, which overrides ClassName.
        /// </summary>
        private ClItem SetZyitem(XmlElement cs, string lb)
        {
            ClItem tempClItem = new ClItem(false, null);
            tempClItem.ClType = (QB.Core.EnumType.ClType)3;
            if (lb == "RGF")
            {
                tempClItem.RowType = 3;
                tempClItem.RowPriority = 3;
            }
            tempClItem.XuHao = !string.IsNullOrEmpty(cs.GetAttribute("Number")) ? Convert.ToInt32(cs.GetAttribute("Number")) : 0;
            tempClItem.ClBH = cs.GetAttribute("YSNumber");
            tempClItem.ClName = cs.GetAttribute("Name");
            tempClItem.ClSpec = cs.GetAttribute("CNorm");
            tempClItem.ClDW = cs.GetAttribute("Unit");


            tempClItem.ClSL = !string.IsNullOrEmpty(cs.GetAttribute("Quantity")) ? Convert.ToDouble(cs.GetAttribute("Quantity")) : 0;

            if (lb != "RGF")
            {
                if (!string.IsNullOrEmpty(cs.GetAttribute("Value")))
                {
                    tempClItem.ClJE = cs.GetAttribute("Value") == "暂估" ? 0 : Convert.ToDouble(cs.GetAttribute("Value"));
                }
            }
            else
            {
                tempClItem.ClJE = 0; 
            }

            tempClItem.ClLB = cs.GetAttribute("ClassName");
            tempClItem.XiaoJi = !string.IsNullOrEmpty(cs.GetAttribute("Totals")) ? Convert.ToDouble(cs.GetAttribute("Totals")) : 0;
            tempClItem.ZYState = 3;
            tempClItem.GRFJE = !string.IsNullOrEmpty(cs.GetAttribute("LaborFee")) ? Convert.ToDouble(cs.GetAttribute("LaborFee")) : 0;
            tempClItem.CLFJE = !string.IsNullOrEmpty(cs.GetAttribute("MaterialFee")) ? Convert.ToDouble(cs.GetAttribute("MaterialFee")) : 0;
            tempClItem.JXFJE = !string.IsNullOrEmpty(cs.GetAttribute("MachineFee")) ? Convert.ToDouble(cs.GetAttribute("MachineFee")) : 0;
            tempClItem.ZHGFJE = !string.IsNullOrEmpty(cs.GetAttribute("ApplyMaterial")) ? Convert.ToDouble(cs.GetAttribute("ApplyMaterial")) : 0;
            tempClItem.GLFJE = !string.IsNullOrEmpty(cs.GetAttribute("ManageFee")) ? Convert.ToDouble(cs.GetAttribute("ManageFee")) : 0;

            if (lb == "RGF")
            {
                tempClItem.ClLB = "四类工人";
                // For an RGF item, ClJE was just set to 0, so ClJe is always 77 here.
                // PriceFirstRank becomes 77, and the division by ClSL is not reached.
                double ClJe = tempClItem.ClJE > 0 ? tempClItem.ClJE : 77; //针对52供暖数据
                tempClItem.PriceFirstRank = ClJe > 0 ? ClJe : ((tempClItem.GRFJE + tempClItem.CLFJE + tempClItem.JXFJE + tempClItem.ZHGFJE + tempClItem.GLFJE) / tempClItem.ClSL);
            }

            // For these two names, XiaoJi is forced to 1 whatever Totals said.
            if (tempClItem.ClName == "小型机具使用费" || tempClItem.ClName == "零星材料费")
            {
                tempClItem.XiaoJi = 1;
            }
            return tempClItem;
        }

        /// <summary>
        /// An empty list (MEF makes it so, and so do the design-time samples).
        /// </summary>
        public ZYCLItemListViewModel()
        {
        }

        /// <summary>
        /// The settings window's material list: its rows (ClItems, and a copy in AllClItems) are the
        /// main materials given (datas); the items given (datas2) are the equipment items
        /// (SbXmItemsSource) the main-item list shows. None given, none listed.
        /// </summary>
        public ZYCLItemListViewModel(QB.Core.Dto.ZYCLSBDATA[] datas, QB.Core.Dto.ZYCLSBDATA[] datas2)
            : this()
        {
            // A null array counts as empty. Each DTO becomes a row with code, name, spec, unit,
            // quantity and price, and the quantity and price are cast to double.
            List<IClItem> items = (datas ?? new QB.Core.Dto.ZYCLSBDATA[0]).Select(d => (IClItem)new ClItem(true, null)
            {
                ClBH = d.BH,
                ClName = d.MC,
                ClSpec = d.GG,
                ClDW = d.DW,
                ClSL = (double)d.SL,
                ClJE = (double)d.DJ,
            }).ToList();
            // Assigning through the setter numbers the rows and matches them as SetClItems does,
            // before AllClItems takes its copy.
            this.ClItems = items;
            this.AllClItems = QB.Core.Helpers.ZYCLCalc.CopyClItem(this.ClItems);
            // Each equipment DTO becomes an XmItem, and its IsZY value is applied through SetZY.
            this.SbXmItemsSource = (datas2 ?? new QB.Core.Dto.ZYCLSBDATA[0]).Select(d =>
            {
                XmItem item = new XmItem { BH = d.BH, MC = d.MC, DW = d.DW, SL = d.SL, DJ = d.DJ };
                item.SetZY(d.IsZY);
                return (IXmItem)item;
            }).ToList();
        }

        /// <summary>The rows the settings list shows for the catalog chosen (ZYSettingsController).</summary>
        public IEnumerable<IClItem> ItemsSource
        {
            get { return _itemsSource; }
            // The setter goes through the base class's SetProperty.
            set { SetProperty(ref _itemsSource, value); }
        }
        private IEnumerable<IClItem> _itemsSource;

        /// <summary>The row chosen in the list.</summary>
        public IClItem SelectedItem
        {
            get { return _selectedItem; }
            set { SetProperty(ref _selectedItem, value); }
        }
        private IClItem _selectedItem;

        /// <summary>识别主要材料: fills the list from the document (set by ZYSettingsController.Run).</summary>
        public ICommand ZYSLCommand { get; set; }

        /// <summary>The window the list's dialogs belong to.</summary>
        public object OwnerWindow { get; set; }

        /// <summary>Redraws the list's view.</summary>
        public void RefreshUI()
        {
            // Does nothing while no view is attached.
            View?.RefreshData();
        }

        /// <summary>
        /// Another entry point that does the same as RefreshUI.
        /// </summary>
        public void OnUIRefresh()
        {
            RefreshUI();
        }

        /// <summary>
        /// The equipment items (设备项目) the main-item list shows (ZYXMItemListViewModel).
        /// </summary>
        public List<IXmItem> SbXmItemsSource { get; set; }

        /// <summary>
        /// The main materials and equipment the settings window offers (QbService.ShowZYSettings).
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<QB.Core.Dto.ZYCLSBDATA> ClDictionary { get; set; }
    }
}
