 /*
  * A MEF-exported controller that links a project document to its list view models and exports
  * that data to Excel and XML. Run subscribes to PropertyChanged on four view models and installs
  * a one-shot ZYSLCommand, and Shutdown removes those subscriptions. Catalog changes go through
  * OnCatalogChanged into the deferred GetXmItems and GetClItems iterators. ExportExcel collects
  * rows from a ZYCLItemListView, removes duplicates, reorders them with RemoveSameZyItem, builds a
  * numbered DataTable and writes it through Excel interop. ExportXml either fills the template
  * file (ZcXmlTb) or builds a fresh GCZJZC tree inside XmlResult, and every XML helper writes
  * decimals with the "0.#####" format.
  */
 using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Input;
using System.Xml;
using System.Xml.Linq;
using System.ComponentModel.Composition;

using QB.Core.ViewModels;
using QB.Fx.Applications.Services;
using QB.Model;
using QB.Core.EnumType;

namespace QB.Core.Controllers
{
    [Export]
    [ComVisible(false)]
    [Serializable]
    public partial class ZYSettingsController
    {
        /// <summary>
        /// Used by OutputAsExcelFile to tell the user when a table is empty or too large to export.
        /// </summary>
        private readonly IMessageService _msgService;

        /// <summary>
        /// Holds the Excel instance only while OutputAsExcelFile runs; after a successful export it
        /// is set back to null.
        /// </summary>
        public Microsoft.Office.Interop.Excel.Application m_xlApp;

        /// <summary>
        /// Both are new instances made in the constructor, not the injected view models;
        /// RefreshData, OnCatalogChanged and the selection handlers update these.
        /// </summary>
        protected ZYCLItemListViewModel ViewModel { get; }
        protected ZYXMItemListViewModel XmViewModel { get; }

        private ICommand _Racommand;
        public ICommand Racommand
        {
            get
            {
                return _Racommand;
            }
            set
            {
                _Racommand = value;
            }
        }
        public ICommand SelectCommand { get; set; }
        public ICommand ExportXmlCommand { get; set; }

        public object OwnerWindow { get; set; }


        public Document Document { get; set; }
        /// <summary>
        /// Picks the export branch in ExportXml and the row builder in ExportXmXml; only "内蒙标准" is
        /// treated specially.
        /// </summary>
        public string BBType { get; set; }

        public object CheckButtonName { get; set; }

        /// <summary>The XML an export builds (a new empty document until one is given).</summary>
        public Lazy<XmlDocument> XmlResult { get; set; }

        /// <summary>Set while the main-material rows are being built; the rows reload only then.</summary>
        public XmlWriter XmlBuilder { get; set; }

        /// <summary>
        /// Its Args value is cast to Args in OnCatalogChanged and GetClItems, and both
        /// PropertyChanged handlers update its CanUpdate flag or react to it.
        /// </summary>
        protected ZYSettingsViewModel LayoutViewModel { get; }
        protected CatalogTreeViewModel CatalogTreeViewModel { get; }
        protected ZYXMItemListViewModel ZYXMItemsViewModel { get; }
        /// <summary>
        /// The lazy instance is first created when Run subscribes to it.
        /// </summary>
        protected ZYCLItemListViewModel ZYCLItemsViewModel { get { return _lazyZYCLItemListViewModel.Value; } }
        private readonly Lazy<ZYCLItemListViewModel> _lazyZYCLItemListViewModel;

        /// <summary>
        /// XmlResult starts as ComposeCommand.Empty, and the injected list view model is stored as
        /// ZYXMItemsViewModel.
        /// </summary>
        [ImportingConstructor]
        public ZYSettingsController(IMessageService msgService, ZYSettingsViewModel zYSettingsViewModel, CatalogTreeViewModel catalogTreeViewModel, ZYXMItemListViewModel zyxmItemListViewModel, Lazy<ZYCLItemListViewModel> lazyZYCLItemListViewModel, Lazy<ZYXMItemListViewModel> lazyZYXMItemListViewModel)
        {
            _msgService = msgService;
            XmlResult = ComposeCommand.Empty;
            LayoutViewModel = zYSettingsViewModel;
            CatalogTreeViewModel = catalogTreeViewModel;
            ZYXMItemsViewModel = zyxmItemListViewModel;
            _lazyZYCLItemListViewModel = lazyZYCLItemListViewModel;
            ViewModel = new ZYCLItemListViewModel();
            XmViewModel = new ZYXMItemListViewModel();
        }

        public virtual void Initialize()
        {
        }

        /// <summary>
        /// 运行
        /// </summary>
        public virtual void Run()
        {
            // Run has to be called before Shutdown. Calling Run twice subscribes each handler
            // twice, so every event is then handled twice.
            LayoutViewModel.PropertyChanged += new PropertyChangedEventHandler(_layoutViewModel_PropertyChanged);
            CatalogTreeViewModel.PropertyChanged += new PropertyChangedEventHandler(_catalogTreeViewModel_PropertyChanged);
            ZYXMItemsViewModel.PropertyChanged += new PropertyChangedEventHandler(_zyxmItemListViewModel_PropertyChanged);
            ZYCLItemsViewModel.PropertyChanged += new PropertyChangedEventHandler(_zyclItemsViewModel_PropertyChanged);

            // Document and OwnerWindow are copied at this point, so they must be set before Run;
            // later changes to them are not passed on.
            ZYCLItemsViewModel.Document = Document;
            ZYCLItemsViewModel.OwnerWindow = OwnerWindow;

            ZYCLItemsViewModel.ZYSLCommand = new QB.Fx.Applications.DelegateCommand(parameter =>
            {
                using (var _ = PerformanceMonitor.Test())
                {
                    // The command clears itself on its first execution, so it runs only once per
                    // Run.
                    ZYCLItemsViewModel.ZYSLCommand = null;

                    // The main materials are the rows of every unit work of every 单项工程 that
                    // are main materials (ZYCL, not private); the list shows them only when a
                    // catalog is selected, otherwise the previous rows stay.
                    var units = Document.ZYGCs.SelectMany(x => x.Catalogs ?? new List<Catalog>()).ToArray();
                    if (CatalogTreeViewModel.SelectedCatalog != null)
                    {
                        // Units whose ClItems is null are skipped, and only non-private ZYCL rows
                        // are shown.
                        ZYCLItemsViewModel.ItemsSource = units.Where(i => i.ClItems != null).SelectMany(i => i.ClItems).Where(i => i.CatalogType == CatalogType.ZYCL && !i.IsPrivate).ToArray();
                    }
                    // This refreshes the constructor-made ViewModel, not ZYCLItemsViewModel, whose
                    // ItemsSource was just set.
                    this.RefreshData();
                }
            });
        }

