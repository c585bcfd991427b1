/*
 * Lets the user pick a city and county, filter that county's offline information-price items by
 * year and month in a drop-down popup, and put a choice into the combo cbxMachineSet, while
 * price-adjustment tables and price files are fetched on background tasks. Init or InitByKzj fills
 * the city list when it is empty, then LoadJxtbAndSelectItem runs. Unless it stops early, that
 * method loads the adjustment tables into the static _jxtbList, binds the year filter, loads the
 * county's items into ilbXxjNames and starts an early download. Download tasks are kept in
 * _xxjDownLoadTask and _jxtbDownLoadTask, and the CheckOrWait methods block on whichever is
 * running, up to a timeout, then report faults. Work coming back from worker threads reaches the
 * controls through TryInvoke. The control subscribes to FilesControl.Default.FilesChanged during
 * initialisation and unsubscribes in UnInit, which Dispose calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using DevExpress.XtraEditors.Controls;
using System.Threading;
using System.Threading.Tasks;
using DevExpress.XtraEditors;
using DevExpress.XtraBars.Navigation;

namespace RaldaZa.QD2013.QdViewShare
{
    public partial class XxjFilesControl : UserControl
    {
        /// <summary>
        /// The declaration order gives MyJgb the value 0 and WebJgb the value 1; tpJgb page indices
        /// are cast straight to this type and GC_JGB is read as it, so the tab page order must
        /// match.
        /// </summary>
        private enum Jgb
        {
            MyJgb,
            WebJgb
        }
        #region 变量
        private Jgb _jgbModel;
        /// <summary>
        /// Names removed from each freshly loaded county list by AddCbxCounty2Items; List.Remove
        /// drops only the first copy of each name.
        /// </summary>
        private readonly List<string> _countyIgnoreList = new List<string>
            (
                new[]
                {
                    "市辖区",
                    "市本级"
                }
            );
        public enum XxjNavName
        {
            福建省17年定额
        }
        Form _parentForm;
        /// <summary>
        /// Counts Init calls; only the first call does any work and the count is never reset, so a
        /// later Init with another table is ignored.
        /// </summary>
        int _initlock = 0;
        GcClTable _gcClTable;
        /// <summary>
        /// Set at the start of LoadJxtbAndSelectItem, before any of its checks, so that method runs
        /// its body at most once per instance even when it returns early.
        /// </summary>
        bool _jxtbLoaded = false;
        //下载稿件子线程
        CancellationTokenSource _cancellationTokenSource;
        /// <summary>
        /// Token source handed to DownloadAsync by the early-download methods;
        /// CheckOrWaitXxjDownLoads cancels it, and the 5-second timer in those methods cancels it
        /// through a registered callback.
        /// </summary>
        CancellationTokenSource _xxjCancelSource;
        /// <summary>
        /// Most recently started price-file download; several methods overwrite it, and
        /// XxjDownLoadTask and the CheckOrWait methods read whatever it holds at that moment.
        /// </summary>
        Task _xxjDownLoadTask;
        /// <summary>
        /// Full list from the last LoadXxj; LoadIlbDateByChoice filters from it rather than from
        /// what the list box shows, so successive filters do not narrow each other.
        /// </summary>
        IEnumerable<InfoPrice> _xxjFullList;
        //产品价格集合
        private static List<InfoPriceManage> _jxtbList;

        bool _isCloseIlb;
        /// <summary>
        /// Waited on by CheckOrWaitDownLoads; while it is null CheckOrWaitJxtbDownLoads returns
        /// without waiting.
        /// </summary>
        private Task _jxtbDownLoadTask;
        int _xxjStateTagNumber = 0;
        int _jxtbStateTagNumber = 0;

        private System.ComponentModel.IContainer components;
        private ComboBox cbxMachineSet;
        private Label label10;
        private Label label9;
        private PopupContainerEdit popXxj;
        private PopupContainerControl popDetial;
        private ImageListBoxControl ilbXxjNames;
        private DateTimePicker dtpFilter;
        private ComboBoxEdit cbxMouthFilter;
        private ComboBoxEdit cbxCounty2;
        private ComboBoxEdit cbxCity2;
        private TabPane tpJgb;
        private TabNavigationPage tbpMyjgb;
        private TabNavigationPage tbpWebjgb;
        private Button button1;
        #endregion

        #region 类方法
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SwitchToThisWindow")]
        private static extern void SwitchToThisWindow(IntPtr hWnd, bool fAltTab);
        /// <summary>
        /// 如果是跨线程操作，Invoke 方式；否则，直接操作。
        /// </summary>
        /// <param name="action"></param>
        void TryInvoke(Action action)
        {
            // Invoke runs the action on the UI thread and blocks the calling worker until it
            // finishes, so the caller sees its effects once TryInvoke returns.
            if (InvokeRequired)
                Invoke(action);
            else
                action();
        }
        /// <summary>
        /// QueryResultValue also fills this field from FindForm while it is null; SetTimeControl
        /// uses a local of the same name instead of this field.
        /// </summary>
        public void SetParentForm(Form form)
        {
            _parentForm = form;
        }
        public XxjFilesControl()
        {
            InitializeComponent();
        }
        public void UnInit()
        {
            // Pairs with the += in Init or InitByKzj; without it FilesControl.Default keeps a
            // reference to this control and keeps calling its handler.
            FilesControl.Default.FilesChanged -= XxjFilesControl_FilesChanged;
        }
        void XxjFilesControl_FilesChanged(object sender, EventArgs e)
        {
            // FilesChanged may be raised on a worker thread, so the repaint is marshalled to the
            // UI thread.
            TryInvoke(() =>
            {
                MyRefresh(e);
            });
        }
        private delegate void RefreshDelegate(EventArgs e);
        private void MyRefresh(EventArgs e)
        {
            // Calls Control.Refresh, a repaint only; it does not reach the parameterless MyRefresh
            // that reloads the list.
            Refresh();
        }
        public void Init(GcClTable gcClTable)
        {
            // Incremented on every call, so the second and later calls return here even when the
            // first one was given a null table and did nothing.
            _initlock += 1;
            if (_initlock > 1) return;
            _gcClTable = gcClTable;
            if (_gcClTable != null)
            {
                // The city items must be in place first, because GetCityDir and GetOldCityDir look
                // the project's city up in cbxCity2.
                SetCbxEdit();
                //检查加载的同时，若有选到的线下价就直接运行。
                LoadJxtbAndSelectItem();
                FilesControl.Default.FilesChanged += XxjFilesControl_FilesChanged;
            }
        }

        /// <summary>
        /// Has no call counter, so each call subscribes FilesChanged once more; with n
        /// subscriptions one event repaints n times. LoadJxtbAndSelectItem still runs its body only
        /// once because of _jxtbLoaded.
        /// </summary>
        public void InitByKzj(GcClTable gcClTable)
        {
            _gcClTable = gcClTable;
            if (_gcClTable != null)
            {
                SetCbxEdit();
                //检查加载的同时，若有选到的线下价就直接运行。
                LoadJxtbAndSelectItem();
                FilesControl.Default.FilesChanged += XxjFilesControl_FilesChanged;
            }
        }





        /// <summary>
        ///  加载调价表。若调价表为空，则从网上加载,若加载后仍为空，则不加载。
        /// </summary>
        private void LoadJxtbAndSelectItem()
        {
            if (this._jxtbLoaded)
                return;

            this._jxtbLoaded = true;
            // IsAccessXxjPath is false when the directory carries the ReadOnly attribute or when
            // reading it throws, for example on a null path from the config.
            if (!IsAccessXxjPath(G.Param.UserConfig.GetConfigKeyValue(GcTzConfigItem.XxjFilePath)))
            {
                //如果未下载线下价，后面的程序运行避免异常。
                return;
            }



            // Stops when the configured download folder is absent; the steps below read files
            // under it.
            if (!Directory.Exists(G.Param.UserConfig.GetConfigKeyValue(GcTzConfigItem.XxjFilePath)))
            {
                //如果未下载线下价，后面的程序运行避免异常。
                return;
            }
            // Tries GetCityDir, then GetOldCityDir; both give null when GC_CITY is not in cbxCity2
            // or is its first item, and the next line then ends the method.
            string cityDir = GetCityDir(_gcClTable.ObjValue("GC_CITY")) ??
                             GetOldCityDir(_gcClTable.ObjValue("GC_CITY"));
            if (cityDir == null || !IsAccessXxjPath(Path.Combine(G.Param.UserConfig.GetConfigKeyValue(GcTzConfigItem.XxjFilePath),
                    cityDir))) return;
            // A match from GCSL's option_0 only sets the popup text and ends here, so no table
            // loading, list loading or download follows; a null _jxtbList is replaced by an empty
            // list, which never matches.
            if (AutoMatchJxtb(_jxtbList ?? new List<InfoPriceManage>(), _gcClTable)) return;

            Jgb jgb;
            // Enum.TryParse accepts a member name such as MyJgb or a number string such as 0;
            // anything else ends the method. A number outside the enum, such as 5, still parses
            // and then matches neither branch below.
            if (!Enum.TryParse(_gcClTable.ObjValue("GC_JGB"), out jgb))
                return;
            //选了些线下价的时候
            if (cbxMachineSet.SelectedIndex > 0)
            {
                // Index 0 counts as no choice here, as in CheckJxtbExist; a real choice also has
                // its combo text passed to the early download.
                RunProcessWhenSelectedSomeItem();
                // For MyJgb the list is loaded again after the run, which already called ShowMyXxj
                // once.
                if (jgb == Jgb.MyJgb)
                    ShowMyXxj();
                return;
            }
            //没选择线下价的时候，直接运行程序。
            RunProcess();
            if (jgb == Jgb.MyJgb)
                ShowMyXxj();
        }
        private string GetCbx2Text(ComboBoxEdit cbxBoxEdit)
        {
            return cbxBoxEdit.SelectedText;
        }
        /// <summary>
        /// 绑定cbx
        /// </summary>
        /// <param name="list"></param>
        private void BandCbx2(ComboBox cbxBox, ArrayList list)
        {
            // BeginUpdate and EndUpdate wrap the refill so the combo redraws once; the null branch
            // still calls EndUpdate so updates are not left suspended.
            cbxBox.BeginUpdate();

            cbxBox.Items.Clear();
            if (list == null)
            {
                cbxBox.EndUpdate();
                return;
            }
            // foreach casts each element to InfoPriceManage, so an element of another type throws
            // InvalidCastException after the box has been cleared.
            foreach (InfoPriceManage item in list)
            {
                cbxBox.Items.Add(item);
            }
            cbxBox.EndUpdate();
        }
        /// <summary>
        /// 绑定cbx
        /// </summary>
        /// <param name="list"></param>
        private void BandCbxEdit(ComboBoxEdit cbxBox, List<string> list)
        {
            // Same pattern as BandCbx2 for the DevExpress editor's item list; a null list leaves
            // the items empty.
            cbxBox.Properties.BeginUpdate();

            cbxBox.Properties.Items.Clear();
            if (list == null)
            {
                cbxBox.Properties.EndUpdate();
                return;
            }
            cbxBox.Properties.Items.AddRange(list);
            cbxBox.Properties.EndUpdate();
        }
        /// <summary>
        /// 加载调价表。
        /// </summary>
        private void LoadJxtb()
        {
            // _jxtbList is static and shared by every instance, so tables are read only when it is
            // null or empty, and then written back to the JSON file; a list loaded by another
            // instance is neither reread nor saved again.
            if (_jxtbList == null || !_jxtbList.Any())
            {
                _jxtbList = GetAllJxtbList();
                //刷新最新的调价表
                InfoPriceManage.SaveJxtbJson(_jxtbList);
            }
            // Still empty: fetching of the table named in the popup text starts through
            // DownLoadJxtbEarlier, and nothing is bound.
            if (_jxtbList == null || _jxtbList.Count == 0)
            {
                DownLoadJxtbEarlier(null);

                return;
            }
            // Binds the year filter from the tables, then the project table is reread from the
            // database and replaces _gcClTable when a row is found.
            BandJxtb(_jxtbList);
            //从GcTz表中加载上一次用戶选定线下价的名称
            _gcClTable = DBAccess.GetGcClTableByGcId(_gcClTable.Gcid, "OV") ?? _gcClTable;
            // LAB8 holds the table update state of the reread row; only the value Completed
            // restores the saved name GC_JXTBN into the popup text, any other value leaves the
            // text as it is.
            string jxtbState = _gcClTable.ObjValue("LAB8");
            switch (jxtbState)
            {
                case "Completed"://在线调价表更新状态
                    SetPopXxjText(_gcClTable.ObjValue("GC_JXTBN"));
                    break;
                default:
                    break;
            }



        }

        /// <summary>
        /// 自动匹配调价表
        /// </summary>
        /// <param name="prices"></param>
        /// <param name="gcClTable"></param>
        /// <returns>Ture表示已经成功匹配选中且已下载，False表示需要点击选择</returns>
        private bool AutoMatchJxtb(IEnumerable<InfoPriceManage> prices, GcClTable gcClTable)
        {
            // Reads the row option_0 from the GCSL database and compares its VALUE with each
            // table's FileName; a match sets the popup to that table's Name and returns true, a
            // missing column or no matching table returns false.
            bool ret = false;

            //option_0 是否存在
            DBAccess access = new DBAccess();
            access.IDBFile = GcInfo.GetGcslPath();
            access.Sql = "select VALUE from GCSL where ID = 'option_0'";
            access.GetSqlTable();

            // The code takes a null Find result as "no VALUE column"; this guards the second Find
            // in the match below.
            if (null == access.GcTableCol.Find("VALUE"))
            {
                return ret;
            }

            var p = prices.FirstOrDefault(_t => _t.FileName == access.GcTableCol.Find("VALUE").m_ObjVal);

            if (null == p)
            {
                return ret;
            }
            SetPopXxjText(p.Name);

            return true;

        }
        /// <summary>
        /// 绑定调价表
        /// </summary>
        /// <param name="prices"></param>
        private void BandJxtb(IEnumerable<InfoPriceManage> prices)
        {
            //绑定年份
            List<string> lstYears = prices.Select(_t => _t.Year).Distinct().OrderByDescending(_t => int.Parse(_t)).ToList();
            // Years are distinct and sorted newest first by integer value, e.g. tables from 2019,
            // 2021 and 2019 give 2021, 2019; a Year that is not a number makes int.Parse throw.
            BandCbxEdit(cbxMouthFilter, lstYears);

            // Sets the picker's format and date range; it does nothing while the control has no
            // parent form.
            SetTimeControl();

        }
        /// <summary>
        /// 加载线下信息价。
        /// </summary>
        /// <param name="area"></param>
        /// <param name="county"></param>
        /// <param name="gcClTable"></param>
        private void LoadXxj(string area, string county, GcClTable gcClTable)
        {
            // Without a project table the list is not touched, so the previous items stay shown.
            if (gcClTable == null)
                return;

            // The cache file is huancun.dll in the folder built from the download folder, the area
            // and the county.
            var cachePath = Path.Combine(G.Param.UserConfig.GetConfigKeyValue(GcTzConfigItem.XxjFilePath),
                                area, county, "huancun.dll");
            var xxjFileItemsListFromCache = new ElementList<XxjFileItem>();
            if (File.Exists(cachePath))
                xxjFileItemsListFromCache = XxjFileItem.GetFromCache(cachePath);

            // An existing non-empty cache wins; otherwise XxjFileItem.GetAll supplies the items.
            var xxjFileItemsList = (xxjFileItemsListFromCache.Any()) ? xxjFileItemsListFromCache : XxjFileItem.GetAll();
            IEnumerable<InfoPrice> newLstBindedInfoPrice = null;
            var filterXxjFileItemList = xxjFileItemsList;

            // Each item is wrapped with the project table and the shared adjustment tables, so
            // _jxtbList should be loaded before this runs.
            var fileItemsList = filterXxjFileItemList.Select(p =>
                        InfoPrice.FromTotalItem(p, gcClTable, _jxtbList)).ToList();
            //对线下价Records赋值'
            BackgroundService.Default.SetAction(() => fileItemsList.ForEach(p => p.GetRecords()));//如果加载包就不处理，线下价记录作为默认值

            // Only items whose IsBinedItem is true are kept; the same set becomes both the full
            // list for filtering and the list box source.
            newLstBindedInfoPrice = fileItemsList.FindAll(p => p.IsBinedItem);

            _xxjFullList = newLstBindedInfoPrice;
            SetIlbDataSource(newLstBindedInfoPrice);
        }
        /// <summary>
        /// 设置图库数据源
        /// </summary>
        /// <param name="lstBindedInfoPrice"></param>
        private void SetIlbDataSource(IEnumerable<InfoPrice> lstBindedInfoPrice)
        {
            // DataSource is cleared before Items.Clear, since a bound list's items are owned by
            // the source; a null argument leaves the list empty.
            ilbXxjNames.DataSource = null;
            ilbXxjNames.Items.Clear();
            if (lstBindedInfoPrice == null) return;

            // Bound to a materialised List, so a deferred LINQ query passed in is run once here
            // and not again by the list box.
            ilbXxjNames.DataSource = lstBindedInfoPrice.ToList();
        }
        /// <summary>
        /// 取得指定地区的城市路径（新）
        /// </summary>
        /// <param name="area"></param>
        /// <returns></returns>
        private string GetCityDir(string area)
        {
            // Gives the CityArea description whenever the area is listed in cbxCity2 after the
            // first item; which city matched does not change the result, and a missing or first
            // item gives null.
            return cbxCity2.Properties.Items.IndexOf(area) != -1 && cbxCity2.Properties.Items.IndexOf(area) != 0
                ? GcTzConfigItem.CityArea.GetEnumDescription()
                : null;
        }
        /// <summary>
        /// 取得指定地区的城市路径（旧）
        /// </summary>
        /// <param name="area"></param>
        /// <returns></returns>
        private string GetOldCityDir(string area)
        {
            var index = cbxCity2.Properties.Items.IndexOf(area);

            // Uses the item's position to pick a config key: the item at index i reads the key i
            // steps after CityArea, e.g. index 2 reads CityArea + 2. Index 0, the CityArea0 entry
            // SetCbxEdit puts first, gives null.
            return -1 != index && 0 != index ?
                G.Param.UserConfig.GetConfigKeyValue((GcTzConfigItem)(GcTzConfigItem.CityArea + index)) : null;
        }


        private void LoadXxjNew(GcClTable gcClTable)
        {
            if (gcClTable == null)
                return;
            var strDir = G.Param.UserConfig.GetConfigKeyValue(GcTzConfigItem.XxjFilePath);

            // The file to fetch is the entry named by SRC_XXJNAME in filelist.xml under the
            // download folder; a missing entry or one already downloaded ends here.
            XxjFileItem fileitem = XxjFileItem.GetbyName(gcClTable.ObjValue("SRC_XXJNAME"), Path.Combine(strDir, "filelist.xml"));

            if (fileitem == null || fileitem.IsDownLoad()) return;


            // The download runs as a pool task stored in _xxjDownLoadTask, so the CheckOrWait
            // methods can wait on it.
            _xxjDownLoadTask = Task.Factory.StartNew(() =>
             {

                 if (fileitem.Download())//下载线下价成功
                 {
                     // The download runs on the worker thread; only a successful download loads
                     // the list, on the UI thread. A failed download loads nothing.
                     TryInvoke(() => LoadXxj(@"\" + G.Param.UserConfig.GetConfigKeyValue(GcTzConfigItem.ProvinceName) + @"\" + gcClTable.ObjValue("GC_CITY"), gcClTable.ObjValue("GC_COUNTY"), gcClTable));
                 }
             });
            // IsCompleted is read right after StartNew, so this branch runs only when the download
            // has already finished by then; otherwise cbxMachineSet keeps its text.
            if (_xxjDownLoadTask.IsCompleted)
            {

                _cancellationTokenSource.Cancel();//子线程执行完了，不需要执行定时任务啦。

                // Picks the project's item from the local list for the city shown in cbxCity2 and
                // shows its file name in the combo.
                InfoPrice xxj = _gcClTable.GetXxjItem(XxjFileItem.GetXxjLoadList(strDir, cbxCity2.Text, _jxtbList));
                cbxMachineSet.Text = xxj.FileItem.Name;

            }
        }

        string GetJxtbNameByXxj(IEnumerable<InfoPriceManage> prices, string name)
        {
            // Returns the first table whose Name equals name, so the result is the argument itself
            // when found and null when not.
            var info = prices.FirstOrDefault(p => p.Name == name);

            return info?.Name;
        }
        /// <summary>
        /// 检查调价表是否存在，存在返回true,不存在返回false,同时下载爬取的调价表。
        /// </summary>
        /// <returns></returns>
        public bool CheckJxtbExist(bool isShowDlg = true)
        {
            // Index 0 is treated like no selection; isShowDlg only decides whether the prompt
            // appears, the result is false either way.
            if (cbxMachineSet.SelectedIndex <= 0)
            {
                //若爬取的调价表没有选的话，则提示先选择。
                if (isShowDlg)
                    MessageBoxEx.Show(FindForm(), "请先选择调价表名称！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            // Convert.ToInt32 needs GC_JGB as a number string; a null value gives 0, which is
            // MyJgb.
            Jgb jgb = (Jgb)Convert.ToInt32(_gcClTable.ObjValue("GC_JGB"));
            //我的调价表,检查gctz表中的GC_JXTBN值是否存在值,且文件是否存在，存在返回true。
            if (jgb == Jgb.MyJgb)
            {
                string name = ((InfoPrice)cbxMachineSet.SelectedItem).Name;
                // For MyJgb the selected item's Name must equal the Name of a table read fresh by
                // GetAllJxtbList; a null result from that method counts as no tables.
                return (GetAllJxtbList() ?? new List<InfoPriceManage>()).Any(item => name == item.Name);
            }

            //在线调价表,先检查线下价文件是否存在且未经修改过，包里的文件如果没经过修改是要重新再抓取的。
            var strDir = G.Param.UserConfig.GetConfigKeyValue(GcTzConfigItem.XxjFilePath);
            // The county cache is ProvinceName, city text and GC_COUNTY joined under the download
            // folder, ending in huancun.dll.
            string xxjCountyDir = G.Param.UserConfig.GetConfigKeyValue(GcTzConfigItem.ProvinceName) + "\\" + cbxCity2.Text + "\\" + _gcClTable.ObjValue("GC_COUNTY");
            strDir = Path.Combine(strDir, xxjCountyDir, "huancun.dll");
            if (!File.Exists(strDir))
            {
                if (isShowDlg)
                {
                    // After OK, waits up to 15 s for a running price-file download; the method
                    // still returns false, so the caller has to check again.
                    if (MessageBoxEx.Show(FindForm(), "线下价文件缺失,请下载线下价!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information) == DialogResult.OK)
                    {
                        CheckOrWaitXxjDownLoads(15000);
                    }
                }
                return false;
            }
            strDir = G.Param.UserConfig.GetConfigKeyValue(GcTzConfigItem.XxjFilePath);
            string netName = ((InfoPrice)cbxMachineSet.SelectedItem).Name;
            // Scans all local price files for the city and keeps those whose FileItem.Name equals
            // the selected item's Name.
            var loadXxjList = XxjFileItem.GetXxjLoadList(strDir, cbxCity2.Text, _jxtbList).ToList();//抓取出来本地全部的线下价。

            var loadXxj = loadXxjList.Where(p => p.FileItem.Name == netName).ToList();

            var loadXxjName = loadXxj.Count > 0 ? loadXxj[0].FileItem.Name : null;
            if (loadXxjName == null)
            {
                if (isShowDlg)
                {
                    if (MessageBoxEx.Show(FindForm(), "线下价文件缺失,请下载线下价!", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        CheckOrWaitXxjDownLoads(15000);
                    }
                }
                return false;
            }
            //检查本地调价表是否为最新的。
            var jxtbName = loadXxj[0].LoadInfo.Info[7].Value;
            // The table name comes from entry 7 of the matched file's LoadInfo.Info; the check
            // passes only when _jxtbList has a table of that Name.
            var jxtbList = _jxtbList.Where(p => p.Name == jxtbName);
            if (!jxtbList.Any())
            {
                if (isShowDlg)
                {
                    if (MessageBoxEx.Show(FindForm(), "调价表缺失,请下载调价表!", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        //检查是否下载成功
                        CheckOrWaitJxtbDownLoads(15000);
                    }
                }
                return false;
            }
            // Reached only when the selection, the cache file, a local file of that name and its
            // table all exist.
            return true;
        }
        /// <summary>
        /// 后去机械台班选下拉框当前的值。
        /// </summary>
        /// <returns></returns>
        public string GetCbxMachineSetText2()
        {
            return cbxMachineSet.Text;
        }
        public InfoPrice GetCbxMachineSetSelectedItem()
        {
            if (cbxMachineSet.SelectedIndex == -1)
                return null;
            // Casts the item at the selected index to InfoPrice; -1 gives null.
            return (InfoPrice)cbxMachineSet.Items[cbxMachineSet.SelectedIndex];
        }
        public string GetPopXxjText()
        {
            return popXxj.Text;
        }
        public string GetcbxCity2Text()
        {
            return cbxCity2.Text;
        }
        public string GetcbxCounty2Text()
        {
            return cbxCounty2.Text;
        }

        /// <summary>
        /// 绑定cbx
        /// </summary>
        /// <param name="list"></param>
        public void BandCbxCity2(List<string> list)
        {
            cbxCity2.Properties.BeginUpdate();

            cbxCity2.Properties.Items.Clear();
            if (list == null)
            {
                cbxCity2.Properties.EndUpdate();
                return;
            }
            cbxCity2.Properties.Items.AddRange(list);
            cbxCity2.Properties.EndUpdate();
        }

        /// <summary>
        /// 绑定cbx
        /// </summary>
        /// <param name="list"></param>
        public void BandCbxCounty2(List<string> list)
        {
            cbxCounty2.Properties.BeginUpdate();

            cbxCounty2.Properties.Items.Clear();
            if (list == null)
            {
                cbxCounty2.Properties.EndUpdate();
                return;
            }
            cbxCounty2.Properties.Items.AddRange(list);
            cbxCounty2.Properties.EndUpdate();
        }
        /// <summary>
        /// 默认用户配置
        /// </summary>
        /// <param name="cbx"></param>
        /// <param name="cityOrCounty"></param>
        private void DefaultUserConfigSet(ComboBoxEdit cbx, GcTzConfigItem cityOrCounty)
        {
            // index is the position of cityOrCounty in GcTzConfigItem.Values, and the key read is
            // the one index steps after CityArea. When that value equals the current edit text and
            // is listed, it is selected; the second branch does the same with cityOrCounty's own
            // key, only when index is 0.
            int index = Array.IndexOf(GcTzConfigItem.Values, cityOrCounty);
            //默认城市
            if (G.Param.UserConfig.GetConfigKeyValue(GcTzConfigItem.CityArea + index) == cbx.EditText)
            {
                string str = G.Param.UserConfig.GetConfigKeyValue((GcTzConfigItem)(GcTzConfigItem.CityArea + index));
                if (!cbx.Properties.Items.Contains(str))
                    return;
                cbx.SelectedIndex = cbx.Properties.Items.IndexOf(str);
                return;
            }
            //设置用户之前保存的默认值
            if (index == 0 && G.Param.UserConfig.GetConfigKeyValue(cityOrCounty) == cbx.EditText)
            {
                string str = G.Param.UserConfig.GetConfigKeyValue(cityOrCounty);
                if (!cbx.Properties.Items.Contains(str))
                    return;
                cbx.SelectedIndex = cbx.Properties.Items.IndexOf(str);
            }
        }
        /// <summary>
        ///  设置默认值。
        /// </summary>
        /// <param name="city"></param>
        public void SetDefaultCity(string city = "")
        {
            // Sets the city text to the CityArea description, then the county text to its config
            // value.
            cbxCity2.Text = GcTzConfigItem.CityArea.GetEnumDescription();
            SetDefaultCounty();
        }
        public void SetDefaultCounty()
        {
            cbxCounty2.Text = G.Param.UserConfig.GetConfigKeyValue(GcTzConfigItem.CountyArea);
        }
        /// <summary>
        /// 重置一下 控制价选择的 界面。
        /// </summary>
        public void MyRefresh()
        {
            // Reloads the list for the city and county texts now shown; the refresh button and
            // both tab handlers call this.
            LoadXxj(cbxCity2.Text, cbxCounty2.Text, _gcClTable);
        }
        public void SetDefaultPopXxjCaption()
        {
            popXxj.Text = string.Format(@"请点击筛选调价表，进行选择");
        }
        public void SetPopXxjText(string str)
        {
            popXxj.Text = str;
        }
        public void SetCbxMachineSetText(string str)
        {
            cbxMachineSet.Text = str;
        }
        public int GetCbxMachineSetItemCount()
        {
            return cbxMachineSet.Items.Count;
        }
        public int GetCbxMachineSetSelectedIndex()
        {
            return cbxMachineSet.SelectedIndex;
        }
        /// <summary>
        /// 时间控件参数设置
        /// </summary>
        private void SetTimeControl()
        {
            // Local lookup of the form each call; the field _parentForm is not consulted.
            var _parentForm = FindForm();
            if (_parentForm == null)
                return;
            dtpFilter.Format = DateTimePickerFormat.Custom;
            dtpFilter.MinDate = DateTime.Parse("2008-01-01");
            // The latest date the picker allows depends on the form's horizontal DPI: 96 gives a
            // later maximum than any other value.
            dtpFilter.MaxDate = _parentForm.CreateGraphics().DpiX == 96 ? DateTime.Parse("2029-12-01") : DateTime.Parse("2028-11-11");
            dtpFilter.CustomFormat = "yyyy年MM月";
        }
        /// <summary>
        /// A lazy iterator: items are read and cast only while the caller enumerates, so it
        /// reflects the list box as it is at that time.
        /// </summary>
        public IEnumerable<InfoPrice> GetAllIlbXxjItems()
        {
            foreach (InfoPrice item in ilbXxjNames.Items)
            {

                yield return item;
            }
        }
        /// <summary>
        /// 设置编辑框
        /// </summary>
        private void SetCbxEdit()
        {
            // Fills cities only while the list is empty: the CityArea0 config value first, then
            // the names returned for the province with an empty city name.
            if (cbxCity2.Properties.Items.Count == 0)
                BandCbxCity2(new[] { G.Param.UserConfig.GetConfigKeyValue(GcTzConfigItem.CityArea0) }.Concat(XxjFileItem.GetCountyNamesByCityName(
                    G.Param.UserConfig.GetConfigKeyValue(GcTzConfigItem.XxjFilePath), G.Param.UserConfig.GetConfigKeyValue(GcTzConfigItem.ProvinceName), "")).ToList());
            // NullText is what the editors show while nothing is selected.
            cbxCity2.Properties.NullText = GcTzConfigItem.CityArea.GetEnumDescription();
            cbxCounty2.Properties.NullText = G.Param.UserConfig.GetConfigKeyValue(GcTzConfigItem.CountyArea);
        }


        /// <summary>
        /// 设置城市的默认值。
        /// </summary>
        private void SetCityDefaultValue()
        {
            // Applies the saved city only when it is one of the listed items.
            string cityConfig = G.Param.UserConfig.GetConfigKeyValue(GcTzConfigItem.CityArea);
            if (cbxCity2.Properties.Items.Contains(cityConfig))
            {
                DefaultUserConfigSet(cbxCity2, GcTzConfigItem.CityArea);
            }
        }
        private void cbxCity2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // -1 means the selection was cleared; only a real choice saves the city, refills
            // counties and clears the popup text and list, so items of the old city are not left
            // showing.
            if (cbxCity2.SelectedIndex != -1)
            {
                G.Param.UserConfig.SetConfigKeyValue(GcTzConfigItem.CityArea, cbxCity2.Text);
                AddCbxCounty2Items();
                popXxj.Text = null;
                ilbXxjNames.DataSource = null;
                ilbXxjNames.Items.Clear();
            }
        }
        /// <summary>
        /// 获取指定地区的县，去除市辖区。
        /// </summary>
        private void AddCbxCounty2Items()
        {
            // Counties are read from the download folder for the province and the city text.
            List<string> list = XxjFileItem.GetCountyNamesByCityName(
                G.Param.UserConfig.GetConfigKeyValue(GcTzConfigItem.XxjFilePath),
                 G.Param.UserConfig.GetConfigKeyValue(GcTzConfigItem.ProvinceName),
                cbxCity2.Text)
                .ToList();
            _countyIgnoreList.ForEach(possible => list.Remove(possible));
            BandCbxCounty2(list);
            // Clears the county before applying the saved default; the county handler ignores -1,
            // so this saves nothing.
            cbxCounty2.SelectedIndex = -1;
            SetCountyDefaultValue();
        }
        private void SetCountyDefaultValue()
        {
            string countyConfig = G.Param.UserConfig.GetConfigKeyValue(GcTzConfigItem.CountyArea);
            if (cbxCounty2.Properties.Items.Contains(countyConfig))
            {
                DefaultUserConfigSet(cbxCounty2, GcTzConfigItem.CountyArea);
            }
        }
        private void cbxCounty2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A real county choice closes the popup, saves the county to config and asks for a
            // table to be chosen again.
            if (cbxCounty2.SelectedIndex != -1)
            {
                ClosePopup();
                G.Param.UserConfig.SetConfigKeyValue(GcTzConfigItem.CountyArea, cbxCounty2.Text);
                SetPopXxjText(@"请点击筛选调价表，进行选择？");


            }
        }
        /// <summary>
        /// 关闭弹出
        /// </summary>
        private void ClosePopup()
        {
            popXxj.ClosePopup();
        }
        private void ilbXxjNames_DoubleClick(object sender, EventArgs e)
        {
            // The popup closes before the selection check, so a double-click with nothing selected
            // still closes it.
            ClosePopup();
            if (ilbXxjNames.SelectedIndex == -1)
                return;
            // The combo text becomes the item's ToString, whereas QueryResultValue uses its Name.
            cbxMachineSet.Text = ilbXxjNames.SelectedItem.ToString();
        }
        private void popXxj_QueryResultValue(object sender, QueryResultValueEventArgs e)
        {
            // Any exception here, such as a failed cast of the selected item, shows a message
            // instead of setting e.Value.
            try
            {
                if (ilbXxjNames.SelectedIndex == -1)
                    return;
                if (_parentForm == null)
                    _parentForm = FindForm();
                var selectedItem = (InfoPrice)ilbXxjNames.SelectedItem;

                // e.Value becomes the popup editor's value, so the editor shows the item's Name.
                e.Value = selectedItem.Name;
            }
            catch
            {
                MessageBoxEx.Show(FindForm(), @"请切换到相应选项卡来选择线下价", @"晨曦工程计价");
            }
        }
        private void tpJgb_SelectedPageIndexChanged(object sender, EventArgs e)
        {
            // Page indices map onto Jgb by value: 0 loads the local list, 1 opens the online-table
            // window; any other index only refreshes.
            int pageIndex = tpJgb.SelectedPageIndex;
            switch ((Jgb)pageIndex)
            {
                case Jgb.MyJgb:
                    ShowMyXxj();
                    break;
                case Jgb.WebJgb:
                    ShowWebXxj();
                    break;
            }
            // Reloads the list after either page; for WebJgb this runs after the window has
            // opened.
            MyRefresh();
        }
        private void tpJgb_SelectedPageChanging(object sender, SelectedPageChangingEventArgs e)
        {
            int pageIndex = tpJgb.SelectedPageIndex;
            switch ((Jgb)pageIndex)
            {
                case Jgb.MyJgb:
                    ShowMyXxj();
                    break;
                case Jgb.WebJgb:
                    ShowWebXxj();
                    break;
            }
            MyRefresh();
            // The popup is shown only when the reloaded list has items and closed otherwise.
            if (ilbXxjNames.ItemCount == 0)
                popXxj.ClosePopup();
            else
                popXxj.ShowPopup();
        }
        private void SetIlbFontColor()
        {
            // Marks each item by whether its file is downloaded; since this runs on every
            // DrawItem, drawing one item checks the files of all items.
            foreach (InfoPrice xxj in ilbXxjNames.Items)
            {
                xxj.IsReadWork = xxj.FileItem.IsDownLoad();
            }
        }
        private void ilbXxjNames_DrawItem(object sender, ListBoxDrawItemEventArgs e)
        {
            SetIlbFontColor();
            // Guards against an index past the end or -1 while the list is changing.
            if (e.Index >= ilbXxjNames.ItemCount || e.Index == -1)
                return;
            InfoPrice p = (InfoPrice)ilbXxjNames.Items[e.Index];
            // Downloaded items are drawn in the gray text colour, others in the normal control
            // text colour.
            Color fColor = p.IsReadWork ?
                SystemColors.GrayText : SystemColors.ControlText;

            e.Appearance.ForeColor = fColor;
        }
        private static bool IsAccessXxjPath(string path)
        {
            DirectoryInfo dirInfo;
            try
            {
                dirInfo = new DirectoryInfo(path);
                // The attribute flags are turned into text and searched for ReadOnly; any
                // exception, for example ArgumentNullException on a null path, gives false.
                return dirInfo.Attributes.ToString().IndexOf("ReadOnly", StringComparison.Ordinal) < 0;
            }
            catch (Exception)
            {
                return false;
            }
        }
        private void ChangeItemsInCbxCity2()
        {
            // When the CityArea description is not listed, item 0 is replaced by the CityArea0
            // config value; replacing item 0 needs a non-empty list.
            int index = cbxCity2.Properties.Items.IndexOf(GcTzConfigItem.CityArea.GetEnumDescription());
            if (index < 0)
            {
                cbxCity2.Properties.Items[0] = G.Param.UserConfig.GetConfigKeyValue(GcTzConfigItem.CityArea0);
            }
            // Removing and then re-adding moves the custom cities to the end of the list in config
            // order.
            RemoveItemsInCbxCity2();
            AddItemsInCbxCity2();
        }
        private void RemoveItemsInCbxCity2()
        {
            // Custom city keys start one step after CityArea: with CustomCityAreaSize 3 they are
            // CityArea + 1 to CityArea + 3; empty values are skipped.
            for (int i = 0; i < G.Param.CustomCityAreaSize; i++)
            {
                string city = G.Param.UserConfig.GetConfigKeyValue((GcTzConfigItem)(GcTzConfigItem.CityArea + (i + 1)));
                if (!string.IsNullOrEmpty(city))
                    cbxCity2.Properties.Items.Remove(city);
            }
        }
        private void AddItemsInCbxCity2()
        {
            var num = G.Param.CustomCityAreaSize;

            for (var i = 0; i < num; i++)
            {
                string cityConfig = G.Param.UserConfig.GetConfigKeyValue((GcTzConfigItem)(GcTzConfigItem.CityArea + (i + 1)));
                // A custom city is added only when not already present.
                if (!cbxCity2.Properties.Items.Contains(cityConfig))
                    cbxCity2.Properties.Items.Add(cityConfig);
            }


        }
        /// <summary>
        /// 改变选中的城市
        /// </summary>
        /// <param name="cityName"></param>
        /// <returns></returns>
        private string ChangeCityName(string cityName)
        {
            string cityReturnName;
            // Only the one listed name is mapped to another city; every other name passes through
            // unchanged.
            switch (cityName)
            {
                case "建瓯市":
                    cityReturnName = "南平市";
                    break;
                default:
                    cityReturnName = cityName;
                    break;
            }

            return cityReturnName;
        }

        /// <summary>
        /// 改变选中的县
        /// </summary>
        /// <returns></returns>
        private string ChangeCountyName(string cityNewName, string countyName)
        {
            string countyReturnName;

            switch (cityNewName)
            {
                case "莆田市":
                    // Only under this city is 市区 renamed; other counties and cities pass through
                    // unchanged.
                    countyReturnName = (countyName == "市区" ? @"荔城区" : countyName);
                    break;

                default:
                    countyReturnName = countyName;
                    break;
            }

            return countyReturnName;
        }


        private void ShowWebXxj()
        {
            string cityNewName;

            // Same city mapping as ChangeCityName, written inline.
            switch (cbxCity2.Text)
            {
                case "建瓯市":
                    cityNewName = "南平市";
                    break;
                default:
                    cityNewName = cbxCity2.Text;
                    break;
            }

            // With IsUseCountry the window also gets the county text; either way it opens modeless
            // with Show and this method returns at once.
            if (G.Param.IsUseCountry)
            {
                new SjtbForm(G.Param.UserConfig.GetConfigKeyValue(GcTzConfigItem.ProvinceName), cityNewName, cbxCounty2.Text).Show();

            }
            else
            {
                new SjtbForm(G.Param.UserConfig.GetConfigKeyValue(GcTzConfigItem.ProvinceName), cityNewName).Show();
            }
        }
        private void ShowMyXxj()
        {
            // Loads from the city and county texts, the same as the parameterless MyRefresh.
            LoadXxj(cbxCity2.Text, cbxCounty2.Text, _gcClTable);
        }
        private void LoadIlbDateByChoice()
        {
            int tbYear = (dtpFilter.Value.Year);
            // The year combo overrides the picker year when its text is a whole number. Example:
            // combo 2018 with the picker in May 2019 gives tbYear 2018 and jd 5, so only items of
            // year 2018 with quarter 5 or none pass.
            if (cbxMouthFilter.Text != String.Empty)
            {
                int yearNum = int.TryParse(cbxMouthFilter.Text, out yearNum) ? yearNum : -1;
                if (yearNum != -1)
                    tbYear = yearNum;
            }

            int jd = dtpFilter.Value.Month;
            IEnumerable<InfoPrice> xxjlist = ilbXxjNames.DataSource as IEnumerable<InfoPrice>;
            // The list box source acts as a gate: when it has been cleared, e.g. after a city
            // change, nothing is filtered.
            if (xxjlist == null)
                return;
            xxjlist = _xxjFullList ?? xxjlist;


            // This filters the full list last loaded by LoadXxj, so each change starts again
            // from that set.
            // Dates are compared as yyyyMMdd strings. Example: a picker value of 2019-05-10 gives
            // "20190510", and an item passes when ls_fulldate_en is not later than that,
            // ls_tb_fulldate_en is not earlier, and ls_end_date is blank or later. A non-numeric
            // ls_tb_year or ls_tb_quarter makes int.Parse throw.
            SetIlbDataSource(from i in xxjlist
                             where int.Parse(i.FileItem.ls_tb_year) == tbYear //年份
                            && (string.IsNullOrEmpty(i.FileItem.ls_tb_quarter) ? true : int.Parse(i.FileItem.ls_tb_quarter) == jd)//季度
                            && i.FileItem.ls_fulldate_en.CompareTo(dtpFilter.Value.ToString("yyyyMMdd")) <= 0
                            && (String.IsNullOrEmpty(i.FileItem.ls_end_date) ? true : (i.FileItem.ls_end_date.CompareTo(dtpFilter.Value.ToString("yyyyMMdd")) > 0))
                            && i.FileItem.ls_tb_fulldate_en.CompareTo(dtpFilter.Value.ToString("yyyyMMdd")) >= 0
                            select i
                            );
            //线下价信息价
            XxjFileItem.SaveAlreadLoadedXxjInfo(cbxCity2.Text.Replace("市", ""), _gcClTable.ObjValue("GC_COUNTY"), XxjFileItem.GetCityDir(_gcClTable.ObjValue("GC_CITY")));
            // This and the save above store the loaded-file info, one with and one without the
            // city directory, using the city text with every 市 character removed.
            XxjFileItem.SaveAlreadLoadedXxjInfoOld(cbxCity2.Text.Replace("市", ""), _gcClTable.ObjValue("GC_COUNTY"));
        }
        /// <summary>
        /// 选中年份触发的动作
        /// 需要注意的是，点击月份还要保留年份的数据
        /// </summary>
        private void cbxMouthFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Filters with the new year text; the picker month and date still apply.
            LoadIlbDateByChoice();
        }


        private void dtpFilter_ValueChanged(object sender, EventArgs e)
        {


            // Month and year are read back from the picker's text, not from Value.
            int monthFilter = DateTime.Parse(dtpFilter.Text).Month;

            cbxMouthFilter.Text = Convert.ToString(DateTime.Parse(dtpFilter.Text).Year);

            // Months 1 to 3 move the year combo back one year, months 4 to 12 keep the picker
            // year. Example: February 2020 sets 2019, April 2020 sets 2020. Month 3 and months 1
            // to 2 take different cases with the same effect.
            switch (monthFilter >= 4 ? 1 : monthFilter >= 3 ? 0 : 2)
            {
                case 0:
                    cbxMouthFilter.Text = Convert.ToString(int.Parse(cbxMouthFilter.Text) - 1);
                    break;
                case 2:
                    cbxMouthFilter.Text = Convert.ToString(int.Parse(cbxMouthFilter.Text) - 1);
                    break;
                default:
                    break;
            }
            LoadIlbDateByChoice();
        }
        /// <summary>
        /// 获取jgb当前value
        /// </summary>
        /// <returns></returns>
        public int GetTpJgbSelectedPageIndex()
        {
            return tpJgb.SelectedPageIndex;
        }
        public Task XxjDownLoadTask
        {
            get
            {
                return _xxjDownLoadTask;
            }
        }
        /// <summary>
        /// 提前爬取线下价
        /// </summary>
        private void DownLoadXxjEarlier()
        {
            // Empty city or county text means nothing is fetched.
            if (cbxCity2.Text == "" || cbxCounty2.Text == "")
                return;
            var strDir = G.Param.UserConfig.GetConfigKeyValue(GcTzConfigItem.XxjFilePath);

            var cs = new CancellationTokenSource();
            // cs cancels itself after 5 seconds; passed to StartNew it only stops the task from
            // starting, and inside the task it is linked to _xxjCancelSource.
            cs.CancelAfter(5000);
            _xxjDownLoadTask = Task.Factory.StartNew(() =>
            {

                string cityNewName;

                // Same city mapping as ShowWebXxj.
                switch (cbxCity2.Text)
                {
                    case "建瓯市":
                        cityNewName = "南平市";
                        break;
                    default:
                        cityNewName = cbxCity2.Text;
                        break;
                }
                var XxjItemList = XxjFileItem.GetXxjLoadList(strDir, cityNewName, _jxtbList).ToList();

                string countyNewName = null;
                // Listed county names look up the 市区 items, 延平区 is looked up under 南平市, and any
                // other county under the mapped city.
                switch (cbxCounty2.Text)
                {
                    case "赤湾":
                    case "蛇口":
                    case "妈湾":
                    case "后海":
                    case "桃花":
                    case "东角头":
                    case "建瓯市":
                        countyNewName = "市区";
                        XxjItemList = XxjFileItem.GetXxjLoadList(strDir, cityNewName, _jxtbList).ToList().Where(p => p.FileItem.cou_name == countyNewName).ToList();

                        // XxjItemList[0] on an empty filtered list throws, which faults this task;
                        // a null Name ends it without a download.
                        if (XxjItemList[0].FileItem.Name == null)
                            return;
                        _xxjCancelSource = new CancellationTokenSource();

                        // Starts a download at once and stores it in _xxjDownLoadTask, so the
                        // field no longer refers to this outer task.
                        _xxjDownLoadTask = XxjItemList[0].FileItem.DownloadAsync(_xxjCancelSource.Token);

                        break;
                    // This case starts its download inside the switch and leaves countyNewName
                    // null, so the block after the switch starts nothing more.
                    case "延平区":


                        //如果将在线调价表中的延平区重新命名为建瓯市，打开项目出现线下价项产品名和调价表丢失的情况，这里进行修改以应对这种影响.
                        //线下价名移到LoadXxj()，调价表其实是自动匹配的，匹配错误是线上线下价名相同造成的
                        XxjItemList = XxjFileItem.GetXxjLoadList(strDir, "南平市", _jxtbList).ToList().Where(p => p.FileItem.cou_name == "延平区").ToList();

                        if (XxjItemList[0].FileItem.Name == null)
                            return;
                        _xxjCancelSource = new CancellationTokenSource();
                        _xxjDownLoadTask = XxjItemList[0].FileItem.DownloadAsync(_xxjCancelSource.Token);

                        break;
                    default:
                        countyNewName = cbxCounty2.Text;
                        //如果将在线调价表中的延平区重新命名为建瓯市，打开项目出现线下价项产品名和调价表丢失的情况，这里进行修改以应对这种影响.
                        //线下价名移到LoadXxj()，调价表其实是自动匹配的，匹配错误是线上线下价名相同造成的
                        XxjItemList = XxjFileItem.GetXxjLoadList(strDir, cityNewName, _jxtbList).ToList().Where(p => p.FileItem.cou_name == countyNewName).ToList();

                        // For other counties no download starts inside the switch; the one after
                        // it is the only one.
                        if (XxjItemList[0].FileItem.Name == null)
                            return;

                        break;
                }
                // A fresh source each run replaces the one in the field.
                _xxjCancelSource = new CancellationTokenSource();
                if (!String.IsNullOrEmpty(countyNewName))
                {
                    // When cs fires after 5 s, the callback cancels whatever source
                    // _xxjCancelSource holds at that time.
                    cs.Token.Register(() => _xxjCancelSource.Cancel());
                    var downloadHandle = XxjItemList[0].FileItem.DownloadAsync(_xxjCancelSource.Token);
                    // Blocks this worker until the new download or the task in _xxjDownLoadTask
                    // completes, whichever is first.
                    Task.WaitAny(downloadHandle, _xxjDownLoadTask);
                    // cs is disposed only when the download finished; after a timeout it is left
                    // to its timer.
                    if (downloadHandle.IsCompleted)
                        cs.Dispose();
                }
            }, cs.Token);

        }
        /// <summary>
        /// 提前爬此线下价项的前置线下价
        /// </summary>
        private bool DownLoadXxjEarlier(string xxjName)
        {
            // Runs the same steps as the parameterless overload; returns false without starting
            // anything when the city or county text is empty, and true as soon as the task is
            // queued, before any download result is known.
            var strDir = G.Param.UserConfig.GetConfigKeyValue(GcTzConfigItem.XxjFilePath);

            if (cbxCity2.Text == "" || cbxCounty2.Text == "")
                return false;

            var cs = new CancellationTokenSource();
            cs.CancelAfter(5000);
            _xxjDownLoadTask = Task.Factory.StartNew(() =>
            {
                string cityNewName;

                switch (cbxCity2.Text)
                {
                    case "建瓯市":
                        cityNewName = "南平市";
                        break;
                    default:
                        cityNewName = cbxCity2.Text;
                        break;
                }
                var XxjItemList = XxjFileItem.GetXxjLoadList(strDir, cityNewName, _jxtbList).ToList();

                string countyNewName = null;
                switch (cbxCounty2.Text)
                {
                    case "赤湾":
                    case "蛇口":
                    case "妈湾":
                    case "后海":
                    case "桃花":
                    case "东角头":
                    case "建瓯市":
                        countyNewName = "市区";
                        XxjItemList = XxjFileItem.GetXxjLoadList(strDir, cityNewName, _jxtbList).ToList().Where(p => p.FileItem.cou_name == countyNewName).ToList();

                        if (XxjItemList[0].FileItem.Name == null)
                            return;
                        _xxjCancelSource = new CancellationTokenSource();

                        _xxjDownLoadTask = XxjItemList[0].FileItem.DownloadAsync(_xxjCancelSource.Token);

                        break;
                    case "延平区":


                        //如果将在线调价表中的延平区重新命名为建瓯市，打开项目出现线下价项产品名和调价表丢失的情况，这里进行修改以应对这种影响.
                        //线下价名移到LoadXxj()，调价表其实是自动匹配的，匹配错误是线上线下价名相同造成的
                        XxjItemList = XxjFileItem.GetXxjLoadList(strDir, "南平市", _jxtbList).ToList().Where(p => p.FileItem.cou_name == "延平区").ToList();

                        if (XxjItemList[0].FileItem.Name == null)
                            return;
                        _xxjCancelSource = new CancellationTokenSource();
                        _xxjDownLoadTask = XxjItemList[0].FileItem.DownloadAsync(_xxjCancelSource.Token);

                        break;
                    default:
                        countyNewName = cbxCounty2.Text;
                        //如果将在线调价表中的延平区重新命名为建瓯市，打开项目出现线下价项产品名和调价表丢失的情况，这里进行修改以应对这种影响.
                        //线下价名移到LoadXxj()，调价表其实是自动匹配的，匹配错误是线上线下价名相同造成的
                        XxjItemList = XxjFileItem.GetXxjLoadList(strDir, cityNewName, _jxtbList).ToList().Where(p => p.FileItem.cou_name == countyNewName).ToList();

                        if (XxjItemList[0].FileItem.Name == null)
                            return;

                        break;
                }
                _xxjCancelSource = new CancellationTokenSource();
                if (!String.IsNullOrEmpty(countyNewName))
                {
                    cs.Token.Register(() => _xxjCancelSource.Cancel());
                    var downloadHandle = XxjItemList[0].FileItem.DownloadAsync(_xxjCancelSource.Token);
                    Task.WaitAny(downloadHandle, _xxjDownLoadTask);
                    if (downloadHandle.IsCompleted)
                        cs.Dispose();
                }
            }, cs.Token);
            return true;

        }
        /// <summary>
        /// 提前爬取调价表
        /// </summary>
        private void DownLoadJxtbEarlier(string jxtbName)
        {
            // When _jxtbList is empty, GetAllJxtbList is read once here for the count and again
            // below to fill the list.
            var numbers = (_jxtbList == null || !_jxtbList.Any()) ? (GetAllJxtbList()?.Count ?? 0) : _jxtbList.Count;
            
            if (_jxtbList == null || numbers == 0)

                _jxtbList = GetAllJxtbList();
            //刷新最新的调价表
            InfoPriceManage.SaveJxtbJson(_jxtbList);
            // The JSON save above runs even when the list is null; in that case nothing is
            // downloaded.
            if (_jxtbList == null)
                return;
            List<InfoPriceManage> downloadList;
            // With no name given, tables named like the popup text are fetched; Download runs on
            // the calling thread, one table after another.
            if(jxtbName == null)
            downloadList = _jxtbList.Where(_t => _t.Name == popXxj.Text).ToList();
            else
                downloadList = _jxtbList.Where(_t => _t.Name == jxtbName).ToList();
            foreach (InfoPriceManage p in downloadList)
                p.Download();
        }
        private void popXxj_Closed(object sender, ClosedEventArgs e)
        {
            _isCloseIlb = true;
        }
        public bool CheckOrWaitXxjDownLoads(int millisecondsTimeout = 15000)
        {
            bool ret = false;
            // No price-file download was ever started: returns at once without waiting.
            if (_xxjDownLoadTask == null) return ret;
            try
            {
                // Signals the early download's token before waiting; any exception from Cancel is
                // swallowed.
                if (_xxjCancelSource != null)
                    _xxjCancelSource.Cancel();
            }
            catch (Exception e)
            {

                e.ToString();
            }
            CheckOrWaitDownLoads(millisecondsTimeout);//等待线下价和调价表都下载完毕再进行下一步操作。
            return ret;
        }
        public bool CheckOrWaitJxtbDownLoads(int millisecondsTimeout = 15000)
        {
            bool ret = false;
            // Waits only when a table download has been recorded.
            if (_jxtbDownLoadTask == null) return ret;
            CheckOrWaitDownLoads(millisecondsTimeout);//等待线下价和调价表都下载完毕再进行下一步操作。
            return ret;
        }
        private void CheckOrWaitDownLoads(int millisecondsTimeout = 15000)
        {
            List<Task> task = new List<Task>();
            // A new source per call; cancelling it after WaitAny ends this call's timer tasks.
            // LoadXxjNew also cancels whatever source this field holds.
            _cancellationTokenSource = new CancellationTokenSource();
            // Only a task in Running status is waited on, and each gets a companion timer task so
            // WaitAny cannot block longer than the timeout.
            if (_xxjDownLoadTask != null && _xxjDownLoadTask.Status == TaskStatus.Running)
            {
                task.Add(_xxjDownLoadTask);

                // The timer sleeps in 100 ms steps: 15000 ms gives 150 steps, about 15 s, and it
                // stops sooner once the source is cancelled.
                int sleepCount = millisecondsTimeout / 100;
                Task sleepTask = Task.Factory.StartNew(() =>
                {
                    while (sleepCount-- > 0)
                    {
                        if (_cancellationTokenSource.IsCancellationRequested)
                            break;
                        Thread.Sleep(100);
                    }
                }, _cancellationTokenSource.Token);
                task.Add(sleepTask);



            }
            if (_jxtbDownLoadTask != null && _jxtbDownLoadTask.Status == TaskStatus.Running)
            {
                task.Add(_jxtbDownLoadTask);
                int sleepCount = millisecondsTimeout / 100;
                Task sleepTask = Task.Factory.StartNew(() =>
                {
                    while (sleepCount-- > 0 && !_cancellationTokenSource.IsCancellationRequested)
                        Thread.Sleep(100);
                }, _cancellationTokenSource.Token);
                task.Add(sleepTask);
            }
            // These messages use the statuses before any waiting: one task faulted while the other
            // finished or faulted, or one faulted while the other still runs.
            if (_xxjDownLoadTask != null && _jxtbDownLoadTask != null &&
                     ((_xxjDownLoadTask.Status == TaskStatus.Faulted && _jxtbDownLoadTask.Status == TaskStatus.RanToCompletion) ||
                      (_xxjDownLoadTask.Status == TaskStatus.RanToCompletion && _jxtbDownLoadTask.Status == TaskStatus.Faulted) ||
                      (_xxjDownLoadTask.Status == TaskStatus.Faulted && _jxtbDownLoadTask.Status == TaskStatus.Faulted)))
            {
                MessageBoxEx.Show(FindForm(), "线下价文件下载失败,调价表已下载！");
            }
            else if (_xxjDownLoadTask != null && _jxtbDownLoadTask != null &&
                   _xxjDownLoadTask.Status == TaskStatus.Faulted &&
                   _jxtbDownLoadTask.Status == TaskStatus.Running)
            {
                MessageBoxEx.Show(FindForm(), "线下价文件下载失败,调价表正在下载！");

            }
            else if (_xxjDownLoadTask != null && _jxtbDownLoadTask != null &&
             _xxjDownLoadTask.Status == TaskStatus.Running &&
             _jxtbDownLoadTask.Status == TaskStatus.Faulted)
            {
                MessageBoxEx.Show(FindForm(), "调价表下载失败,线下价文件正在下载！");
            }


            // WaitAny returns as soon as any download or timer ends, so with both downloads
            // running the first to end releases the caller.
            if (task.Count > 0)
                Task.WaitAny(task.ToArray());
            // Stops the timers still running.
            _cancellationTokenSource.Cancel();
            // Faults are reported again after the wait, so a fault already seen before waiting can
            // produce two messages.
            if (_xxjDownLoadTask != null && _xxjDownLoadTask.Status == TaskStatus.Faulted)
            {
                MessageBoxEx.Show(FindForm(), "线下价文件下载失败,请重新下载！");
            }
            if (_jxtbDownLoadTask != null && _jxtbDownLoadTask.Status == TaskStatus.Faulted)
            {
                MessageBoxEx.Show(FindForm(), "调价表文件下载失败,请重新下载！");
            }

        }
        /// <summary>
        /// 检查调价表和线下价是否存在，若不存在则下载，提示等待。若存在且处于下载中状态，则等待。close 时提示下载成功。
        /// </summary>
        /// <param name="isShowDlg"></param>
        /// <returns></returns>
        public bool CheckExistSelectXxjOrJxtb(bool doTryDown, bool isShowDlg = true)
        {
            string statusText = string.Empty;
            string mybastr = string.Empty;
            // A silent first check; a failure only adds a status line.
            if (!CheckJxtbExist(false))
            {
                statusText = @"检查调价表是否存在...";
            }
            //等待线下价、调价表下载结束
            CheckOrWaitXxjDownLoads();
            // Waits for running price-file and table downloads before the checks below.
            CheckOrWaitJxtbDownLoads();
            //检查线下价是否存在
            Jgb jgb = _gcClTable == null ? Jgb.WebJgb : (Jgb)Convert.ToInt32(_gcClTable.ObjValue("GC_JGB"));
            // MyJgb skips the file checks and shows dialogs regardless of isShowDlg.
            if (jgb == Jgb.MyJgb) return CheckJxtbExist(true);
            string strDir = G.Param.UserConfig.GetConfigKeyValue(GcTzConfigItem.XxjFilePath);
            // Without a project table, a recursive search for any huancun.dll in the download
            // folder decides whether the file status line is added.
            if (_gcClTable == null)
            {
                if (Directory.Exists(strDir))
                {
                    FileInfo[] s = new DirectoryInfo(strDir).GetFiles("huancun.dll", SearchOption.AllDirectories);
                    if (s.Length > 0)
                    {
                        ;
                    }
                    else
                        mybastr = "fds";
                }
            }
            else if (File.Exists(_gcClTable.ObjValue("GC_XXJ")))
            {
                statusText = @"检查线下价是否存在...";
            }

            // Any status text makes the thread sleep 1.5 s before the final check.
            if (mybastr != string.Empty)
                statusText += (statusText == string.Empty ? string.Empty : Environment.NewLine) + @"检查线下价是否存在...";

            //等待检查
            if (statusText != string.Empty)
                Thread.Sleep(1500);
            // The final check shows its dialogs only when isShowDlg is true.
            bool ret = CheckJxtbExist(isShowDlg);
            if (!ret)
            {


                if (isShowDlg)
                {
                    MessageBoxEx.Show(Form.ActiveForm, @"调价表或线下价文件缺失!", @"提示");

                    // Without a project table, table fetching starts and a background loop rereads
                    // the tables until some appear; the method returns true at once, before any
                    // result.
                    if (_gcClTable == null)
                    {
                        DownLoadJxtbEarlier(null);
                        CancellationTokenSource _cancellationTokenSource1 = new CancellationTokenSource();
                        // The OnlyOnFaulted continuation has an empty body, so a fault in the
                        // loop, e.g. _jxtbList null when Count is read, ends the task without a
                        // message.
                        Task.Factory.StartNew(() =>
                        {
                            // Up to 500 rounds of 10 s, about 83 minutes, each rereading the
                            // tables and saving them to JSON.
                            int count = 500;
                            while (_jxtbList.Count == 0)
                            {
                                if (_cancellationTokenSource1.IsCancellationRequested) return;
                                if (count-- == 0) return;//超出计数器的话，跳出来，不抛出异常。
                                Thread.Sleep(10000);

                                _jxtbList = GetAllJxtbList();
                                InfoPriceManage.SaveJxtbJson(_jxtbList);
                            }
                            // Tables found: save, then on the UI thread bind them, give
                            // CompileForm its own copy via ToList and start fetching the item
                            // named in cbxMachineSet.
                            if (_jxtbList.Count > 0)
                            {
                                //保存调价表到指定文件
                                InfoPriceManage.SaveJxtbJson(_jxtbList);
                                _cancellationTokenSource1.Cancel();
                                //若爬到的调价表数量大于0，则调用加载产品表.
                                TryInvoke(() =>
                                {
                                    LoadJxtb();
                                    CompileForm.Instance.InfoPriceManageList = _jxtbList.ToList();

                                    //下载过程中如果出现线下价文件丢失，可能是检查到了要下载的线下价已经存在，提前结束。
                                    //检查调价表时，要进行线下价是否下载到齐的检查，不然之前下载的调价表数据会覆盖现在下载的。
                                    if (!CheckOrWaitXxjDownLoads())
                                        return;
                                    // Without filelist.xml there is nothing to look the item up
                                    // in, so no download starts.
                                    if (!File.Exists(Path.Combine(strDir, "filelist.xml"))) return;

                                    XxjFileItem fileitem = XxjFileItem.GetbyName(cbxMachineSet.Text, Path.Combine(strDir, "filelist.xml"));

                                    // A missing or already downloaded item ends the chain.
                                    if (fileitem == null || fileitem.IsDownLoad()) return;


                                    _xxjDownLoadTask = Task.Factory.StartNew(() =>
                                    {
                                        if (fileitem.Download())
                                        {
                                            LoadXxj(@"\" + G.Param.UserConfig.GetConfigKeyValue(GcTzConfigItem.ProvinceName) + @"\" + cbxCity2.Text, popXxj.Text, _gcClTable);

                                        }
                                    }); return;
                                });
                            }

                        }).ContinueWith((t) =>
                        {
                        }, TaskContinuationOptions.OnlyOnFaulted);
                        return true;
                    }
                    else
                    {
                        // With a project table, doTryDown starts the single-file download through
                        // LoadXxjNew on the UI thread; without it the false result is returned.
                        if (doTryDown)
                        {
                            if (InvokeRequired)
                                Invoke(new Action<GcClTable>(LoadXxjNew), _gcClTable);
                            else
                                LoadXxjNew(_gcClTable);
                        }
                        else
                        {
                            return ret;
                        }
                    }
                }
            }
            // false whenever the final check failed, except on the no-table path above, which
            // returns true.
            return ret;
        }

        /// <summary>
        /// 后去机械台班选下拉框当前的值。
        /// </summary>
        /// <returns></returns>
        public InfoPrice GetIlbItem()
        {
            // Reads cbxMachineSet the same way as GetCbxMachineSetSelectedItem; -1 gives null.
            if (cbxMachineSet.SelectedIndex == -1)
            {
                return null;
            }

            return (InfoPrice)cbxMachineSet.Items[cbxMachineSet.SelectedIndex];
        }
        #endregion
        /// <summary>
        /// 提取公用方法
        /// 获取调价表，包括网络调价表和本地调价表
        /// </summary>
        /// <returns></returns>
        private List<InfoPriceManage> GetAllJxtbList()
        {
            // A missing local table folder gives null, which callers treat as no tables.
            string strDir = G.Param.UserConfig.GetConfigKeyValue(GcTzConfigItem.LocalJxtbPath);
            if (!Directory.Exists(strDir))
                return null;
            DirectoryInfo d = new DirectoryInfo(strDir);
            // Searched in all subfolders; with several matches, the one read is the first in the
            // order GetFiles returns.
            FileInfo[] fileInfos = d.GetFiles("jxtb.json", SearchOption.AllDirectories);
            // No JSON file: the tables come from the GCSL database instead.
            if (fileInfos.Length == 0)
                return InfoPriceManage.GetJxtbList(GcInfo.GetGcslPath());
            // Attributes are reset to Normal before reading, clearing flags such as ReadOnly on
            // the file.
            fileInfos[0].Attributes = FileAttributes.Normal;
            return InfoPriceManage.GetJxtbResult(fileInfos[0].FullName).ToList();
        }

        /// <summary>
        /// 没选择线下价: loads the price-adjustment tables and the county's information prices, and fetches
        /// the county's file ahead.
        /// </summary>
        private void RunProcess()
        {
            // LoadJxtb runs first so the shared tables exist before LoadXxj wraps items with them
            // and before the early download passes them to GetXxjLoadList.
            LoadJxtb();
            ShowMyXxj();
            DownLoadXxjEarlier();
        }

        /// <summary>
        /// 选了线下价: as RunProcess, fetching ahead the file chosen.
        /// </summary>
        private void RunProcessWhenSelectedSomeItem()
        {
            LoadJxtb();
            ShowMyXxj();
            // Passes the combo text and returns without waiting for the download.
            DownLoadXxjEarlier(cbxMachineSet.Text);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unsubscribes FilesChanged before the components are disposed.
                UnInit();
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the child controls: popDetial holds the tab pane and the list box and serves as
        /// popXxj's popup, the first tab page holds the year combo and the picker, and button1
        /// reloads the list through MyRefresh.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label9 = new Label();
            this.label10 = new Label();
            this.cbxCity2 = new ComboBoxEdit();
            this.cbxCounty2 = new ComboBoxEdit();
            this.cbxMachineSet = new ComboBox();
            this.popXxj = new PopupContainerEdit();
            this.popDetial = new PopupContainerControl();
            this.ilbXxjNames = new ImageListBoxControl();
            this.dtpFilter = new DateTimePicker();
            this.cbxMouthFilter = new ComboBoxEdit();
            this.tpJgb = new TabPane();
            this.tbpMyjgb = new TabNavigationPage();
            this.tbpWebjgb = new TabNavigationPage();
            this.button1 = new Button();
            this.popDetial.SuspendLayout();
            this.tpJgb.SuspendLayout();
            this.SuspendLayout();
            //
            // label9
            //
            this.label9.AutoSize = true;
            this.label9.Location = new Point(8, 12);
            this.label9.Name = "label9";
            this.label9.Text = "地区：";
            //
            // cbxCity2
            //
            this.cbxCity2.Location = new Point(56, 8);
            this.cbxCity2.Name = "cbxCity2";
            this.cbxCity2.Size = new Size(120, 20);
            this.cbxCity2.SelectedIndexChanged += new EventHandler(this.cbxCity2_SelectedIndexChanged);
            //
            // cbxCounty2
            //
            this.cbxCounty2.Location = new Point(182, 8);
            this.cbxCounty2.Name = "cbxCounty2";
            this.cbxCounty2.Size = new Size(120, 20);
            this.cbxCounty2.SelectedIndexChanged += new EventHandler(this.cbxCounty2_SelectedIndexChanged);
            //
            // label10
            //
            this.label10.AutoSize = true;
            this.label10.Location = new Point(8, 40);
            this.label10.Name = "label10";
            this.label10.Text = "信息价：";
            //
            // popXxj
            //
            this.popXxj.Location = new Point(56, 36);
            this.popXxj.Name = "popXxj";
            this.popXxj.Properties.PopupControl = this.popDetial;
            this.popXxj.Size = new Size(246, 20);
            this.popXxj.QueryResultValue += new QueryResultValueEventHandler(this.popXxj_QueryResultValue);
            this.popXxj.Closed += new ClosedEventHandler(this.popXxj_Closed);
            //
            // cbxMachineSet
            //
            this.cbxMachineSet.DropDownStyle = ComboBoxStyle.DropDown;
            this.cbxMachineSet.Location = new Point(56, 64);
            this.cbxMachineSet.Name = "cbxMachineSet";
            this.cbxMachineSet.Size = new Size(246, 20);
            //
            // button1
            //
            this.button1.Location = new Point(308, 63);
            this.button1.Name = "button1";
            this.button1.Size = new Size(60, 23);
            this.button1.Text = "刷新";
            this.button1.Click += (sender, e) => MyRefresh();
            //
            // popDetial
            //
            this.popDetial.Controls.Add(this.ilbXxjNames);
            this.popDetial.Controls.Add(this.tpJgb);
            this.popDetial.Name = "popDetial";
            this.popDetial.Size = new Size(360, 260);
            this.popDetial.Visible = false;
            //
            // tpJgb
            //
            this.tpJgb.Controls.Add(this.tbpMyjgb);
            this.tpJgb.Controls.Add(this.tbpWebjgb);
            this.tpJgb.Dock = DockStyle.Top;
            this.tpJgb.Height = 56;
            this.tpJgb.Name = "tpJgb";
            this.tpJgb.SelectedPageIndexChanged += new EventHandler(this.tpJgb_SelectedPageIndexChanged);
            this.tpJgb.SelectedPageChanging += new SelectedPageChangingEventHandler(this.tpJgb_SelectedPageChanging);
            //
            // tbpMyjgb
            //
            this.tbpMyjgb.Controls.Add(this.cbxMouthFilter);
            this.tbpMyjgb.Controls.Add(this.dtpFilter);
            this.tbpMyjgb.Caption = "本地信息价";
            this.tbpMyjgb.Name = "tbpMyjgb";
            //
            // tbpWebjgb
            //
            this.tbpWebjgb.Caption = "在线调价表";
            this.tbpWebjgb.Name = "tbpWebjgb";
            //
            // cbxMouthFilter
            //
            this.cbxMouthFilter.Location = new Point(4, 4);
            this.cbxMouthFilter.Name = "cbxMouthFilter";
            this.cbxMouthFilter.Size = new Size(80, 20);
            this.cbxMouthFilter.SelectedIndexChanged += new EventHandler(this.cbxMouthFilter_SelectedIndexChanged);
            //
            // dtpFilter
            //
            this.dtpFilter.Format = DateTimePickerFormat.Custom;
            this.dtpFilter.CustomFormat = "yyyy年MM月";
            this.dtpFilter.Location = new Point(90, 4);
            this.dtpFilter.Name = "dtpFilter";
            this.dtpFilter.Size = new Size(110, 21);
            this.dtpFilter.ValueChanged += new EventHandler(this.dtpFilter_ValueChanged);
            //
            // ilbXxjNames
            //
            this.ilbXxjNames.Dock = DockStyle.Fill;
            this.ilbXxjNames.Name = "ilbXxjNames";
            this.ilbXxjNames.DoubleClick += new EventHandler(this.ilbXxjNames_DoubleClick);
            this.ilbXxjNames.DrawItem += new ListBoxDrawItemEventHandler(this.ilbXxjNames_DrawItem);
            //
            // XxjFilesControl
            //
            this.Controls.Add(this.popDetial);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.cbxMachineSet);
            this.Controls.Add(this.popXxj);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.cbxCounty2);
            this.Controls.Add(this.cbxCity2);
            this.Controls.Add(this.label9);
            this.Name = "XxjFilesControl";
            this.Size = new Size(376, 96);
            this.popDetial.ResumeLayout(false);
            this.tpJgb.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
