/*
 * Loads a settings XML file into the inherited root catalog, saves it back, and narrows how the
 * catalog tree is walked. Init reads the Name attribute of the ZYSettings root and parses each
 * XmItems, CsItems and ClItems element under Catalog into the matching list of _RootCatalog. Run
 * reloads from a fixed file in ZYConfigService.CenturyHomePath unless Path already resolves to it,
 * in which case it calls Reset. Save writes through the inherited WriteConfigString, then creates
 * the ini and backup files. The three Get*Items overrides walk the catalog tree depth first and
 * skip QbInvalid entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QB.Model;
using System.Xml.Linq;
using System.Windows;
using System.Xml;
using System.IO;
using QB.Core.Controllers;
using QB.Core.ViewModels;
using System.Collections;
using QB.Core.DataModels;
using System.Data;
using System.Drawing.Imaging;

namespace QB.App.Lite
{
    /// <summary>
    /// 造价configure文件管理器
    /// </summary>
    class QbZYSettingsManager : ZYSettingsController
    {
        #region 属性

        #endregion

        #region 方法

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init(string filePath)
        {
            // XDocument.Load throws on a missing or malformed file, and the chained Element calls
            // throw NullReferenceException if the ZYSettings root or its Catalog child is absent.
            XDocument doc = XDocument.Load(filePath);
            // The time is set before parsing, so it changes even if a later step throws.
            _LastSaveTime = DateTime.Now;
            ZYSettingsName = doc.Element("ZYSettings").Attribute("Name").Value;
            // Elements are parsed one by one and appended in document order.
            foreach (var child in doc.Element("ZYSettings").Element("Catalog").Elements("XmItems"))
                _RootCatalog.XmItems.Add(ParseXmItem(child));
            foreach (var child in doc.Element("ZYSettings").Element("Catalog").Elements("CsItems"))
                _RootCatalog.CsItems.Add(ParseCsItem(child));
            foreach (var child in doc.Element("ZYSettings").Element("Catalog").Elements("ClItems"))
                _RootCatalog.ClItems.Add(ParseClItem(child));
        }

        public override void Run()
        {
            string strFile = System.IO.Path.Combine(ZYConfigService.CenturyHomePath, "ZYSettings_国标计价依据.QBZY");
            // Equals is an ordinal, case-sensitive comparison, and GetFullPath throws if Path is
            // null.
            if (!System.IO.Path.GetFullPath(this.Path).Equals(strFile))
            {
                // Shutdown runs before Init so leaving the old file is handled first; in this
                // class its body does nothing.
                Shutdown();
                Init(strFile);
            }
            else
                Reset();
        }

        public override void Shutdown()
        {
        }

        public void Save()
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = System.Text.UTF8Encoding.UTF8;
            settings.Indent = true;
            settings.IndentChars = "    ";
            // XmlWriter.Create overwrites any existing file at Path.
            using (XmlWriter resultWriter = XmlWriter.Create(Path, settings))
            {
                WriteConfigString(resultWriter, SoftContext.SOFT_PRODUCT_NAME + " " + SoftContext.SOFT_VERSION);
                resultWriter.Flush();
                resultWriter.Close();
                // If writing throws, LastSaveTime is not updated and the ini and backup steps are
                // skipped.
                LastSaveTime = DateTime.Now;
                //创建ini文件
                CreateConfigInit();
                //创建备份配置文件
                CreateBackupConfig();
            }
        }

        #endregion

        #region 重载

        /// <summary>
        /// Lazy iterator: child catalogs are yielded before the catalog's own items, and a child of
        /// type XmCategory or QbInvalid is skipped with its whole subtree. Example: a root holding
        /// item r1 and child catalog A with item a1 yields a1, then r1.
        /// </summary>
        protected override IEnumerable<IXmItem> GetXmItems(Catalog catalog)
        {

            foreach (Catalog ca in catalog.Catalogs.Where(x => x.CatalogType != Core.EnumType.CatalogResultType.XmCategory && x.CatalogType != Core.EnumType.CatalogResultType.QbInvalid))
            {
                foreach (var item in GetXmItems(ca))
                    yield return item;
            }

            foreach (var item in catalog.XmItems.Where(x => x.XmItemType != Core.EnumType.XMItemType.QbInvalid))
                yield return item;
        }

        /// <summary>
        /// Same walk as GetXmItems, over CsItems, also filtered by XmItemType.
        /// </summary>
        protected override IEnumerable<IXmItem> GetCsItems(Catalog catalog)
        {
            foreach (Catalog ca in catalog.Catalogs.Where(x => x.CatalogType != Core.EnumType.CatalogResultType.XmCategory && x.CatalogType != Core.EnumType.CatalogResultType.QbInvalid))
            {
                foreach (var item in GetCsItems(ca))
                    yield return item;
            }

            foreach (var item in catalog.CsItems.Where(x => x.XmItemType != Core.EnumType.XMItemType.QbInvalid))
                yield return item;
        }

        /// <summary>
        /// Same walk again, over ClItems, filtered by ClType.
        /// </summary>
        protected override IEnumerable<IClItem> GetClItems(Catalog catalog)
        {
            foreach (Catalog ca in catalog.Catalogs.Where(x => x.CatalogType != Core.EnumType.CatalogResultType.XmCategory && x.CatalogType != Core.EnumType.CatalogResultType.QbInvalid))
            {
                foreach (var item in GetClItems(ca))
                    yield return item;
            }
            foreach (IClItem item in catalog.ClItems.Where(x => x.ClType != Core.EnumType.ClType.QbInvalid))
                yield return item;
        }

        /// <summary>
        /// Starts from ParseDocumentCommon and parses every WorkBook child element; wb ends up as
        /// the last workbook parsed.
        /// </summary>
        private Document ParseDocument(XElement element)
        {
            Document result = ParseDocumentCommon(element);
            WorkBook wb = null;
            List<Worksheet> wss = new List<Worksheet>();
            List<WorkBook> wbs = new List<WorkBook>();
            foreach (var child in element.Elements())
            {
                if (child.Name.LocalName == "WorkBook")
                {
                    Worksheet[] wsArr = null;
                    wb = new WorkBook();
                    wb.Application = AppCore.CurrentApplicationCore;
                    wb.Document = result;
                    WorkBook.ParseTo(child, wb, false, ref wsArr, result);
                    wbs.Add(wb);
                    // Because && binds tighter than ||, a worksheet whose name matches the fixed
                    // title is taken even when its Tag is empty.
                    foreach (var ws in wsArr.Where(x => !string.IsNullOrEmpty(x.Tag) && x.Tag.IndexOf("工程量清单表") >= 0 || x.Name.Equals("工程量清单计价及装饰工程价目表(土建工程)", StringComparison.OrdinalIgnoreCase)))
                    {
                        wss.Add(ws);
                    }

                }
            }
            foreach (var ws in wss)
            {
                Worksheet wsRef = ws;
                // Called with wb and wbs by ref, so it can replace wb.
                WorkBook.WorkbookContainsWorksheet(ref wb, ref wsRef, ref wbs);
            }

            // With no WorkBook element, the document is returned as ParseDocumentCommon built it.
            if (wb != null)
            {
                if (result.CurWorkbook != null)
                {
                    // The old workbook is detached and flagged for deletion, along with every
                    // worksheet GetWorksheetRecursively returns for it.
                    result.CurWorkbook.Document = null;
                    result.CurWorkbook.IsDeletion = true;
                    List<Worksheet> wssCur;
                    result.CurWorkbook.GetWorksheetRecursively(null, out wssCur);
                    foreach (Worksheet ws in wssCur)
                        ws.IsDeletion = true;
                }
                // A local copy is needed because a property cannot be passed by ref.
                WorkBook wb0 = wb;
                result.CurWorkbook = wb0;
                WorkBook.WorkbookLinkTo(ref wb0, false);
                QB.Core.ViewModels.SessionTableViewModelBase.AttachRptCallback(result.CurWorkbook);
            }
            return result;
        }

        #endregion
    }
}