        /// <summary>
        /// 获取报表文件路径
        /// </summary>
        /// <returns></returns>
        public virtual string GetReportFilePath()
        {
            // Returns null here; an override supplies a path, and callers of the base method must
            // handle null.
            return null;
        }

        /// <summary>
        /// 获取报表文件
        /// </summary>
        /// <returns></returns>
        public virtual MemoryStream GetReportFileStream()
        {
            // Returns null here, the same as GetReportFilePath; an override supplies the stream.
            return null;
        }

        protected void RefreshData()
        {
            ViewModel.RefreshUI();
        }

        /// <summary>
        /// 关闭
        /// </summary>
        public virtual void Shutdown()
        {
            // Each subscription was made from a method group, so -= with a new delegate for the
            // same method and target removes one matching handler.
            LayoutViewModel.PropertyChanged -= new PropertyChangedEventHandler(_layoutViewModel_PropertyChanged);
            CatalogTreeViewModel.PropertyChanged -= new PropertyChangedEventHandler(_catalogTreeViewModel_PropertyChanged);
            ZYXMItemsViewModel.PropertyChanged -= new PropertyChangedEventHandler(_zyxmItemListViewModel_PropertyChanged);
            ZYCLItemsViewModel.PropertyChanged -= new PropertyChangedEventHandler(_zyclItemsViewModel_PropertyChanged);
        }

        protected virtual void OnCatalogChanged()
        {
            // The direct cast throws InvalidCastException if LayoutViewModel.Args is not an Args.
            Args args = (Args)LayoutViewModel.Args;
            // CL rows are reloaded only while XmlBuilder is set, but XM items are reloaded on
            // every call.
            if (XmlBuilder != null)
            {
                ViewModel.ItemsSource = this.GetClItems(args.Catalog);
            }
            // GetXmItems is an iterator, so the catalog is walked only when the list enumerates
            // XmItems, and it sees the tree as it is at that moment.
            XmViewModel.XmItems = this.GetXmItems(args.Catalog);
        }

        //导出Excel
        public void OutputAsExcelFile(System.Data.DataTable dtTable)
        {
            // A null table returns without any message.
            if (dtTable == null)
            {
                return;
            }

            // Tables with 1 to 65535 rows are written. An empty table produces the "no data"
            // message, and larger tables get the too-many-rows message.
            if (dtTable.Rows.Count > 0 && dtTable.Rows.Count < 65536)
            {
                #region 导出EXCEL

                try
                {
                    // Excel is started and made visible, so the user sees the workbook while it is
                    // being filled.
                    this.m_xlApp = new Microsoft.Office.Interop.Excel.Application();
                    Microsoft.Office.Interop.Excel.Workbook xlBook = this.m_xlApp.Workbooks.Add(Missing.Value);
                    this.m_xlApp.Visible = true;
                    Microsoft.Office.Interop.Excel.Worksheet oSheet = (Microsoft.Office.Interop.Excel.Worksheet)xlBook.Worksheets[1];
                    Microsoft.Office.Interop.Excel.Range oRange;

                    string fileName,logPath;
                    // The workbook is first saved under the path from GetPath(1) in
                    // xlWorkbookNormal format. The Save call further down writes the filled
                    // content to that same file.
                    Auxiliary.GetPath(1, out fileName, out logPath);
                    xlBook.SaveAs(fileName,Microsoft.Office.Interop.Excel.XlFileFormat.xlWorkbookNormal);

               
                    // A1:G1 is merged before the header row is written into row 1.
                    oRange = oSheet.get_Range("A1", "G1");
                    oRange.Merge(Missing.Value);
                    oSheet.Name = "定额表";
                    int i, j;
                    for (j = 0; j < dtTable.Columns.Count; j++)
                    {
                        // The same address is given as both corners, so each range is a single
                        // cell. The header text comes from ColumnName, not Caption, and columns
                        // are 1-based, so column j goes to Excel column j+1.
                        oRange = oSheet.get_Range(Auxiliary.GetCellColumnsName(1, j + 1), Auxiliary.GetCellColumnsName(1, j + 1));
                        oRange.FormulaR1C1 = dtTable.Columns[j].ColumnName;
                        oRange.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
                    }
                    for (i = 0; i < dtTable.Rows.Count; i++)
                    {
                        for (j = 0; j < dtTable.Columns.Count; j++)
                        {
                            // Data starts at row 2, below the header. The "@" text format makes
                            // Excel keep each value as text, so for example "007" keeps its
                            // leading zeros.
                            oRange = oSheet.get_Range(Auxiliary.GetCellColumnsName(i + 2, j + 1), Auxiliary.GetCellColumnsName(i + 2, j + 1));
                            oRange.NumberFormatLocal = "@";
                            oRange.FormulaR1C1 = dtTable.Rows[i][j].ToString();
                        }
                    }
                    //以下为对excel单元格区域进行设置
                    oRange = oSheet.get_Range("A1", "H" + (dtTable.Rows.Count + 1).ToString());
                    oRange.NumberFormatLocal = "@";
                    oRange.Borders.ColorIndex = 0;
                    oRange.Borders.LineStyle = 1;
                    oRange.Columns.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
                    oRange.Columns.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignCenter;
                    oRange.EntireColumn.AutoFit();

                    oRange = oSheet.get_Range("A1", "H1"); oRange.Font.Name = "宋体"; oRange.Font.Size = 16; oRange.Font.Bold = true;
                    oRange = oSheet.get_Range("A2:H" + (dtTable.Rows.Count + 1).ToString()); oRange.Font.Name = "宋体"; oRange.Font.Size = 12;
                    oSheet.Cells.Font.Name = "宋体";

                    xlBook.Save();
                    // Marking the book as saved after Save lets Close run without prompting to
                    // save.
                    xlBook.Saved = true;

                    if (oSheet != null)
                    {
                        oSheet = null;
                    }
                    if (xlBook != null)
                    {
                        xlBook.Close();
                        xlBook = null;
                    }
                    // After Quit, the reference is cleared and a collection runs on the generation
                    // that held it, so the COM wrapper can be released and the Excel process can
                    // end.
                    m_xlApp.Quit();
                    int generation = GC.GetGeneration(m_xlApp);
                    m_xlApp = null;
                    GC.Collect(generation);

                }
                catch (Exception ex)
                {
                    // On any failure the message is logged and windowless Excel processes are
                    // killed. The one-second sleep gives the kills time to finish before
                    // returning.
                    QB.Core.Common.LogHelper.Error("OutputAsExcelFile\t" + ex.Message);
                    killProcessThread();
                    Thread.Sleep(1000);
                }

                #endregion
            }
            else if (dtTable.Rows.Count == 0)
            {
                this._msgService.ShowMessage("没有数据，不需要导出Excel！");
            }
            else if (dtTable.Rows.Count >= 65535)
            {
                this._msgService.ShowMessage("数据条数超出Excel工作表可承载的最大数量！无法导出！");
            }
        }

        /// <summary>
        /// Merges the given range and centers it horizontally.
        /// </summary>
        private static void RangeBuild(Microsoft.Office.Interop.Excel.Worksheet oSheet, string startcell, string endcell)
        {
            Microsoft.Office.Interop.Excel.Range oRange;
            oRange = oSheet.get_Range(startcell, endcell);
            oRange.Merge(Missing.Value);
            oRange.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
        }



        /// <summary>
        /// 分部分项导出完成后结束excel进程
        /// </summary>
        private void EndReport()
        {
            killProcessThread();
        }

        /// <summary>
        /// Matches processes named EXCEL in any letter case whose MainWindowTitle is empty,
        /// whichever program started them.
        /// </summary>
        private void killProcessThread()
        {
            Process[] procs = Process.GetProcesses();
            foreach (Process proc in procs)
            {
                if (proc.ProcessName.ToUpper() == "EXCEL" && proc.MainWindowTitle.Equals(""))
                {
                    proc.Kill();
                }
            }
        }

        public void ExportExcel()
        {
            // The view is built around ZYCLItemsViewModel only to read the selected catalogs and
            // its vm.
            QB.App.Lite.View.ZYCLItemListView _view = new QB.App.Lite.View.ZYCLItemListView(ZYCLItemsViewModel);
            Catalog[] catalogs = _view.GetAllSelectCatalogs();
            ZYCLItemListViewModel viewmodel = _view.vm;
            List<IClItem> modelList = new List<IClItem>();

            // Throws ApplicationException when the view has no view model or the view model has no
            // ItemsSource.
            if (viewmodel == null)
            {
                throw new ApplicationException("无法找到ClItemListViewModel。");
            }
            if (viewmodel.ItemsSource == null)
            {
                throw new ApplicationException("没有符合计算规则定额。");
            }

            var templist = viewmodel.ItemsSource.Where(l => { return true; });

            foreach (var ZI in templist)
            {
                // On an interface type, == compares references, so each instance is kept once at
                // its first position and equal but separate objects all stay.
                var tempitem = modelList.Where(l => l == ZI);
                if (!tempitem.Any())
                {
                    modelList.Add(ZI);
                }
            }

            List<IClItem> tempModelist = null;
            tempModelist = this.RemoveSameZyItem(modelList);
            System.Data.DataTable dtTable = this.GetDataTable(tempModelist);

            OutputAsExcelFile(dtTable);
        }

        /// <summary>
        /// Reorders and filters the export rows. Rows of the listed ClTypes move to the end. A
        /// ClItem whose ZYBH also belongs to a JGCL row is dropped, and only the first private row
        /// of each such ZYBH is appended. Any non-ClItem outside the listed types is dropped.
        /// Example: P (ZYBH "A", JGCL, not private), Q (ZYBH "A", ZYCL, private), R (ZYBH "B",
        /// ZYCL) and S (type Z5) become R, S, Q.
        /// </summary>
        private List<IClItem> RemoveSameZyItem(List<IClItem> templist)
        {
            var l1 = templist.Where(l => l.ClType == ClType.Z459 || l.ClType == ClType.Z5 || l.ClType == ClType.Z208 || l.ClType == ClType.Z521
                || l.ClType == ClType.Z528|| l.ClType == ClType.Z530 || l.ClType == ClType.Z602 || l.ClType == ClType.Z30 || l.ClType == ClType.Z119
                || l.ClType == ClType.Z264 || l.ClType == ClType.Z526 || l.ClType == ClType.Z528 || l.ClType == ClType.Z74 || l.ClType == ClType.Z76
                || l.ClType == ClType.Z518 || l.ClType == ClType.Z119 || l.ClType == ClType.Z119 || l.ClType == ClType.RXF4 || l.ClType == ClType.Z155
                || l.ClType == ClType.Z122
            ).ToList<IClItem>();
            var l2 = templist.Where(l => !l1.Contains(l));
            var templist1 = l2.OfType<ClItem>().ToList<ClItem>(); 
            var l3 = templist1.Where(c => c.CatalogType == CatalogType.JGCL).Select(c => c.ZYBH).Distinct();
            var templist2 = templist1.Where(c => !l3.Contains(c.ZYBH)).ToList<ClItem>();
            var tempModelList = templist2.OfType<IClItem>().ToList();
            tempModelList.AddRange(l1);
          
            var t4 = templist1.Where(c => l3.Contains(c.ZYBH) && c.IsPrivate ==true)
                .OfType<IClItem>().GroupBy(y => y.ZYBH).Select(x => x.First()).ToList();
            tempModelList.AddRange(t4);
            return tempModelList;
        }

        /// <summary>
        /// Fills one row per item in list order, with DEBDJJE written as text in "0.#####" format,
        /// then returns a numbered copy of the table. An empty list gives a table that has columns
        /// but no rows.
        /// </summary>
        public DataTable GetDataTable(List<IClItem> modelList)
        {
            DataTable _dataTable_1 = CreateDataTable(modelList.FirstOrDefault());
            foreach (IClItem _model in modelList)
            {
                DataRow _dataRow = _dataTable_1.NewRow();
                _dataRow["S_0"] = _model.ZYBH;
                _dataRow["S_1"] = _model.DEBEXSM;
                _dataRow["S_2"] = _model.DEBFDM;
                _dataRow["S_3"] = _model.DEBDW;
                _dataRow["S_4"] = _model.DEBDJJE.ToString("0.#####");
                _dataRow["S_5"] = _model.SBSM;
                _dataRow["S_6"] = _model.DEBBZ;
                _dataRow["S_7"] = _model.DEBZDMZ;
                _dataRow["L_0"] = _model.LockMark;
                _dataTable_1.Rows.Add(_dataRow);
            }

            DataTable _dataTable_2 = this.AddSeriNumToDataTable(_dataTable_1);
            return _dataTable_2;
        }

        /// <summary>
        /// Builds nine string columns, S_0 to S_7 and L_0. The captions are set here, but the Excel
        /// header row uses ColumnName.
        /// </summary>
        private DataTable CreateDataTable(IClItem model)
        {
            DataTable _dataTable = new DataTable("ZYCLTable");
            DataColumnCollection _columns = _dataTable.Columns;
            DataColumn _column1;
            _column1 = new DataColumn("S_0", typeof(System.String));
            _column1.Caption = "定额编号";
            _columns.Add(_column1);

            DataColumn _column2;
            _column2 = new DataColumn("S_1", typeof(System.String));
            _column2.Caption = "定额简称";
            _columns.Add(_column2);

            DataColumn _column3;
            _column3 = new DataColumn("S_2", typeof(System.String));
            _column3.Caption = "专业";
            _columns.Add(_column3);

            DataColumn _column4;
            _column4 = new DataColumn("S_3", typeof(System.String));
            _column4.Caption = "单位";
            _columns.Add(_column4);

            DataColumn _column5;
            _column5 = new DataColumn("S_4", typeof(System.String));
            _column5.Caption = "定额组成";
            _columns.Add(_column5);

            DataColumn _column6;
            _column6 = new DataColumn("S_5", typeof(System.String));
            _column6.Caption = "人工";
            _columns.Add(_column6);

            DataColumn _column7;
            _column7 = new DataColumn("S_6", typeof(System.String));
            _column7.Caption = "材料";
            _columns.Add(_column7);

            DataColumn _column8;
            _column8 = new DataColumn("S_7", typeof(System.String));
            _column8.Caption = "机械";
            _columns.Add(_column8);

            DataColumn _column9;
            _column9 = new DataColumn("L_0", typeof(System.String));
            _column9.Caption = "备注";
            _columns.Add(_column9);

            return _dataTable;
        }

        /// <summary>
        /// Works on a copy of the table, adds the 序号 column at position 0 and fills it from 1
        /// upward. For a table of three rows this gives "1", "2", "3" in a ten-column table.
        /// </summary>
        private DataTable AddSeriNumToDataTable(DataTable dt)
        {          
            DataTable newtable = _dTableSeriSettiledByDataTable(dt);
            DataColumn column = new DataColumn("序号");
            newtable.Columns.Add(column);
            column.SetOrdinal(0);

            for(int i = 0;i<newtable.Rows.Count;i++)
            {
                DataRow dr = newtable.Rows[i];
                dr["序号"] = (i+1).ToString();
            }

            return newtable;
        }

        public void ExportXml()
        {
            DataManager.Current.CheckLoggedIn(null, false);
            // The declaration is added before either branch runs, so XmlResult holds it even when
            // the "内蒙标准" branch writes only to the file.
            XmlDeclaration _dec = XmlResult.Value.CreateXmlDeclaration("1.0", "GB2312", null);
            XmlResult.Value.AppendChild(_dec);
            switch (this.BBType)
            {
                case "内蒙标准": //工程造价报价出来的东西
                    // This branch writes the template file, and XmlResult gets nothing beyond the
                    // declaration.
                    ZcXmlTb();
                    break;
                default:  //一般用于工程概算或施工预算
                    Document tempDocument = Document;
                    // A new GCZJZC root is built in memory for the current Document, not for the
                    // ZBGCs entries.
                    XDocument _gczjzc = new XDocument(new XElement("GCZJZC"));
                    DoExport_GCZJZC(_gczjzc, tempDocument);
                    using (XmlReader reader = _gczjzc.Root.CreateReader())
                    {
                        // ReadNode moves the fresh reader onto the root and returns it as an
                        // XmlNode owned by XmlResult, so the tree can be appended after the
                        // declaration.
                        XmlResult.Value.AppendChild(XmlResult.Value.ReadNode(reader));
                    }
                    break;
            }
        }

        public void ZcXmlTb()
        {
            string _fileName;
            string logPath;
            // Uses the same GetPath(3) template as ExportXmXml, loaded the same way with DTDs
            // ignored and no resolver.
            Auxiliary.GetPath(3, out _fileName, out logPath);
            XDocument _doc;
            using (XmlReader reader = XmlReader.Create(_fileName, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
            {
                _doc = XDocument.Load(reader);
            }

            // Each document in ZBGCs is written into the same GCZJZC root, one after the other,
            // before the single save.
            foreach (Document tempDocument in this.Document.ZBGCs)
            {
                DoExport_GCZJZC(_doc, tempDocument);
            }
            _doc.Save(_fileName);
        }

        //工程造价
        private void DoExport_GCZJZC(XDocument doc, Document tempDocument)
        {
            // BBMinor falls back to "" for a null GuidelineVersion. Under GCXX the tree goes DXGC,
            // then DWGC, which holds JGCL followed by ZYCLSB; all of it comes from the first ZYGC
            // and its first catalog.
            XElement _gczjzc = doc.Element("GCZJZC");
            this.AddAttribute(_gczjzc, "BBType", this.BBType);
            this.AddAttribute(_gczjzc, "BBMinor", tempDocument.GuidelineVersion ?? "");
            XElement _gcxx = this.AddChildElement(_gczjzc, "GCXX");
            this.DoExport_GCXX(tempDocument, _gcxx);        //工程信息
            if (tempDocument.ZYGCs.Count > 0)
            {
                XElement _dxgc = this.AddChildElement(_gcxx, "DXGC");
                this.DoExport_DXGC(tempDocument.ZYGCs.First(), _dxgc);  //单项工程
                XElement _dwgc = this.AddChildElement(_dxgc, "DWGC");
                this.DoExport_DWGC(tempDocument.ZYGCs.First().Catalogs.First(), _dwgc);  //单位工程

                XElement _jgcl = this.AddChildElement(_dwgc, "JGCL");           //建工材料主
                this.DoExport_JGCL(tempDocument.ZYGCs.First().Catalogs.First(), _jgcl);


                XElement _zyclsb = this.AddChildElement(_dwgc, "ZYCLSB");       //定额表
                this.DoExport_DJB_ZYCLSB(tempDocument.ZYGCs.First().Catalogs.First(), _zyclsb);
            }
        }

        private void DoExport_DXGC(Catalog dxgc, XElement vDxgc)
        {
            this.AddAttribute(vDxgc, "DXGCMC", dxgc.Name);
            // DXGCAZF here is the ZM total, whereas the DWGC method adds ZMZ and ZMS. DXGCSDF and
            // DXGCLR are passed as 0.00M, which prints as "0".
            this.AddAttributeDec(vDxgc, "DXGCAZF", dxgc.CalcTotalValue(ZMType.ZM));  //sum(b.ZC)
            this.AddAttributeDec(vDxgc, "DXGCZZ", dxgc.CalcTotalValue(ZMType.ZMR));  //sum(b.ZR)
            this.AddAttributeDec(vDxgc, "DXGCJXF", dxgc.CalcTotalValue(ZMType.ZMJJ));  //sum(b.ZJJ)
            this.AddAttributeDec(vDxgc, "DXGCZCF", dxgc.CalcTotalValue(ZMType.ZMZ));  // sum(b.zz)
            this.AddAttributeDec(vDxgc, "DXGCQTF", dxgc.CalcTotalValue(ZMType.ZMQT));  //sum(b.zt)
            this.AddAttributeDec(vDxgc, "DXGCSDF", 0.00M);  //sum(b.zRari)
            this.AddAttributeDec(vDxgc, "DXGCQYF", dxgc.CalcTotalValue(ZMType.ZMQY));   //  sum(b.zQa)
            this.AddAttributeDec(vDxgc, "DXGCSBF", dxgc.CalcTotalValue(ZMType.ZMS));  //sum(b.zs)
            this.AddAttributeDec(vDxgc, "DXGCLR", 0.00M);  //sum(b.zr)
            this.AddAttributeDec(vDxgc, "DXGCFLF", dxgc.CalcTotalValue(ZMType.ZMZY));  //sum(b.zzy)
            this.AddAttributeDec(vDxgc, "DXGCQZF", dxgc.CalcTotalValue(ZMType.ZMZZJ));
        }

        private void DoExport_DWGC(Catalog dwgc, XElement vDwgc)
        {
            this.AddAttribute(vDwgc, "DWGCMC", dwgc.Name);
            // For example, ZMZ 80 and ZMS 15 give DWGCAZF "95", DWGCZCF "80" and DWGCSBF "15".
            this.AddAttributeDec(vDwgc, "DWGCAZF", dwgc.CalcTotalValue(ZMType.ZMZ) + dwgc.CalcTotalValue(ZMType.ZMS));  //(b.zz + b.zs) + "&" + (zzysum + zsysum)
            this.AddAttributeDec(vDwgc, "DWGCZZ", dwgc.CalcTotalValue(ZMType.ZMR));  //sum(b.ZR)
            this.AddAttributeDec(vDwgc, "DWGCJXF", dwgc.CalcTotalValue(ZMType.ZMJJ));  //sum(b.ZJJ)
            this.AddAttributeDec(vDwgc, "DWGCZCF", dwgc.CalcTotalValue(ZMType.ZMZ));  // sum(b.zz)
            this.AddAttributeDec(vDwgc, "DWGCQTF", dwgc.CalcTotalValue(ZMType.ZMQT));  //sum(b.zt)
            this.AddAttributeDec(vDwgc, "DWGCSDF", 0.00M);  //sum(b.zRari)
            this.AddAttributeDec(vDwgc, "DWGCQYF", dwgc.CalcTotalValue(ZMType.ZMQY));   //  sum(b.zQa)
            this.AddAttributeDec(vDwgc, "DWGCSBF", dwgc.CalcTotalValue(ZMType.ZMS));  //sum(b.zs)
            this.AddAttributeDec(vDwgc, "DWGCLR", 0.00M);  //sum(b.zr)
            this.AddAttributeDec(vDwgc, "DWGCFLF", dwgc.CalcTotalValue(ZMType.ZMZY));  //sum(b.zzy)
            this.AddAttributeDec(vDwgc, "DWGCQZF", dwgc.CalcTotalValue(ZMType.ZMZZJ));
        }

        private void DoExport_JGCL(Catalog dwgc, XElement vJgcl)
        {
            // A null JgclItems list is treated as empty. Rows are kept only if they are JGCL and
            // are sorted by ZYBH, then each one is written through the JgclItem overload below.
            List<JgclItem> SjgclList = (dwgc.JgclItems ?? new List<JgclItem>())
                            .Where(l => l.CatalogType == CatalogType.JGCL)
                            .OrderBy(l => l.ZYBH).ToList();

            foreach (var cl in SjgclList)
            {
                this.DoExport_JGCL(cl, vJgcl);
            }
        }

        private void DoExport_JGCL(JgclItem cl, XElement vXX)
        {
            // Every string value must be non-null because XAttribute rejects null. ZYLX, ZYType
            // and ZYCBFL are written with ToString().
            XElement item = AddChildElement(vXX, "ZYITEM");

            this.AddAttribute(item, "ZYBH", cl.ZYBH);
            this.AddAttribute(item, "ZYDW", cl.ZYDW);
            this.AddAttributeDec(item, "ZYSL", cl.ZYSL);
            this.AddAttributeDec(item, "ZYDJ", cl.ZYDJ);
            this.AddAttributeDec(item, "ZYYSDJ", cl.ZYYSDJ);
            this.AddAttributeDec(item, "ZYHJ", cl.ZYHJ);
            this.AddAttributeDec(item, "ZYYSHJ", cl.ZYYSHJ);
            this.AddAttribute(item, "ZYMC", cl.ZYMC);
            this.AddAttribute(item, "ZYLX", cl.ZYLX.ToString());
            this.AddAttribute(item, "ZYCLLY", cl.ZYCLLY);
            this.AddAttributeDec(item, "ZYDJFIT", cl.ZYDJFIT);
            this.AddAttributeDec(item, "ZYYSDJFIT", cl.ZYYSDJFIT);
            this.AddAttribute(item, "ZYBZ", cl.ZYBZ);
            this.AddAttribute(item, "ZYGG", cl.ZYGG);
            this.AddAttribute(item, "ZYType", cl.ClType.ToString());
            this.AddAttribute(item, "ZYDEBH", cl.ZYDEBH);
            this.AddAttribute(item, "ZYCBFL", cl.ZYCBFL.ToString());
            this.AddAttributeDec(item, "ZYXZYF", cl.ZYXZYF);
            this.AddAttributeDec(item, "ZYYSYF", cl.ZYYSYF);
            this.AddAttribute(item, "ZYYSDEBH", cl.ZYYSDEBH);
            this.AddAttribute(item, "ZYXH", cl.ZYXH);
            this.AddAttribute(item, "ZYZCZLD", cl.ZYZCZLD);
            this.AddAttribute(item, "ZYSBBZ", cl.ZYSBBZ);

            // ZYZQL is always "0". ZYYSSL is added only for rows whose ZYBH is one of the two
            // codes checked below, and a null ZYBH makes Equals throw NullReferenceException.
            this.AddAttribute(item, "ZYZQL", "0");
            if (cl.ZYBH.Equals("71030101") || cl.ZYBH.Equals("71030111"))
            {
                this.AddAttributeDec(item, "ZYYSSL", cl.ZYYSSL);
            }
        }

        private void DoExport_DJB_ZYCLSB(Catalog dwgc, XElement vZyclsb)
        {
            // Keeps non-private ZYCL rows other than Z794, sorted by ZYBH, and writes them in that
            // order.
            List<IClItem> SzyclList = dwgc.ClItems.OfType<ClItem>()
                            .Where(l => l.CatalogType == CatalogType.ZYCL && l.IsPrivate == false && l.ClType != ClType.Z794)
                            .OfType<IClItem>().OrderBy(l => l.ZYBH).ToList();

            foreach (var z in SzyclList)  //定额表遍历
            {
                this.DoExport_DJB_vZY(z as ClItem, vZyclsb);
            }
        }

        private void DoExport_NZB_ZYCLSB(Catalog dwgc, XElement vZyclsb)
        {
            // Uses the same filter as DoExport_DJB_ZYCLSB, then the same l0/l2/l4 reordering as
            // DoExport_NZB_FBFX, so rows of the listed types are written after the rest.
            List<IClItem> SzyclList = dwgc.ClItems.OfType<ClItem>()
                            .Where(l => l.CatalogType == CatalogType.ZYCL && l.IsPrivate == false && l.ClType != ClType.Z794)
                            .OfType<IClItem>().OrderBy(l => l.ZYBH).ToList();

            var l0 = SzyclList.Where(l => l.ClType == ClType.Z459 || l.ClType == ClType.Z5 || l.ClType == ClType.Z208 || l.ClType == ClType.Z521
                    || l.ClType == ClType.Z528 || l.ClType == ClType.Z530 || l.ClType == ClType.Z602 || l.ClType == ClType.Z30 || l.ClType == ClType.Z119
                    || l.ClType == ClType.Z264 || l.ClType == ClType.Z526 || l.ClType == ClType.Z528 || l.ClType == ClType.Z74 || l.ClType == ClType.Z76
                    || l.ClType == ClType.Z518 || l.ClType == ClType.Z119 || l.ClType == ClType.Z119 || l.ClType == ClType.RXF4 || l.ClType == ClType.Z155
                    || l.ClType == ClType.Z122).ToList<IClItem>();
            var l1 = SzyclList.Where(l => !l0.Contains(l)).OfType<ClItem>().ToList();
            var l3 = l1.Where(c => c.CatalogType == CatalogType.JGCL).Select(c => c.ZYBH).Distinct(); 
            var l2 = l1.Where(c => !l3.Contains(c.ZYBH)).OfType<ClItem>().ToList();
            var tempList = l2.OfType<IClItem>().ToList();
            tempList.AddRange(l0);
            var l4 = l1.Where(c => l3.Contains(c.ZYBH) && c.IsPrivate == true).OfType<IClItem>().GroupBy(y=>y.ZYBH).Select(x=>x.First()).ToList();
            tempList.AddRange(l4);
            foreach (IClItem cl in tempList)
            {
                DoExport_NZB_vZY(cl, vZyclsb);
            }
        }

        private void DoExport_DJB_vZY(ClItem cl, XElement vXX)
        {
            // Adds one ZYITEM per row. DEBGCJE and DEBGLF are always "0", and every DEBYS*
            // attribute is empty.
            XElement item = AddChildElement(vXX, "ZYITEM");

            this.AddAttribute(item, "DEBXH", cl.ZYXH);
            this.AddAttribute(item, "DEBBH", cl.ZYBH);
            this.AddAttribute(item, "DEBMC", cl.ZYMC);
            this.AddAttribute(item, "DEBGG", cl.ZYGG);
            this.AddAttribute(item, "DEBDW", cl.ZYDW);
            this.AddAttributeDec(item, "DEBDJR", cl.ZYXZRgF);
            this.AddAttributeDec(item, "DEBDJC", cl.ZYXZClF);
            this.AddAttributeDec(item, "DEBDJJX", cl.ZYXZJxF);
            this.AddAttributeDec(item, "DEBDJZC", cl.ZYXZZgjF);
            // DEBDJQT is the sum of two fields; for example, ZYXZQtF 3.5 and ZYXZFlF 1.25 are
            // written as "4.75".
            this.AddAttributeDec(item, "DEBDJQT", cl.ZYXZQtF + cl.ZYXZFlF);
            this.AddAttributeDec(item, "DEBDJJE", cl.ZYGCJE);
            this.AddAttribute(item, "DEBZCZLD", cl.ZYZCZLD);
            this.AddAttribute(item, "DEBGCJE", "0");
            this.AddAttribute(item, "DEBGLF", "0");
            this.AddAttribute(item, "DEBCLLY", cl.ZYCLLY);
            this.AddAttribute(item, "DEBYSFG", "");
            this.AddAttribute(item, "DEBYSBZ", "");
            this.AddAttribute(item, "DEBYSR", "");
            this.AddAttribute(item, "DEBYSJX", "");
            this.AddAttribute(item, "DEBYSC", "");
            this.AddAttribute(item, "DEBYSZ", "");
            this.AddAttribute(item, "DEBYSQT", "");
            this.AddAttribute(item, "DEBYSJE", "");
        }

        private void DoExport_NZB_vZY(IClItem cl, XElement vXX)
        {
            // Writes the same attributes and constants as DoExport_DJB_vZY, but reads them through
            // IClItem, so rows that are not ClItem can also be written.
            XElement item = AddChildElement(vXX, "ZYITEM");

            this.AddAttribute(item, "DEBXH", cl.ZYXH);
            this.AddAttribute(item, "DEBBH", cl.ZYBH);
            this.AddAttribute(item, "DEBMC", cl.ZYMC);
            this.AddAttribute(item, "DEBGG", cl.ZYGG);
            this.AddAttribute(item, "DEBDW", cl.ZYDW);
            this.AddAttributeDec(item, "DEBDJR", cl.ZYXZRgF);
            this.AddAttributeDec(item, "DEBDJC", cl.ZYXZClF);
            this.AddAttributeDec(item, "DEBDJJX", cl.ZYXZJxF);
            this.AddAttributeDec(item, "DEBDJZC", cl.ZYXZZgjF);
            this.AddAttributeDec(item, "DEBDJQT", cl.ZYXZQtF + cl.ZYXZFlF);
            this.AddAttributeDec(item, "DEBDJJE", cl.ZYGCJE);
            this.AddAttribute(item, "DEBZCZLD", cl.ZYZCZLD);
            this.AddAttribute(item, "DEBGCJE", "0");
            this.AddAttribute(item, "DEBGLF", "0");
            this.AddAttribute(item, "DEBCLLY", cl.ZYCLLY);
            this.AddAttribute(item, "DEBYSFG", "");
            this.AddAttribute(item, "DEBYSBZ", "");
            this.AddAttribute(item, "DEBYSR", "");
            this.AddAttribute(item, "DEBYSJX", "");
            this.AddAttribute(item, "DEBYSC", "");
            this.AddAttribute(item, "DEBYSZ", "");
            this.AddAttribute(item, "DEBYSQT", "");
            this.AddAttribute(item, "DEBYSJE", "");
        }

        private void AddAttribute(XElement element, string name, string value)
        {
            // A null value makes the XAttribute constructor throw ArgumentNullException, which is
            // why callers substitute "" for nullable text. Adding an attribute name the element
            // already has also throws.
            XAttribute attribute = new XAttribute(name, value);
            element.Add(attribute);
        }

        private void AddAttributeDec(XElement element, string name, decimal value)
        {
            // The format keeps up to five decimals and drops trailing zeros. For example, 12.3400
            // becomes "12.34", 0 becomes "0" and 1.234567 is rounded to "1.23457". The decimal
            // separator follows the current culture.
            XAttribute attribute = new XAttribute(name, value.ToString("0.#####"));
            element.Add(attribute);
        }

        private XElement AddChildElement(XElement parent, string name)
        {
            // The new element is returned so that callers can nest further children under it.
            XElement element = new XElement(name);
            parent.Add(element);
            return element;
        }

        private void _layoutViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every property change except CanUpdate reloads the lists, which keeps a CanUpdate
            // change from triggering a reload.
            if (e.PropertyName == "CanUpdate")
            {
                return;
            }
            OnCatalogChanged();
        }

        private void _catalogTreeViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A QueryCommand change turns CanUpdate off and skips the reload; every other property
            // change reloads.
            if (e.PropertyName == "QueryCommand")
            {
                LayoutViewModel.CanUpdate = false;
                return;
            }
            OnCatalogChanged();
        }

        private void _zyxmItemListViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedItem")
            {
                // Only a non-null selection refreshes the constructor-made ViewModel.
                if (ZYXMItemsViewModel.SelectedItem != null)
                {
                    ViewModel.RefreshUI();
                }
            }
        }

        private void _zyclItemsViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a non-null selection on the injected ZYCL list refreshes the constructor-made
            // ViewModel.
            if (e.PropertyName == "SelectedItem" && ZYCLItemsViewModel.SelectedItem != null)
            {
                this.ViewModel.RefreshUI();
            }
        }

        /// <summary>
        /// This is an iterator, so nothing is read until the result is enumerated. A null XmlResult
        /// yields nothing, and so does any catalog that is neither ZYXmItemCatalog nor
        /// ZYCsItemCatalog.
        /// </summary>
        protected virtual IEnumerable<IXmItem> GetXmItems(Catalog catalog)
        {
            if (XmlResult == null)
            {
                yield break;
            }
            if (catalog is ZYXmItemCatalog)
            {
                // For a ZYXmItemCatalog, only the children of its first child are scanned, and
                // within each QDXM child only the items of that child's first sub-catalog are
                // read.
                foreach (Catalog child in catalog.Catalogs.Take(1).SelectMany((Catalog x) => x.Catalogs))
                {
                    if (child.IsPrivate || child.Kind != CatalogType.QDXM)
                    {
                        continue;
                    }
                    foreach (XmItem item in child.Catalogs.Take(1).SelectMany((Catalog x) => x.XmItems))
                    {
                        if (!item.IsPrivate && item.CatalogType == CatalogType.QDXM)
                        {
                            yield return item;
                        }
                    }
                }
            }
            else
            {
                if (!(catalog is ZYCsItemCatalog))
                {
                    yield break;
                }
                // For a ZYCsItemCatalog, the direct children are scanned instead, still reading
                // only each child's first sub-catalog.
                foreach (Catalog child2 in catalog.Catalogs)
                {
                    if (child2.IsPrivate || child2.Kind != CatalogType.QDXM)
                    {
                        continue;
                    }
                    foreach (XmItem item2 in child2.Catalogs.Take(1).SelectMany((Catalog x) => x.XmItems))
                    {
                        if (!item2.IsPrivate && item2.CatalogType == CatalogType.QDXM)
                        {
                            yield return item2;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Yields the non-private CSXM items of each direct child, in child order; a null XmlResult
        /// yields nothing.
        /// </summary>
        protected virtual IEnumerable<IXmItem> GetCsItems(Catalog catalog)
        {
            if (XmlResult == null)
            {
                yield break;
            }
            foreach (Catalog child in catalog.Catalogs)
            {
                foreach (XmItem item in child.XmItems)
                {
                    if (!item.IsPrivate && item.CatalogType == CatalogType.CSXM)
                    {
                        yield return item;
                    }
                }
            }
        }

        /// <summary>
        /// This is an iterator, so Args is cast and the tree is walked only when the result is
        /// enumerated. Catalogs of other types yield nothing.
        /// </summary>
        protected virtual IEnumerable<IClItem> GetClItems(Catalog catalog)
        {
            if (XmlResult == null)
            {
                yield break;
            }
            Args args = (Args)LayoutViewModel.Args;
            if (catalog is ZYXmItemCatalog)
            {
                // Only the first child's BFFX children are used. Their first sub-catalog's ZYCL
                // rows are yielded first, and then each sub-catalog is processed in turn.
                foreach (Catalog child in catalog.Catalogs.Take(1).SelectMany((Catalog x) => x.Catalogs))
                {
                    if (child.IsPrivate || child.Kind != CatalogType.BFFX)
                    {
                        continue;
                    }
                    foreach (ClItem item in child.Catalogs.Take(1).SelectMany((Catalog x) => x.ClItems))
                    {
                        if (!item.IsPrivate && item.CatalogType == CatalogType.ZYCL)
                        {
                            yield return item;
                        }
                    }
                    foreach (Catalog sub in child.Catalogs)
                    {
                        // Comparisons are fetched for each sub-catalog before the skip check, and
                        // the same result serves both loops below.
                        IEnumerable<ComparisonCatalog> comparisons = ComparisonHelper.Instance.GetComparisons(catalog, sub, args);
                        // When ZYCL rows can be added for this catalog, the whole sub-catalog is
                        // skipped.
                        if (ComparisonHelper.Instance.GetCanAddRow(catalog, CatalogType.ZYCL))
                        {
                            continue;
                        }
                        foreach (ClItem item2 in sub.ClItems.OfType<ClItem>())
                        {
                            if (!item2.IsPrivate && item2.CatalogType == CatalogType.ZYCL && ControllerUtilities.IsWantedClItem(catalog, (ClItem model) => item2.As<Catalog>(), comparisons))
                            {
                                yield return item2;
                            }
                        }
                        // When the sub-catalog's kind allows adding rows, each wanted row is
                        // yielded a second time as a Fork over a new ZYClItemCatalog, so it can
                        // appear both as itself and as its fork.
                        if (ComparisonHelper.Instance.GetCanAddRow(catalog, sub.Kind))
                        {
                            foreach (ClItem item3 in sub.ClItems.OfType<ClItem>())
                            {
                                if (!item3.IsPrivate && item3.CatalogType == CatalogType.ZYCL && ControllerUtilities.IsWantedClItem(catalog, (ClItem model) => item3.As<Catalog>(), comparisons))
                                {
                                    ZYClItemCatalog zYClItemCatalog = new ZYClItemCatalog(item3);
                                    yield return item3.Fork(zYClItemCatalog);
                                }
                            }
                        }
                    }
                }
                yield break;
            }
            if (!(catalog is ZYCsItemCatalog))
            {
                yield break;
            }
            // For a ZYCsItemCatalog, every direct child is scanned: its own non-private ZYCL rows
            // come first, then its sub-catalogs are handled with the same skip and fork rules as
            // above.
            foreach (Catalog child2 in catalog.Catalogs)
            {
                foreach (ClItem item4 in child2.ClItems.OfType<ClItem>())
                {
                    if (!item4.IsPrivate && item4.CatalogType == CatalogType.ZYCL)
                    {
                        yield return item4;
                    }
                }
                foreach (Catalog sub2 in child2.Catalogs)
                {
                    IEnumerable<ComparisonCatalog> comparisons2 = ComparisonHelper.Instance.GetComparisons(catalog, sub2, args);
                    if (ComparisonHelper.Instance.GetCanAddRow(catalog, CatalogType.ZYCL))
                    {
                        continue;
                    }
                    foreach (ClItem item5 in sub2.ClItems.OfType<ClItem>())
                    {
                        if (!item5.IsPrivate && item5.CatalogType == CatalogType.ZYCL && ControllerUtilities.IsWantedClItem(catalog, (ClItem model) => item5.As<Catalog>(), comparisons2))
                        {
                            yield return item5;
                        }
                    }
                    if (ComparisonHelper.Instance.GetCanAddRow(catalog, sub2.Kind))
                    {
                        foreach (ClItem item6 in sub2.ClItems.OfType<ClItem>())
                        {
                            if (!item6.IsPrivate && item6.CatalogType == CatalogType.ZYCL && ControllerUtilities.IsWantedClItem(catalog, (ClItem model) => item6.As<Catalog>(), comparisons2))
                            {
                                ZYClItemCatalog zYClItemCatalog2 = new ZYClItemCatalog(item6);
                                yield return item6.Fork(zYClItemCatalog2);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>A copy of the table (its columns and rows) to number.</summary>
        private static DataTable _dTableSeriSettiledByDataTable(DataTable dt)
        {
            return dt.Copy();
        }

        private void RefreshView(Predicate<object> predicate)
        {
            // Calls OnUIRefresh on the constructor-made ViewModel.
            this.ViewModel.OnUIRefresh();
        }
    }
}
