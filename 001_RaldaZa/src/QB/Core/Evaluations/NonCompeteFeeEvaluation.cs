using QB.Core.Controllers;
using QB.Core.DataModels;
using QB.Core.Dto;
using QB.Core.ViewModels;
using QB.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace QB.Core.Evaluations
{
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class NonCompeteFeeEvaluation : EvaluationControllerBase, IEvaluationController
    {
        /// <summary>
        /// Holds the view model from the most recent Compare or CompareOnly call, and ViewModel
        /// hands it out. In Run, Compare runs second, so its model is the one left here afterward.
        /// </summary>
        private NonCompeteFeeViewModel _compareNonCompeteFeeViewModel;
        /// <summary>
        /// Only its Keys are read in this code, passed as the bidder list to every
        /// NonCompeteFeeViewModel. As a get-only auto-property it can only be set during
        /// construction.
        /// </summary>
        protected Dictionary<Bidder, int> Resultdic { get; }
        /// <summary>
        /// Read for UseRate, ShowDifference, 标记统一缺少项 and StrModifyWatermark. GetResult tests it for
        /// null and then calls Compare without the difference flag; every other reader dereferences
        /// it directly.
        /// </summary>
        private readonly QbReportOptions qbOptions;
        /// <summary>
        /// Every return path of IsKzjFileADWQF writes this flag, and GetDataModels and
        /// GetFccsDataModels read it for rows whose UserRate is "0", so those readers see whatever
        /// the latest IsKzjFileADWQF call left, possibly one made in GetKzjQTXMFZCItems.
        /// </summary>
        public bool IsAdwqf = false;
        /// <summary>
        /// Runs both passes. File times are copied before any comparison, then CompareOnly and
        /// Compare each rebuild the view model and each call GetResult, so bidder results are
        /// judged twice per Run.
        /// </summary>
        public override void Run()
        {
            //获取文件修改时间
            foreach (var p in Tb.Documents)
            {
                // The dictionary indexer throws KeyNotFoundException when a document's Id has no
                // recorded file time, which stops Run before either pass starts.
                p.TbRq = Tb.DocumentFileTime[p.Id];
            }
            CompareOnly();

            // Replaces the view model CompareOnly just stored. The kzj items that CompareOnly
            // passed are therefore not in the model left after Run.
            Compare();
        }

        public override void RunOnly()
        {
            // Skips the file-time copy and the Compare pass, so the field keeps the CompareOnly
            // model that includes the kzj items.
            CompareOnly();
        }

        public override object ViewModel
        {
            get
            {
                // Both branches amount to returning the field, so callers get null until Compare
                // or CompareOnly has run at least once.
                if (this._compareNonCompeteFeeViewModel != null)
                {
                    return this._compareNonCompeteFeeViewModel;
                }
                return null;
            }
        }
        /// <summary>
        /// 非竞争性报价
        /// </summary>
        /// <param name="_compareNonCompeteFeeViewModel"></param>
        private void GetDif(ref NonCompeteFeeViewModel _compareNonCompeteFeeViewModel)
        {
            // The loop reads the ref parameter, but the grid copy and the write-back use
            // this._compareNonCompeteFeeViewModel, the field that the parameter shadows. The two
            // are the same object only when the caller passes the field.
            foreach (AllGridcellModelDifColor _allGridcellModelDifColor in _compareNonCompeteFeeViewModel.AllGridcellModelDifColors)
            {
                var list = _allGridcellModelDifColor.Cells;

                // A fresh list of the grids is taken for each dif-color group and assigned back at
                // the end of that group, so each group's changes sit on top of the previous
                // group's.
                List<AllGridcellsModel> _allGridcellsModels = this._compareNonCompeteFeeViewModel.AllGridcells.ToList();

                foreach (AllGridcellsModel fgdf in _allGridcellsModels)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        var _c1 = list[i];


                        // A cell matches only when row, column and bidder all agree. Example: dif
                        // cell (row 3, column 2, bidder 7) updates the cell at row 3, column 2 for
                        // bidder 7 in every grid, giving it the group's Location and ColorNull.
                        foreach (var item in fgdf.Cells.Where(p => p.RowIndex == _c1.RowIndex && p.ColumnIndex == _c1.ColumnIndex && p.BidderId == _c1.BidderId))
                        {
                            item.Location = _allGridcellModelDifColor.Location;
                            item.BackColor = CompareColors.ColorNull;
                        }

                    }
                }

                // Assigning the list back makes the field's AllGridcells a List even when it
                // started as some other sequence.
                this._compareNonCompeteFeeViewModel.AllGridcells = _allGridcellsModels;
            }
        }

        private void Compare()
        {
            bool AqwmsgfLock = false;
            // The Compare pass always passes OnlyShowDifference false, whatever
            // qbOptions.ShowDifference says. Both wrappers always pass the lock flag as false.
            Compare(this.qbOptions.UseRate, AqwmsgfLock, false);
        }
        private void CompareOnly()
        {
            bool AqwmsgfLock = false;
            // Unlike Compare(), this pass forwards qbOptions.ShowDifference as the third argument.
            CompareOnly(this.qbOptions.UseRate, AqwmsgfLock, this.qbOptions.ShowDifference);
        }
        /// <summary>
        /// 清单数据比对
        /// </summary>
        protected virtual void Compare(bool userate, bool AqwmsgfLock, bool OnlyShowDifference)
        {
            string path;
            // With References the path is fixed and ends in 非竞争性报价清单A; otherwise it is built from
            // Name and PathName. Example: Name "N" and ToGbqdtypeString() giving "G" produce
            // "ReportData.非竞争性报价清单.N.G".
            if (References != null)
            {
                path = "ReportData.非竞争性报价清单.非竞争性报价清单A";
            }
            else
            {
                var QBPath = "ReportData.非竞争性报价清单.{0}.{1}".Replace("{1}", this.PathName.ToGbqdtypeString()).Replace("{0}", this.Name);
                path = QBPath;
            }
            // The third argument is null here, where CompareOnly passes the kzj items; the first
            // list holds the ReserveFee items from GetOtherItems.
            this._compareNonCompeteFeeViewModel = new NonCompeteFeeViewModel(this.Xm.Id, GetOtherItems(ElementType.ReserveFee).ToList(), null, this.Resultdic.Keys.ToList(), path, userate, AqwmsgfLock, OnlyShowDifference);

            // GetResult works from Xm and the bidders, not from the view model just built, so its
            // results do not depend on the order of these two statements.
            GetResult();

            // A full blocking garbage collection runs after every pass, so Run pays for two.
            GC.Collect();
        }
        protected virtual void CompareOnly(bool userate, bool AqwmsgfLock, bool OnlyShowDifference)
        {
            string path;
            // This path does not depend on References and always has the trailing segment.
            // Example: Name "N" and "G" from ToGbqdtypeString() give
            // "ReportData.非竞争性报价清单.N.G.非竞争性报价清单".
            var QBPath = "ReportData.非竞争性报价清单.{0}.{1}.非竞争性报价清单".Replace("{1}", this.PathName.ToGbqdtypeString()).Replace("{0}", this.Name);
            path = QBPath;
            // The constructor receives userate and the lock flag but not OnlyShowDifference.
            // GetKzjQTXMFZCItems runs IsKzjFileADWQF and so also sets IsAdwqf as a side effect of
            // building this model.
            this._compareNonCompeteFeeViewModel = new NonCompeteFeeViewModel(this.Xm.Id, GetOtherItems(ElementType.ReserveFee).ToList(), GetKzjQTXMFZCItems(ElementType.NonCompeteFee).ToList(), this.Resultdic.Keys.ToList(), path, userate, AqwmsgfLock);

            GetResult();

            GC.Collect();
        }

        /// <summary>
        /// 获得合并比较中，同一位置的清单比较数据
        /// </summary>
        /// <param name="RabuttonContent"></param>
        /// <returns>此位置所用的清单数据</returns>
        protected IEnumerable<NonCompeteFeeCompareDataModel> CompareFx(string RabuttonContent)//清单比较
        {
            // With References the source document comes from References.Documents instead of the
            // project's biddings; both routes end in CompareFxCore.
            if (References != null)
            {
                return CompareFxQtzj(RabuttonContent);
            }
            #region  获得招标文件清单
            // A document matches only when both the position Name equals this.Name and its Type
            // equals PathName. FirstOrDefault gives null when none does, and that null goes to
            // CompareFxCore as is.
            QB.Model.Document zbdoc = this.Xm.Biddings.Select(p => p.ZbDocument).FirstOrDefault(p => p.EngineeringPosition.Name == this.Name && p.EngineeringPosition.Type == this.PathName);
            #endregion
            return CompareFxCore(RabuttonContent, zbdoc);
        }
        protected IEnumerable<NonCompeteFeeCompareDataModel> CompareFxQtzj(string RabuttonContent)//其他评标因素投标清单比较
        {
            #region  获得招标前置文件清单
            // Same match rule as CompareFx, but over References.Documents, whose order decides
            // which of several matches is used.
            QB.Model.Document zbdoc = this.References.Documents
                .Select(p => p.ZbDocument)
                .FirstOrDefault(p => p.EngineeringPosition.Name == this.Name && p.EngineeringPosition.Type == this.PathName);
            #endregion
            return CompareFxCore(RabuttonContent, zbdoc);
        }

        private void SetLocateInfo(NonCompeteFeeGridcellModel result, string Path, string Position, string MC, string Id, string XH)
        {
            // The button copies the arguments verbatim; DWBGBUTTON is computed after it, from Org
            // and the result that already holds this button.
            result.DWRFBUTTON = new ButtonModel
            {
                Path = Path,
                Position = Position,
                Id = Id,
                MC = MC,
                XH = XH
            };

            result.DWBGBUTTON = ReportHelper.GetEvaluateResult(Org, result);
        }
        /// <summary>
        /// 清单比较－工程量清单
        /// </summary>
        /// <param name="zbDocuments"></param>
        /// <param name="bidders"></param>
        /// <returns></returns>
        protected IEnumerable<NonCompeteFeeCompareDataModel> CompareGC(IEnumerable<Document> zbDocuments, IEnumerable<Bidder> bidders)
        {
            // Both branches end in CompareGCCore with the same arguments; References only decides
            // whether the call passes through CompareGCqtzj.
            if (this.References != null)
            {
                return this.CompareGCqtzj(zbDocuments, bidders);
            }
            return CompareGCCore(zbDocuments, bidders);
        }
        /// <summary>
        /// 清单比较－工程量清单
        /// </summary>
        /// <param name="zbDocuments"></param>
        /// <param name="bidders"></param>
        /// <returns></returns>
        protected IEnumerable<NonCompeteFeeCompareDataModel> CompareGCqtzj(IEnumerable<Document> zbDocuments, IEnumerable<Bidder> bidders)
        {
            return CompareGCCore(zbDocuments, bidders);
        }
        /// <summary>
        /// 清单比较－单项
        /// </summary>
        /// <param name="zbDocuments"></param>
        /// <param name="bidders"></param>
        /// <returns></returns>
        protected IEnumerable<NonCompeteFeeCompareDataModel> CompareDX(IEnumerable<Document> zbDocuments, IEnumerable<Bidder> bidders)
        {
            // As with CompareGC, both branches reach CompareDXCore with the same arguments.
            if (this.References != null)
            {
                return this.CompareDXqtzj(zbDocuments, bidders);
            }
            return CompareDXCore(zbDocuments, bidders);
        }
        /// <summary>
        /// 清单比较－单项
        /// </summary>
        /// <param name="zbDocuments"></param>
        /// <param name="bidders"></param>
        /// <returns></returns>
        protected IEnumerable<NonCompeteFeeCompareDataModel> CompareDXqtzj(IEnumerable<Document> zbDocuments, IEnumerable<Bidder> bidders)
        {
            return CompareDXCore(zbDocuments, bidders);
        }
        /// <summary>
        /// 清单比较－单位
        /// </summary>
        /// <param name="zbDocuments"></param>
        /// <param name="bidders"></param>
        /// <returns></returns>
        protected IEnumerable<NonCompeteFeeCompareDataModel> CompareDW(IEnumerable<Document> zbDocuments, IEnumerable<Bidder> bidders)
        {
            // As with CompareGC, both branches reach CompareDWCore with the same arguments.
            if (this.References != null)
            {
                return this.CompareDWqtzj(zbDocuments, bidders);
            }
            return CompareDWCore(zbDocuments, bidders);
        }
        /// <summary>
        /// 清单比较－单位
        /// </summary>
        /// <param name="zbDocuments"></param>
        /// <param name="bidders"></param>
        /// <returns></returns>
        protected IEnumerable<NonCompeteFeeCompareDataModel> CompareDWqtzj(IEnumerable<Document> zbDocuments, IEnumerable<Bidder> bidders)
        {
            return CompareDWCore(zbDocuments, bidders);
        }

        #region 其他非竞争性报价清单单位工程，其他非竞争性报价2017
        /// <summary>
        /// 清单比较－其他非竞争性报价清单单位工程，其他非竞争性报价
        /// </summary>
        /// <param name="TbList"></param>
        private void CompareQtzjcsf(List<Bidder> TbList)
        {
            #region 投标文件其他非竞争性报价清单工程，其他非竞争性报价
            //以招标文件为基础
            var TbList_QT = TbList;
            // Deferred query: each bidder in TbList is replaced by the project bidder with the
            // same Id, or null when none has it, and a null then fails at c.Sections.
            var Blist = from c in TbList_QT select Xm.Bidders.FirstOrDefault(p => p.Id == c.Id);
            IEnumerable<NonCompeteFeeCompareDataModel>[] B1list;
            if (References != null)
            {
                // Takes the first sub-section of the first section; List indexing throws
                // ArgumentOutOfRangeException when either level is empty.
                var onecsxm = this.Xm.Sections.ToList()[0].Sections.ToList()[0];
                // Only bidders without sections are evaluated. Every bidder here shares the
                // sub-section's parent document and the last References document of type PathName;
                // Last with a predicate throws InvalidOperationException when no document has that
                // type.
                B1list = (from c in Blist where c.Sections.Count == 0 select c.getQtzjxfcsf(onecsxm.GetParentDocument(), References.Documents.Last(p => p.EngineeringPosition.Type == this.PathName), this)).ToArray();
            }
            else
            {
                // Without References each bidder supplies its own Xm and its own last document of
                // type PathName, with the same Last rule.
                B1list = (from c in Blist where c.Sections.Count == 0 select c.getQtzjxfcsf(c.Xm, c.Documents.Last(p => p.EngineeringPosition.Type == this.PathName), this)).ToArray();
            }
            // When no bidder qualifies, every bidder in TbList gets TbList_QTF set to a list of
            // two empty inner lists.
            if (B1list == null || B1list.Length == 0)
            {
                foreach (var item in TbList)
                {
                    item.TbList_QTF = new List<List<AdjustQtfApproachModel>>
                    {
                        new List<AdjustQtfApproachModel>(),
                        new List<AdjustQtfApproachModel>(),
                    };
                }
                return;
            }
            #endregion
        }
        #endregion

        #region 非竞争性报价清单-封面
        /// <summary>
        /// 清单比较－非竞争性报价清单封面
        /// </summary>
        /// <param name="TbList"></param>
        private void CompareFccsf(List<Bidder> TbList)
        {
            #region 投标文件非竞争性报价清单_封面
            //以招标文件为基础
            var TbList_DW = TbList;


            // Deferred lookup of each bidder by Id, as in CompareQtzjcsf; a bidder missing from
            // Xm.Bidders gives null and fails at c.Documents.
            var Blist = from c in TbList_DW select Xm.Bidders.FirstOrDefault(p => p.Id == c.Id);
            IEnumerable<NonCompeteFeeCompareDataModel>[] B1list;
            if (References != null)
            {
                var onecsxm = this.Xm.Sections.ToList()[0].Sections.ToList()[0];
                // Bidders with at least one document are evaluated against the cover table path.
                // Unlike CompareQtzjcsf, the References document is the last one of any type.
                B1list = (from c in Blist where c.Documents.Any() select ReportHelper.getFc(c, onecsxm.GetParentDocument(), References.Documents.Last(), "ReportData.非竞争性报价清单.非竞争性报价汇总表.非竞争性报价清单_封面", this)).ToArray();
            }
            else
            {
                // Without References each bidder passes its own Xm and its own last document, of
                // any type.
                B1list = (from c in Blist where c.Documents.Any() select ReportHelper.getFc(c, c.Xm, c.Documents.Last(), "ReportData.非竞争性报价清单.非竞争性报价汇总表.非竞争性报价清单_封面", this)).ToArray();
            }
            if (B1list == null || B1list.Length == 0)
            {
                return;
            }
            #endregion
        }
        #endregion

        #region 非竞争性报价清单-投标人列
        /// <summary>
        /// 清单比较－非竞争性报价清单投标人列
        /// </summary>
        /// <param name="TbList"></param>
        private void CompareGrsmz(List<Bidder> TbList)
        {
            #region 投标文件非竞争性报价投标人列
            //以招标文件为基础
            var TbList_DW = TbList;


            // Same bidder lookup as in the cover comparison; only bidders with documents go on.
            var Blist = from c in TbList_DW select Xm.Bidders.FirstOrDefault(p => p.Id == c.Id);
            IEnumerable<NonCompeteFeeCompareDataModel>[] B1list;
            if (References != null)
            {
                var onecsxm = this.Xm.Sections.ToList()[0].Sections.ToList()[0];
                // Same structure as CompareFccsf, but through ReportHelper.getGr and the
                // bidder-column path.
                B1list = (from c in Blist where c.Documents.Any() select ReportHelper.getGr(c, onecsxm.GetParentDocument(), References.Documents.Last(), "ReportData.非竞争性报价清单.非竞争性报价汇总表.非竞争性报价清单投标人列", this)).ToArray();
            }
            else
            {
                B1list = (from c in Blist where c.Documents.Any() select ReportHelper.getGr(c, c.Xm, c.Documents.Last(), "ReportData.非竞争性报价清单.非竞争性报价汇总表.非竞争性报价清单投标人列", this)).ToArray();
            }
            if (B1list == null || B1list.Length == 0)
            {
                return;
            }
            #endregion
        }
        #endregion
        /// <summary>
        /// 对其他评标因素进行数据比对
        /// </summary>
        /// <param name="pathType"></param>
        /// <returns></returns>
        protected IEnumerable<NonCompeteFeeCompareDataModel> GetOtherItems(ElementType pathType)
        {
            //取出来只有感应的
            Invitation zbInvitation = this.Xm.Biddings.FirstOrDefault(p => p.ZbDocument.EngineeringPosition.Type == Model.ElementType.Invitation) as Invitation;
            // zbInvitation is the Bidding whose ZbDocument has type Invitation, cast with as, so a
            // matching bidding that is not an Invitation also yields null.
            Invitation tbInvitation;
            // Without References the same invitation object sits on both sides of the comparison.
            // With References the other side is the first Invitation document of the first
            // sub-section of the first section, or null if there is none.
            if (References == null)
            {
                tbInvitation = zbInvitation;
            }
            else
            {
                tbInvitation = this.Xm.Sections.ToList()[0].Sections.ToList()[0].Documents.FirstOrDefault(p => p.EngineeringPosition.Type == Model.ElementType.Invitation) as Invitation;
            }
            // 通常不存在
            if (zbInvitation == null)
            {
                return new NonCompeteFeeCompareDataModel[0];
            }
            // The comparison uses bidderResultCallback, so bidder results it produces go through
            // the same callback as in GetKzjQTXMFZCItems and GetResult.
            CompareResult cr1 = new CompareResult(zbInvitation, tbInvitation, bidderResultCallback);
            // Catalogs match by exact name against pathType's description. Where yields an empty,
            // lazily evaluated sequence rather than null when none match.
            var catalog_tabs = zbInvitation.Catalogs.Where(p => p.Name == pathType.ToDescriptionOrString());

            if (catalog_tabs == null)
            {
                return new NonCompeteFeeCompareDataModel[0];
            }
            // Example: a pathType whose description is "D" gives the tree path
            // "ReportData.投标文件.D".
            return cr1.GetQtCatalogTree("ReportData.投标文件.{0}".Replace("{0}", pathType.ToDescriptionOrString()), catalog_tabs);
        }
        /// <summary>
        /// 对开展的清单内容进行数据比对
        /// </summary>
        /// <param name="pathType"></param>
        /// <returns></returns>
        protected IEnumerable<NonCompeteFeeCompareDataModel> GetKzjQTXMFZCItems(ElementType pathType)
        {
            // The same table name is used by the four-argument AddCszljmcItems and as the path
            // prefix that CompareCszljmcItems filters on.
            string ciiltablename = "表六项目资产明材料";

            //取出来只有感应的
            var zbDocument = this.Xm.Contents.FirstOrDefault(p => p.Name == ciiltablename);
            // 通常不存在
            if (zbDocument == null)
            {
                return new NonCompeteFeeCompareDataModel[0];
            }
            Section secdoc;
            if (References == null)
            {
                // Without References the first section is used, and with References its first
                // sub-section; indexing throws when Sections is empty.
                secdoc = this.Xm.Sections[0];
            }
            else
            {
                secdoc = this.Xm.Sections[0].Sections[0];
            }
            Document tbDoc;
            // Besides choosing the source, IsKzjFileADWQF stores its answer in IsAdwqf. When true,
            // the table of the same name is taken from the section's Contents; otherwise the whole
            // Kzjdoc is compared.
            if (this.IsKzjFileADWQF(secdoc.Kzjdoc))
            {
                tbDoc = secdoc.Contents.FirstOrDefault(p => p.Name == ciiltablename);
            }
            else
            {
                tbDoc = secdoc.Kzjdoc;
            }
            if (tbDoc == null )
            {
                return new NonCompeteFeeCompareDataModel[0];
            }
            CompareResult cr1 = new CompareResult(zbDocument, tbDoc, bidderResultCallback);
            // The as-cast gives null when Catalogs is not an IEnumerable<Catalog>, and the method
            // then returns an empty array.
            var catalog_tabs = zbDocument.Catalogs as IEnumerable<Catalog>;
            if (catalog_tabs == null)
            {
                return new NonCompeteFeeCompareDataModel[0];
            }
            // Paths are rooted under "ReportData.开切标文件." plus the table name, matching the prefix
            // CompareCszljmcItems looks for.
            return cr1.GetQtCatalogTree("ReportData.开切标文件.{0}".Replace("{0}", ciiltablename), catalog_tabs);
        }
        #region 单位工程的
        /// <summary>
        /// 单位工程的
        /// </summary>
        /// <param name="RabuttonContent"></param>
        /// <param name="isSmz"></param>
        /// <returns></returns>
        protected IEnumerable<NonCompeteFeeCompareDataModel> CompareFxFccs(string RabuttonContent, bool isSmz = false)//清单比较
        {
            Document zbdoc;
            // Ordering by Position makes the lowest position win when several documents match;
            // only the non-References branch uses this ordered sequence.
            var zbDocuments = this.Xm.Biddings.Select(p => p.ZbDocument).OrderBy(p => p.EngineeringPosition.Position);
            if (this.References != null)//标段
            {
                zbdoc = this.References.Documents.Select(p => p.ZbDocument).FirstOrDefault(p => p.EngineeringPosition.Name == this.Name && p.EngineeringPosition.Type == this.PathName);
                // The References branch searches References.Documents and passes true as the third
                // argument; isSmz is forwarded unchanged in both branches.
                return CompareFxCore(RabuttonContent, zbdoc, true, isSmz);
            }

            zbdoc = zbDocuments.FirstOrDefault(p => p.EngineeringPosition.Name == this.Name && p.EngineeringPosition.Type == this.PathName);
            return CompareFxCore(RabuttonContent, zbdoc, false, isSmz);
        }
        /// <summary>
        /// 单位工程的
        /// </summary>
        /// <param name="zbDocuments"></param>
        /// <param name="bidders"></param>
        /// <param name="isSmz"></param>
        /// <returns></returns>
        protected IEnumerable<NonCompeteFeeCompareDataModel> CompareDWFccs(IEnumerable<Document> zbDocuments, IEnumerable<Bidder> bidders, bool isSmz = false)
        {
            if (this.References != null)
            {
                // Both branches make the same call, with GetFccsDataModels as the post-processing
                // step for the compared list.
                return this.CompareFccs(zbDocuments, bidders, GetFccsDataModels, isSmz);
            }
            return CompareFccs(zbDocuments, bidders, GetFccsDataModels, isSmz);
        }
        /// <summary>
        /// 单体工程的
        /// </summary>
        /// <param name="zbDocuments"></param>
        /// <param name="bidders"></param>
        /// <param name="isSmz"></param>
        /// <returns></returns>
        protected IEnumerable<NonCompeteFeeCompareDataModel> CompareDXFccs(IEnumerable<Document> zbDocuments, IEnumerable<Bidder> bidders, bool isSmz = false)
        {
            if (this.References != null)
            {
                // Same as CompareDWFccs: both branches call CompareFccs with GetFccsDataModels.
                return this.CompareFccs(zbDocuments, bidders, GetFccsDataModels, isSmz);
            }
            return CompareFccs(zbDocuments, bidders, GetFccsDataModels, isSmz);
        }
        /// <summary>
        /// 工程量清单比较
        /// </summary>
        /// <param name="zbDocuments"></param>
        /// <param name="bidders"></param>
        /// <param name="isSmz"></param>
        /// <returns></returns>
        protected IEnumerable<NonCompeteFeeCompareDataModel> CompareGCFccs(IEnumerable<Document> zbDocuments, IEnumerable<Bidder> bidders, bool isSmz = false)
        {
            // The extra bidder pass runs only when Name equals the DJX_GCLQDJS description; every
            // call then continues to CompareFccs.
            if (Name == Bills.DJX_GCLQDJS.ToDescriptionOrString())
            {
                foreach (var bidder in bidders)
                {
                    foreach (var doc in bidder.Documents)
                    {
                        if (doc.EngineeringPosition.Type == PathName)
                        {
                            // When no bidding document passes GetIsGrsmz, which is always the
                            // case while References is set, this document is skipped.
                            var zbdoc = this.Xm.Biddings.Select(p => p.ZbDocument).OrderBy(p => p.EngineeringPosition.Position).FirstOrDefault(p => GetIsGrsmz(p));
                            if (zbdoc == null)
                            {
                                continue;
                            }
                            // CompareFccsTree is called once per catalog of zbdoc with the same
                            // arguments, none taken from p, and the results are concatenated; a
                            // document with three catalogs gives three calls.
                            var zbNonCompetes = (zbdoc.Catalogs.SelectMany(p => CompareFccsTree(true, "ReportData.非竞争性报价清单.{0}.{1}".Replace("{1}", this.PathName.ToGbqdtypeString()).Replace("{0}", this.Name), null))).ToList();
                            var tbZljezcItems = doc.QtfzcItems.ToList();
                            // Findings land in the shared BidderResults list. The BidderResult
                            // made here has Bidder and an empty Positions list; Position keeps its
                            // default.
                            CompareCszljmcItems(zbNonCompetes, tbZljezcItems, new BidderResult { Bidder = bidder, Positions = new List<long>() }, BidderResults);
                        }
                    }
                }
            }

            return this.CompareFccs(zbDocuments, bidders, GetFccsDataModels, isSmz);
        }
        /// <summary>
        /// 判断非注入式造价软件生成文件的工程信息表，和清单的行名相同
        /// </summary>
        /// <param name="zbdoc"></param>
        /// <returns></returns>
        private bool GetIsGrsmz(Document zbdoc)
        {
            // All three conditions must hold, so any non-null References gives false. Example:
            // with no References, a single position named "X" passes only if Xm.Contents holds a
            // content named "X".
            return this.References == null
                && zbdoc.EngineeringPosition.IsSingle
                && this.Xm.Contents.Select(p => p.Name).Contains(zbdoc.EngineeringPosition.Name);
        }
        /// <summary>
        /// Fetches the i-th bidder tree for catalog c, moves its rows into item, and appends a
        /// model to list. number 0 searches from Xm; any other value searches from zbdoc's parent
        /// section.
        /// </summary>
        private void GetTbFyzcItems(int number, Document zbdoc, Catalog c, int i, ref NonCompeteFeeCompareDataModel item, ref NonCompeteFeeCompareDataModel m, ref List<NonCompeteFeeCompareDataModel> list)
        {
            // For non-zero number, zbdoc.ParentDocument is cast with as, so a parent that is not a
            // Section passes null to CompareFyzcTree.
            var tbNonCompetes = number == 0 ? CompareFyzcTree(this.Xm, false, c.Name) : CompareFyzcTree(zbdoc.ParentDocument as Section, false, c.Name);

            // ElementAtOrDefault returns null when i is past the end. Example: i = 2 with two
            // trees gives null and no rows move.
            var tbNonCompete = tbNonCompetes.ElementAtOrDefault(i);

            if (tbNonCompete != null)
            {
                // Rows are appended to item and the source model's lists are then replaced by new
                // empty lists, so after the move the rows belong to item only and m is left with
                // empty lists.
                item.非竞争性报价清单1.AddRange(tbNonCompete.非竞争性报价清单1);
                item.非竞争性报价清单2.AddRange(tbNonCompete.非竞争性报价清单2);
                tbNonCompete.非竞争性报价清单1 = new List<ReportBaseDataModel>();
                tbNonCompete.非竞争性报价清单2 = new List<ReportBaseDataModel>();
                m = tbNonCompete;
            }

            // m is null here only when the caller passed null and no tree was found; a non-null m
            // from the caller is added to list unchanged in that case.
            if (m == null)
            {
                m = new NonCompeteFeeCompareDataModel()
                {
                    非竞争性报价清单1 = new List<ReportBaseDataModel>(),
                    非竞争性报价清单2 = new List<ReportBaseDataModel>()
                };
            }
            list.Add(m);
        }
        protected IEnumerable<NonCompeteFeeCompareDataModel> GetCszljmcZljItems(ElementType pathType, bool OnlyShowDifference)
        {
            // The tenderer serves both as the catalog finder for the bidder side and, through
            // NoCancelBidder.Bidders, as the source of the bidders walked below.
            var tbbidder = this.Xm.Tenderer;//投标人
            ICatalogFinder tbFinder = tbbidder;
            // The Cast throws InvalidCastException if any ZbDocument is not an
            // IEnumerable<Catalog>. zbCatalog only decides whether the search below runs.
            var zbCatalog = this.Xm.Biddings.Select(p => p.ZbDocument).Cast<IEnumerable<Catalog>>().SelectMany(p => p).FirstOrDefault(p => p.Name == pathType.ToDescriptionOrString());
            IEnumerable<NonCompeteFeeCompareDataModel> zbNonCompetes;
            if (zbCatalog == null)
            {
                zbNonCompetes = new NonCompeteFeeCompareDataModel[0];
            }
            else
            {
                var zbQTfccsfModel = new QTFccsfModel();
                ICatalogFinder zbFinder = this.Xm;
                // The catalog is searched again through Xm, not taken from zbCatalog, and its
                // ChildCatalogs are used without a null check.
                var zbQtzjzljmc = zbFinder.FindCatalog(zbQTfccsfModel, new string[] { pathType.ToDescriptionOrString() }, false);
                var pathname = "ReportData.非竞争性报价清单.{0}.{1}".Replace("{1}", this.PathName.ToGbqdtypeString()).Replace("{0}", this.Name);
                zbNonCompetes = GetxfcsfTree(zbQtzjzljmc.ChildCatalogs, zbFinder, pathname, "资料列表").ToList().ToList();
            }
            var tbPrefix = "ReportData.投标文件.汇总表";
            // prefix selects which rows of each zb item are compared; tbPrefix roots the paths
            // built for the bidder side.
            var prefix = "ReportData.非竞争性报价清单.{0}.{1}".Replace("{1}", this.PathName.ToGbqdtypeString()).Replace("{0}", this.Name);
            var tbQTfccsfModel = new QTFccsfModel();
            // The tenderer's catalog named by the QTZJZLJMC description; its Children feed every
            // CompareItemTree call below.
            var tbQtzjzljmc = tbFinder.FindCatalog(tbQTfccsfModel, new string[] { Bills.QTZJZLJMC.ToDescriptionOrString() }, false);

            // 目录为顶级时第一个子目录为比较项
            Func<NonCompeteFeeCompareDataModel, string> leftPath = g => tbPrefix + "." + g.非竞争性报价清单1.First().Path;

            // Maps each zb item's first-row path to the models collected for it; the final result
            // is read back through this map in zbNonCompetes order.
            var cache = new Dictionary<String, IEnumerable<NonCompeteFeeCompareDataModel>>();

            foreach (var item in zbNonCompetes)
            {
                var list = new List<NonCompeteFeeCompareDataModel>();
                // Only rows whose path starts with prefix are compared; other rows of the item
                // take no part.
                var X = item.非竞争性报价清单1.Where(p => p.Path.StartsWith(prefix));
                // Makes sure item's row list is reset once per zb item, before the first bidder
                // rows are added.
                bool cleared = false;

                foreach (var x in X)
                {
                    // The path needs at least three segments. Example: "ReportData.非竞争性报价清单.N.G.K"
                    // gives Xs[2] = "N" and last segment "K".
                    var Xs = x.Path.Split('.');

                    foreach (var tbbidder1 in tbbidder.NoCancelBidder.Bidders)
                    {

                        // The number passed first is 100 × (bidder's index + 1) + the tenderer's
                        // index in the same list. Example: bidder at index 0 and tenderer at index
                        // 2 give 102; a tenderer not in the list gives index -1, so 99.
                        var tbNonCompetes1 = CompareItemTree(100 * (tbbidder1.NoCancelBidder.Bidders.IndexOf(tbbidder1) + 1) + tbbidder1.NoCancelBidder.Bidders.IndexOf(tbbidder), Xs[2], Xs[Xs.Length - 1], 2, tbPrefix, leftPath, tbQtzjzljmc.Children,
                            (leftItem, item1, m) =>
                            {
                                Document doc;

                                // The bidder must have a document whose EngineeringPosition equals
                                // item1; a null doc fails at doc.Catalogs below.
                                doc = tbbidder1.Documents.FirstOrDefault(p => item1 == p.EngineeringPosition);

                                StringBuilder builder = new StringBuilder();

                                var c = item1 as Catalog;
                                // The lookup keys are the first two Values of item1;
                                // ElementAtOrDefault passes null for any that is missing.
                                var catalog = doc.Catalogs.FindCatalog(c.Values.ElementAtOrDefault(0), c.Values.ElementAtOrDefault(1));
                                if (catalog == null)
                                {
                                    return new NonCompeteFeeCompareDataModel[0];
                                }

                                string path;
                                // A SegmentBidding owner gets the "工程" label and any other owner
                                // gets "单位", both followed by m + 1. Example: m = 0 gives ".工程1"
                                // or ".单位1".
                                if (tbbidder1.NoCancelBidder is SegmentBidding)
                                {
                                    path = GetPath(tbPrefix.Replace(@"\", @"\\") + ".工程" + (m + 1));
                                }
                                else
                                {
                                    path = GetPath(tbPrefix.Replace(@"\", @"\\") + ".单位" + (m + 1));
                                }
                                var IDPath = path + "." + catalog.Items.Key;
                                // The Items Id is preferred; when it is null the path-based IDPath
                                // stands in as the id.
                                var id = catalog.Items == null ? IDPath : (catalog.Items.Id == null ? IDPath : catalog.Items.Id.ToString());
                                ICatalogChildrenProvider provider;
                                provider = catalog.Items;

                                int i = 0;
                                // The foreach casts every child to QtzjItem and throws
                                // InvalidCastException on any other type; the text is FormatValue
                                // then Value for each child, joined with no separator.
                                foreach (QtzjItem p1 in provider)
                                {
                                    builder.Append(p1.FormatValue);
                                    builder.Append(p1.Value);

                                    i = i + 1;

                                    if (i > xmmclower.Length)
                                    {
                                        i = 1;
                                    }
                                }

                                StringBuilder builderNull = new StringBuilder();
                                // The same catalog keys are looked up in the project's Contents;
                                // when the project has no such catalog the bidder side is dropped
                                // too.
                                var zbZljezcNulls = Xm.Contents.FindCatalog(c.Values.ElementAtOrDefault(0), c.Values.ElementAtOrDefault(1));
                                if (zbZljezcNulls == null)
                                {
                                    return new NonCompeteFeeCompareDataModel[0];
                                }
                                var NullPath = "ReportData.非竞争性报价清单.{0}.{1}".Replace("{1}", this.PathName.ToGbqdtypeString()).Replace("{0}", this.Name);
                                var NullIDPath = NullPath + "." + zbZljezcNulls.Items.Key;
                                ICatalogChildrenProvider pnull;
                                pnull = zbZljezcNulls.Items;

                                int j = 0;
                                foreach (QtzjItem p1 in pnull)
                                {
                                    builderNull.Append(p1.FormatValue);
                                    builderNull.Append(p1.Value);

                                    j = j + 1;

                                    if (j > dwmclower.Length)
                                    {
                                        j = 1;
                                    }
                                }

                                // Both the bidder catalog text and the project catalog text go in
                                // one call, with the zb item's first row as the left-side
                                // reference.
                                var reserveMaterial = QtzjItem.GetCszljmcReserveMaterial(catalog, id, path, builder.ToString(), doc.ID.ToString(), doc.GetPath(), this, m, item1, c.Name,
                               IDPath, builderNull.ToString(), doc.ID.ToString(), doc.GetPath(), this, m, zbZljezcNulls, c.Name, IDPath, leftItem.非竞争性报价清单1.First());
                                NonCompeteFeeCompareDataModel Nonresult = new NonCompeteFeeCompareDataModel();
                                NonCompeteFeeCompareDataModel NonresultNull = new NonCompeteFeeCompareDataModel();
                                var resultList = new List<NonCompeteFeeCompareDataModel>();
                                // At most one model comes back: the reserve-material row when one
                                // is produced, otherwise the first row of every zb item, otherwise
                                // nothing.
                                if (reserveMaterial != null)
                                {
                                    Nonresult.非竞争性报价清单1 = new List<ReportBaseDataModel>();
                                    Nonresult.非竞争性报价清单1.Add(reserveMaterial);
                                    resultList.Add(Nonresult);
                                }
                                if (reserveMaterial == null && zbNonCompetes.Count() > 0)
                                {

                                    NonresultNull.非竞争性报价清单1 = new List<ReportBaseDataModel>();

                                    foreach (var zbr in zbNonCompetes)
                                    {
                                        NonresultNull.非竞争性报价清单1.Add(zbr.非竞争性报价清单1[0]);
                                    }

                                    resultList.Add(NonresultNull);
                                }
                                return resultList;
                            });
                        // This inner loop runs for every outer bidder, so the block below runs
                        // once per pair. Example: three bidders give nine passes per compared row.
                        foreach (var tbbidder1Z in tbbidder.NoCancelBidder.Bidders)
                        {
                            var tbNonCompetesZ = CompareItemTree(100 * (tbbidder1Z.NoCancelBidder.Bidders.IndexOf(tbbidder1Z) + 1) + tbbidder1Z.NoCancelBidder.Bidders.IndexOf(tbbidder), Xs[2], Xs[Xs.Length - 1], 2, tbPrefix, leftPath, tbQtzjzljmc.Children,
                               (leftItem, item2, m) =>
                               {
                                   Document doc = tbbidder1Z.Documents.FirstOrDefault(p => item2 == p.EngineeringPosition);
                                   // The id string joins the parent document ID, the document Id,
                                   // the QTZJZLJMC description and item2's Id, with no separator.
                                   return new[] { QtzjItem.GetNoCszljmcZljeZcModel(item2.Id, doc.ID.ToString(), doc.GetPath(), this, m, item2, Bills.QTZJZLJMC.ToDescriptionOrString(), doc.ParentDocument.ID.ToString() + doc.Id.ToString() + Bills.QTZJZLJMC.ToDescriptionOrString() + item2.Id.ToString(), leftItem.非竞争性报价清单1.First()) };
                               });
                            {
                                // The current item gets a fresh empty 非竞争性报价清单1 once, before
                                // its first bidder rows are added. X keeps walking the
                                // list it captured before this reset. The cache key at the end of
                                // the outer loop reads the rebuilt list.
                                var tbno = tbNonCompetes1.ToList();
                                var tbnoZ = tbNonCompetesZ.ToList();
                                if (!cleared)
                                {
                                    item.非竞争性报价清单1 = new List<ReportBaseDataModel>();
                                    cleared = true;
                                }
                                // The catalog-based rows from tbno take priority; the tbnoZ rows
                                // are used only when tbno is empty.
                                if (tbno.Count > 0)
                                {
                                    foreach (var t in tbno)
                                    {
                                        // "?" in the Left text of the first two rows is replaced
                                        // by the last character of tb_Item. Each model in tbno
                                        // must have at least two rows, or indexing [1] throws.
                                        t.非竞争性报价清单1[0].Left = t.非竞争性报价清单1[0].Left.Replace("?", tb_Item[tb_Item.Length - 1].ToString());
                                        t.非竞争性报价清单1[1].Left = t.非竞争性报价清单1[1].Left.Replace("?", tb_Item[tb_Item.Length - 1].ToString());
                                    }

                                    if (tbno != null)
                                    {
                                        foreach (var tbNonCompete in tbno)
                                        {
                                            item.非竞争性报价清单1.AddRange(tbNonCompete.非竞争性报价清单1);

                                        }
                                    }
                                }
                                else
                                {
                                    item.非竞争性报价清单1.AddRange(tbnoZ.SelectMany(p => p.非竞争性报价清单1));
                                }

                            }
                        }
                        // The same item object is added once per bidder per compared row. Example:
                        // two rows under prefix and three bidders put item into list six times.
                        list.Add(item);
                    }
                }

                // The key is read from the rebuilt row list, so First throws when nothing was
                // added after the reset. Two zb items with the same first path leave only the
                // later list in the cache.
                cache[item.非竞争性报价清单1.First().Path] = list;
            }

            // Each zb item is looked up by its current first path, so items sharing a path both
            // return the later list, and an item with no rows makes First throw.
            var result = zbNonCompetes.Select(p => cache[p.非竞争性报价清单1.First().Path]).SelectMany(p => p).ToList();
            if (OnlyShowDifference)
            {
                // Keeps only models in which no row is ColorNull; an empty row list passes All and
                // is kept.
                return result.Where(p => p.非竞争性报价清单1.All(p1 => p1.Color != CompareColors.ColorNull));
            }
            return result;
        }
        /// <summary>
        /// 移除没有差异的条目,会产生一些空节点
        /// </summary>
        /// <param name="zbNonCompetes"></param>
        /// <param name="OnlyShowDifference"></param>
        protected List<NonCompeteFeeCompareDataModel> FilterDiffItems(List<NonCompeteFeeCompareDataModel> zbNonCompetes, bool OnlyShowDifference)
        {
            // With OnlyShowDifference false every model passes. Otherwise a model is kept for a
            // heading Left, an IsQtfzc first row or any ColorNull row, and dropped for a null row
            // list or none of these.
            var result = zbNonCompetes.Where(t =>
                {
                    if (OnlyShowDifference == false) return true;

                    if (t.非竞争性报价清单1 == null)
                    {
                        return false;
                    }

                    // A null Left counts as "" and every space is removed first, so " 项 目 "
                    // matches "项目".
                    var left = (t.非竞争性报价清单1.First().Left ?? "").Replace(" ", "");
                    if (left == "项目" || left == "投标报价汇总表")
                    {
                        return true;
                    }

                    if (t.非竞争性报价清单1.First().IsQtfzc == true)
                    {
                        return true;
                    }

                    if (t.非竞争性报价清单1.Any(p1 => p1.Color == CompareColors.ColorNull))
                    {
                        return true;
                    }

                    return false;
                }).ToList();


            // A model is dropped while another survivor shares its first-row path, so the last one
            // of each path stays. Example: A then B with one path: at A the count is 2, so A goes;
            // at B it is 1, so B stays. Empty row lists make indexing [0] throw.
            foreach (var item in result.ToList())
            {
                var p = result.Where(p1 => p1.非竞争性报价清单1[0].Path == item.非竞争性报价清单1[0].Path);
                if (p.Count() > 1)
                {
                    result.Remove(item);
                }
            }

            return result;
        }
        protected List<NonCompeteFeeCompareDataModel> AddCszljmcItems(List<QtfzcItem> zbZljezcItems)
        {

            // Wraps all items into one model, using an empty id, the report path, -1 as the
            // position and each item's first Value; an item with no Values makes First throw.
            var model = new NonCompeteFeeCompareDataModel
            {
                非竞争性报价清单1 = zbZljezcItems.Select(item => QtzjItem.Getnoszljmc(item.Id,  "", "ReportData.非竞争性报价清单.{0}.{1}".Replace("{1}", this.PathName.ToGbqdtypeString()).Replace("{0}", this.Name), null, this, -1, item.Values.First(), item.Name, item.ParentCatalog, item.Parent)).ToList(),
            };
            var a = new List<NonCompeteFeeCompareDataModel>()
            {
                model
            };
            return a;
        }
        /// <summary>
        /// 计算所有投标人的其他非竞争性费用
        /// </summary>
        /// <param name="zbZljezcItems"></param>
        /// <returns></returns>
        protected List<NonCompeteFeeCompareDataModel> AddCszljmcItems(List<QtfzcItem> zbZljezcItems, Document zbd, Catalog c, int n)
        {
            // Same table name as in GetKzjQTXMFZCItems; without that content in the project the
            // method returns an empty list.
            string ciiltablename = "表六项目资产明材料";
            //取出来只有感应的
            var zbDocument = this.Xm.Contents.FirstOrDefault(p => p.Name == ciiltablename);
            if (zbDocument == null)
            {
                return new List<NonCompeteFeeCompareDataModel>();
            }
            var secondModel = new NonCompeteFeeCompareDataModel
            {
                非竞争性报价清单1 = zbZljezcItems
                                .Select(item1 =>
                                {

                                    StringBuilder builder = new StringBuilder();

                                    var item = item1 as QtfzcItem;
                                    // The lookup uses c, not the current item, so every item
                                    // resolves to the same catalog; a missing catalog puts a null
                                    // entry into the list.
                                    var catalog = zbDocument.Catalogs.FindCatalog(c.Values.ElementAtOrDefault(0), c.Values.ElementAtOrDefault(1));
                                    if (catalog == null)
                                    {
                                        return null;
                                    }
                                    // catalog.Items.Id must be non-null here; unlike
                                    // GetCszljmcZljItems there is no path-based fallback.
                                    string id = catalog.Items.Id.ToString();
                                    string path = "ReportData.开切标文件.{0}.序号.{1}".Replace("{1}", zbd.ID.ToString()).Replace("{0}", ciiltablename);
                                    ICatalogChildrenProvider p;
                                    // When the table is itself a Catalog its items are read
                                    // directly; otherwise a MergeCatalogChildrenProvider built
                                    // from zbd, the table name and id supplies them.
                                    if (zbDocument is Catalog)
                                    {
                                        p = catalog.Items;
                                    }
                                    else
                                    {
                                        p = new MergeCatalogChildrenProvider(zbd, ciiltablename, id);
                                    }

                                    int i = 0;
                                    foreach (QtzjItem p1 in p)
                                    {
                                        builder.Append(p1.FormatValue);
                                        builder.Append(p1.Value);

                                        i = i + 1;

                                        if (i > xmmclower.Length)
                                        {
                                            i = 1;
                                        }
                                    }
                                    // n is the caller's position index, and zbd.ObjectID and
                                    // c.Name identify the source for Getnoszljmc.
                                    var model = QtzjItem.Getnoszljmc(item.Id, id, path, builder.ToString(), this, n, zbd.ObjectID.ToString(), c.Name, item.Name, item.ParentCatalog);

                                    if (model != null)
                                    {
                                        // KzjId 1 marks a model built from the kzj table;
                                        // CompareCszljmcItems sets 0 on the zb items it extends.
                                        model.KzjId = 1;
                                    }
                                    return model;
                                }).ToList()
            };
            var a = new List<NonCompeteFeeCompareDataModel>()
            {
                secondModel
            };
            return a;
        }

        /// <summary>
        /// 对专用资料中的其他非竞争性比较
        /// </summary>
        /// <param name="zbNonCompetes"></param>
        /// <param name="tbZljezcItems"></param>
        /// <param name="bidderResult"></param>
        /// <param name="comparedResults"></param>
        protected void CompareCszljmcItems(List<NonCompeteFeeCompareDataModel> zbNonCompetes, List<QtfzcItem> tbZljezcItems, BidderResult bidderResult, List<BidderResult> comparedResults)
        {
            foreach (var item in zbNonCompetes)
            {
                var c = new List<NonCompeteFeeCompareDataModel>();
                var X = item.非竞争性报价清单1
                    .Where(p => p.Path.StartsWith("ReportData.开切标文件.表六项目资产明材料")).ToList();
                // i is shared by all compared rows of one zb item, while n restarts for each row.
                int i = 0;
                foreach (var x in X)
                {
                    List<QtfzcItem> zbZljezcItems = new List<QtfzcItem>();
                    // Null entries are dropped, so the counts differ exactly when the bidder list
                    // contained nulls.
                    zbZljezcItems = tbZljezcItems.Where(p => p != null).ToList();
                    int n = 0;
                    foreach (var p in zbZljezcItems)
                    {
                        // With no nulls dropped the two lists are the same sequence, so while i is
                        // in range the names at i agree and the loop stops at once, adding
                        // nothing.
                        if (zbZljezcItems.Count == tbZljezcItems.Count && zbZljezcItems[i].Name == tbZljezcItems[i].Name)
                        {
                            break;
                        }

                        // Example: bidder items [A, null, B] give [A, B]. A matches position 0 and
                        // advances i and n; B is then checked against position 1, which is null,
                        // so the names differ and rows are added.
                        if (p.Name == tbZljezcItems.ElementAtOrDefault(n)?.Name)
                        {
                            i++;
                            n++;
                            continue;
                        }

                        // All non-null bidder items are wrapped, not only those after the
                        // mismatch, and the loop then stops.
                        var item1 = new NonCompeteFeeCompareDataModel
                        {
                            非竞争性报价清单1 = zbZljezcItems.Select(item2 => QtzjItem.Getnoszljmc(item2.Id, "", "ReportData.非竞争性报价清单.{0}.{1}".Replace("{1}", this.PathName.ToGbqdtypeString()).Replace("{0}", this.Name), null, this, -1, item2.Values.First(), item2.Name, item2.ParentCatalog, item2.Parent)).ToList(),
                        };
                        c.Add(item1);
                        item.非竞争性报价清单1.AddRange(c[0].非竞争性报价清单1);
                        item.KzjId = 0;
                        break;
                    }
                }
                // continue skips only this zb item; the remaining ones are still compared.
                if (!item.非竞争性报价清单1.Any())
                {
                    continue;
                }
                // Takes the last row's Id after any rows were appended and converts it with
                // Convert.ToInt64; a zero result records nothing.
                var result = item.非竞争性报价清单1.Last().Id;

                var id1 = Convert.ToInt64(result);
                if (id1 != 0)
                {
                    // Results are keyed by Position. A new id adds the caller's bidderResult, so
                    // the same object can enter comparedResults once per new id; an existing entry
                    // just gains the id, duplicates included.
                    var comparedResult = comparedResults.FirstOrDefault(p => p.Position == id1);
                    if (comparedResult == null)
                    {
                        bidderResult.Positions.Add(id1);
                        comparedResults.Add(bidderResult);
                    }
                    else
                    {
                        comparedResult.Positions.Add(id1);
                    }
                }

            }
        }
        /// <summary>
        /// 对照要生成替换值到比较结果中
        /// </summary>
        /// <param name="zbZjcsItems"></param>
        /// <returns></returns>
        protected List<NonCompeteFeeCompareDataModel> AddZjcsItems(List<ZjcsItem> zbZjcsItems)
        {
            // Same single-model wrapping as the one-argument AddCszljmcItems, but through
            // GetsNszjModel and without taking a Value from each item.
            var item = new NonCompeteFeeCompareDataModel
            {
                非竞争性报价清单1 = zbZjcsItems.Select(p => QtzjItem.GetsNszjModel(p.Id,  "", "ReportData.非竞争性报价清单.{0}.{1}".Replace("{1}", this.PathName.ToGbqdtypeString()).Replace("{0}", this.Name), null, this, -1, p)).ToList(),
            };
            var a = new List<NonCompeteFeeCompareDataModel>()
            {
                item
            };
            return a;
        }

        /// <summary>
        /// 比较专业调整数据
        /// </summary>
        /// <param name="path"></param>
        /// <param name="position"></param>
        /// <param name="zbNonCompetes"></param>
        /// <param name="tbZjcsItems"></param>
        /// <param name="comparedResults"></param>
        protected void CompareZjcsItems(string path, string position, List<NonCompeteFeeCompareDataModel> zbNonCompetes, List<ZjcsItem> tbZjcsItems, List<BidderResult> comparedResults)
        {
            // i is shared across every zb item and every compared row, so its value carries over
            // between items.
            int i = 0;

            foreach (var item in zbNonCompetes)
            {
                var c = new List<NonCompeteFeeCompareDataModel>();

                var X = item.非竞争性报价清单1
                    .Where(p => p.Path.StartsWith(path)).ToList();

                foreach (var x in X)
                {
                    List<ZjcsItem> zbZjcsItems = new List<ZjcsItem>();
                    zbZjcsItems = tbZjcsItems.Where(p => p != null).ToList();
                    int n = 0;
                    foreach (var p in zbZjcsItems)
                    {
                        if (zbZjcsItems.Count == tbZjcsItems.Count && zbZjcsItems[i].Name == tbZjcsItems[i].Name)
                        {
                            break;
                        }

                        // Items are compared with ==, not by Name, unlike CompareCszljmcItems.
                        if (p == tbZjcsItems.ElementAtOrDefault(n))
                        {
                            i++;
                            n++;
                            continue;
                        }
                        var item1 = new NonCompeteFeeCompareDataModel
                        {
                            非竞争性报价清单1 = zbZjcsItems.Select(p1 => QtzjItem.GetsNszjModel(p1.Id, "", "ReportData.非竞争性报价清单.{0}.{1}".Replace("{1}", this.PathName.ToGbqdtypeString()).Replace("{0}", this.Name), null, this, -1, p1)).ToList()
                        };
                        c.Add(item1);
                        item.非竞争性报价清单1.AddRange(c[0].非竞争性报价清单1);
                        break;
                    }

                    // Last always has a row here, since x was taken from this same list.
                    var result = item.非竞争性报价清单1.Last().Id;

                    var id1 = Convert.ToInt64(result);
                    if (id1 != 0)
                    {
                        var comparedResult = comparedResults.FirstOrDefault(p => p.Position == id1);
                        if (comparedResult == null)
                        {
                            #region 当前投标人的位置
                            // In this branch id1 is non-zero, so position_zb always equals id1.
                            long position_zb = id1 == 0 ? 0 : id1;

                            comparedResults.Add(new BidderResult { Position = id1, Positions = new List<long> { position_zb } });

                            #endregion
                        }
                        else
                        {
                            // An id is added only once per result, unlike CompareCszljmcItems,
                            // which can add it again.
                            if (!comparedResult.Positions.Contains(id1))
                            {
                                comparedResult.Positions.Add(id1);
                            }
                        }
                    }
                }
            }
        }

        // 'pathType' cannot be 'ElementType.NonCompeteFee', 因为不会有，判断依据的ElementType.NonCompeteFee类型的投标文件。
        protected List<NonCompeteFeeCompareDataModel> GetDataModels(List<NonCompeteFeeCompareDataModel> CompareList, string RabuttonContent, ElementType pathType)
        {
            // list is new, but its models are the same objects as in CompareList, so row edits
            // below show through both.
            List<NonCompeteFeeCompareDataModel> list = FilterDiffItems(CompareList, qbOptions.ShowDifference);

            // Marker passed to MergeCompareResultToSubTree for every filtered model, together with
            // the parentless top rows.
            string suffix = "-Position-";

            // 1. 对于底端项目名称因为名称重复导致的问题，使用'比较的结果添加到子树'。
            //   (保留原子树中已有要素排序)
            var root = list.SelectMany(p => p.非竞争性报价清单1).Where(p => p.Parent == null).ToList();
            list.ForEach(item => MergeCompareResultToSubTree(item, CompareList, suffix, root));

            // case1: 自动扩右，如果CompareList的数量大于list，左侧数据使用c.非竞争性报价清单1.First()
            // 解释: case1: 结果在CompareList中没有的要素，但是本省有值，需要补充左侧数据维持所在层序关系。
            if (CompareList.Count > list.Count)
            {
                // Rows of models that the filter removed are collected, keeping the first row of
                // each path.
                var items = CompareList
                    .Where(p => !list
                    .Any(p1 => p1.非竞争性报价清单1.First().Path == p.非竞争性报价清单1.First().Path))
                    .SelectMany(p => p.非竞争性报价清单1)
                    .GroupBy(p => p.Path)
                    .Select(p => p.First())
                    .ToList();

                // 2. Merge单侧Cell
                foreach (var item in items)
                {
                    string path = item.Path;
                    var arr = path.Split('.');
                    int n;

                    // With more than five path segments, segment 4 names the target model.
                    // Example: "ReportData.A.B.C.3.D.左侧" gives n = 2 and relation "左侧". A
                    // non-numeric segment 4 makes Convert.ToInt32 throw FormatException.
                    if (arr.Length > 5)
                    {
                        n = Convert.ToInt32(arr[4]) - 1;
                        // Indices past the end go to the last model; an empty list gives -1 and
                        // ElementAt then throws.
                        if (n >= list.Count) n = list.Count - 1;
                    }
                    else
                    {
                        n = list.Count - 1;
                    }

                    List<ReportBaseDataModel> items2 = new List<ReportBaseDataModel>(2);
                    items2.Add(item);

                    // Segment 6 names the side; a path with seven or fewer segments yields null
                    // and gets no marker.
                    var relation = arr.ElementAtOrDefault(6);

                    if (relation == "两侧"
                        || relation == "左侧")
                    {
                        // The row must be a ReportLocalItem, otherwise reading Text throws
                        // NullReferenceException.
                        var text = (item as ReportLocalItem).Text;

                        // 标记统一缺少项 chooses between a ColorNull copy whose text is prefixed with
                        // "缺少:" and the result of ReportHelper.NoNameNull.
                        var tbItem1 = qbOptions.标记统一缺少项
                            ? new ReportLocalItem(item)
                            { Color = CompareColors.ColorNull, Text = "缺少:" + text }
                        : ReportHelper.NoNameNull(item.Id);

                        // A last segment "Repalce1st" overwrites the target model's first row with
                        // the marker; otherwise the marker is placed before the row.
                        if (arr[arr.Length - 1] == "Repalce1st")
                        {
                            list.ElementAt(n).非竞争性报价清单1[0] = tbItem1;
                        }
                        else
                        {
                            items2.Insert(0, tbItem1);
                        }
                    }

                    if (relation == "两侧"
                        || relation == "右侧")
                    {
                        // One marker is added per model in list, not per matching row. Example:
                        // three models add three markers after the row.
                        var tbItems = from c in list select c.非竞争性报价清单1.First();

                        foreach (var tbItem in tbItems)
                        {
                            var v = qbOptions.标记统一缺少项
                                ? new ReportLocalItem(item)
                                {
                                    Color = CompareColors.ColorNull,
                                    Value = "",
                                    Text = "缺少:" + (item as ReportLocalItem).Text
                                }
                            : ReportHelper.NoNameNull(item.Id);
                            items2.Add(v);
                        }
                    }
                    list.ElementAt(n).非竞争性报价清单1.AddRange(items2);
                }
            }
            // case2. 放左边 用于处理未合并的左侧数据,结果没有，但是左侧有值的情况， CompareList差值较小，
            // 解释: case2. 右侧项目由于添加左侧数据维持所在层序关系，但是左侧数量多，导致原有的左侧数据位置无法对齐右侧数据。
            else if (CompareList.Count < list.Count)
            {
                // Case 2 takes rows from list itself, without grouping by path, and ToList takes
                // them before the loop changes any model.
                var items = list
                    .Where(p => !CompareList
                    .Any(p1 => p1.非竞争性报价清单1.First().Path == p.非竞争性报价清单1.First().Path))
                    .SelectMany(p => p.非竞争性报价清单1).ToList();

                // 2. Merge单侧Cell
                foreach (var item in items)
                {
                    string path = item.Path;
                    var arr = path.Split('.');
                    int n;

                    if (arr.Length > 5)
                    {
                        n = Convert.ToInt32(arr[4]) - 1;
                        if (n >= list.Count) n = list.Count - 1;
                    }
                    else
                    {
                        n = list.Count - 1;
                    }

                    List<ReportBaseDataModel> items2 = new List<ReportBaseDataModel>(2);
                    items2.Add(item);

                    var relation = arr.ElementAtOrDefault(6);

                    if (relation == "两侧"
                        || relation == "左侧")
                    {
                        var text = (item as ReportLocalItem).Text;
                        var tbItem1 = qbOptions.标记统一缺少项
                            ? new ReportLocalItem(item)
                            { Color = CompareColors.ColorNull, Text = "缺少:" + text }
                        : ReportHelper.NoNameNull(item.Id);
                        if (arr[arr.Length - 1] == "Repalce1st")
                        {
                            list.ElementAt(n).非竞争性报价清单1[0] = tbItem1;
                        }
                        else
                        {
                            items2.Insert(0, tbItem1);
                        }
                    }

                    if (relation == "两侧"
                        || relation == "右侧")
                    {
                        var tbItems = from c in list select c.非竞争性报价清单1.First();

                        foreach (var tbItem in tbItems)
                        {

                            var v = qbOptions.标记统一缺少项
                                ? new ReportLocalItem(item)
                                {
                                    Color = CompareColors.ColorNull,
                                    Value = "",
                                    Text = "缺少:" + (item as ReportLocalItem).Text
                                }
                            : ReportHelper.NoNameNull(item.Id);

                            items2.Add(v);
                        }
                    }
                    // Rows taken from list models are appended again into list[n], so after this
                    // they appear in two models.
                    list.ElementAt(n).非竞争性报价清单1.AddRange(items2);
                }
            }

            List<NonCompeteFeeCompareDataModel> resultModels = new List<NonCompeteFeeCompareDataModel>();
            // Only models that pass the flag test below are returned; the list built above is not.
            foreach (var p1 in list)
            {
                //判断修改说明里面的内容
                bool showFlag = false;
                // The flag is only set inside this loop over 非竞争性报价清单2, so a model whose 非竞争性报价清单2
                // is empty is never returned.
                foreach (var item in p1.非竞争性报价清单2)
                {
                    var model1 = item as ReportLocalItem;
                    // Both branches set the flag the same way, from any 非竞争性报价清单1 row that is not
                    // ColorNull; they differ only in which watermark rules run.
                    if (qbOptions.ShowDifference)
                    {
                        if ((item as ReportLocalItem) != null && (item as ReportLocalItem).UserRate != "0" && qbOptions.标记统一缺少项 == false && ReportHelper.UniNum(item.Text))
                        {
                            // IsKzjFileADWQF runs once per qualifying row and overwrites IsAdwqf
                            // each time.
                            if (this.IsKzjFileADWQF(this.Xm.Sections[0].Kzjdoc))
                            {
                                (item as ReportLocalItem).Text = (item as ReportLocalItem).Text + ' ' + qbOptions.StrModifyWatermark;
                            }
                        }
                        foreach (var item2 in p1.非竞争性报价清单1)
                        {
                            if (item2.Color != CompareColors.ColorNull)
                            {
                                showFlag = true;
                            }
                        }
                    }
                    else
                    {
                        if ((item as ReportLocalItem) != null && (item as ReportLocalItem).UserRate != "0" && qbOptions.标记统一缺少项 == false && ReportHelper.UniNum(item.Text))
                        {
                            if (this.IsKzjFileADWQF(this.Xm.Sections[0].Kzjdoc))
                            {
                                (item as ReportLocalItem).Text = (item as ReportLocalItem).Text + ' ' + qbOptions.StrModifyWatermark;
                            }
                        }
                        if ((item as ReportLocalItem) != null && (item as ReportLocalItem).UserRate != "0" && qbOptions.标记统一缺少项 == false)
                        {
                            // Second rule: an IsQd row coloured ColorYellow gets the watermark.
                            // The rules are checked separately, so a row passing both the first
                            // and this one gets it twice.
                            if (this.IsKzjFileADWQF(this.Xm.Sections[0].Kzjdoc) && model1.IsQd == true)
                            {
                                if (model1.Color == CompareColors.ColorYellow)
                                {
                                    (item as ReportLocalItem).Text = (item as ReportLocalItem).Text + ' ' + qbOptions.StrModifyWatermark;
                                }
                            }
                        }
                        if ((item as ReportLocalItem) != null && (item as ReportLocalItem).UserRate == "0")
                        {
                            // Third rule: rows with UserRate "0" depend on IsAdwqf as left by the
                            // latest IsKzjFileADWQF call, which may be one made for an earlier
                            // row.
                            if (IsAdwqf)
                            {
                                (item as ReportLocalItem).Text = item.Text + ' ' + qbOptions.StrModifyWatermark;
                            }
                        }
                        foreach (var item2 in p1.非竞争性报价清单1)
                        {
                            if (item2.Color != CompareColors.ColorNull)
                            {
                                showFlag = true;
                            }
                        }
                    }
                }
                if (!showFlag)
                {
                    continue;
                }

                resultModels.Add(p1);
            }



            return resultModels;
        }

        /// <summary>
        /// 8个固定列,今后可能考虑配置。
        /// </summary>
        /// <param name="CompareList"></param>
        /// <param name="RabuttonContent"></param>
        /// <param name="pathType"></param>
        /// <returns></returns>
        protected List<NonCompeteFeeCompareDataModel> GetqtzjDataModels(List<NonCompeteFeeCompareDataModel> CompareList, string RabuttonContent, ElementType pathType)
        {
            List<NonCompeteFeeCompareDataModel> list = new List<NonCompeteFeeCompareDataModel>();

            // In the "开" mode with UseWrz and no References nothing is filtered out; otherwise
            // ShowDifference decides.
            list = this.Xm.UseWrz == true && RabuttonContent == "开" && References == null ? FilterDiffItems(CompareList, false) : FilterDiffItems(CompareList, qbOptions.ShowDifference);

            if (CompareList.Count > list.Count)
            {
                // Unlike GetDataModels and GetFccsDataModels, rows are not grouped by path here,
                // so a path repeated across removed models is merged once per occurrence.
                var items = CompareList
                    .Where(p => !list
                    .Any(p1 => p1.非竞争性报价清单1.First().Path == p.非竞争性报价清单1.First().Path))
                    .SelectMany(p => p.非竞争性报价清单1).ToList();

                // 2. Merge单侧Cell
                foreach (var item in items)
                {
                    string path = item.Path;
                    var arr = path.Split('.');
                    int n;

                    if (arr.Length > 5)
                    {
                        n = Convert.ToInt32(arr[4]) - 1;
                        if (n >= list.Count) n = list.Count - 1;
                    }
                    else
                    {
                        n = list.Count - 1;
                    }

                    List<ReportBaseDataModel> items2 = new List<ReportBaseDataModel>(2);
                    items2.Add(item);

                    var relation = arr.ElementAtOrDefault(6);

                    if (relation == "两侧"
                        || relation == "左侧")
                    {
                        var text = (item as ReportLocalItem).Text;
                        var tbItem1 = qbOptions.标记统一缺少项
                            ? new ReportLocalItem(item) { Color = CompareColors.ColorNull, Text = "缺少:" + text }
                        : ReportHelper.NoNameNull(item.Id);
                        if (arr[arr.Length - 1] == "Repalce1st")
                        {
                            list.ElementAt(n).非竞争性报价清单1[0] = tbItem1;
                        }
                        else
                        {
                            items2.Insert(0, tbItem1);
                        }
                    }

                    if (relation == "两侧"
                        || relation == "右侧")
                    {
                        var tbItems = from c in list select c.非竞争性报价清单1.First();

                        foreach (var tbItem in tbItems)
                        {
                            var v = qbOptions.标记统一缺少项
                                ? new ReportLocalItem(item)
                                {
                                    Color = CompareColors.ColorNull,
                                    Value = "",
                                    Text = "缺少:" + (item as ReportLocalItem).Text
                                }
                            : ReportHelper.NoNameNull(item.Id);
                            items2.Add(v);
                        }
                    }
                    list.ElementAt(n).非竞争性报价清单1.AddRange(items2);
                }
            }

            // The first watermark rule runs on 非竞争性报价清单1 rows whether or not ShowDifference is
            // set.
            foreach (var item4 in list)
            {
                //判断是否开标文件是否含有完整性文件
                foreach (var item in item4.非竞争性报价清单1)
                {

                    if ((item as ReportLocalItem) != null && (item as ReportLocalItem).UserRate != "0" && qbOptions.标记统一缺少项 == false && ReportHelper.UniNum(item.Text))
                    {
                        if (this.IsKzjFileADWQF(this.Xm.Sections[0].Kzjdoc))
                        {
                            (item as ReportLocalItem).Text = (item as ReportLocalItem).Text + ' ' + qbOptions.StrModifyWatermark;
                        }
                    }
                }
            }
            // The same three-part condition as the filter choice above, so button repair only
            // happens when nothing was filtered out.
            if (this.Xm.UseWrz == true && RabuttonContent == "开" && References == null)
            {
                foreach (var item4 in list)
                {
                    foreach (ReportBaseDataModel item in item4.非竞争性报价清单1)
                    {
                        //如果找到等于名称
                        if (item == null)
                            continue;
                        string abc = string.Empty;
                        // Keeps the row's original path, or "" when it has no button, so it can be
                        // put back below.
                        abc = item.ButtomDB == null ? "" : item.ButtomDB.Path;
                        // Any missing or empty button field rebuilds the whole button. XH becomes
                        // the first row's XH for two rows or fewer; with more rows it is the first
                        // IsQd row's XH, or "" when no row is IsQd.
                        if (item.ButtomDB == null || item.ButtomDB.Path == null || item.ButtomDB.Path == "" || item.ButtomDB.Position == null || item.ButtomDB.Position == "" || item.ButtomDB.MC == null || item.ButtomDB.MC == "" || item.ButtomDB.Id == null || item.ButtomDB.Id == "" || item.ButtomDB.XH == null || item.ButtomDB.XH == "" || item.ButtomDB.isQtjz == null || item.ButtomDB.SectionId == null)
                        {
                            // Id is the last isQtjz "0" button Id, else the last row's Id. MC is
                            // the last non-GC2008QD button MC, or the last row's Text when no row
                            // qualifies; a resulting "合计" becomes the GC2008QD description.
                            item.ButtomDB = new ButtonModel
                            {
                                Path = this.Xm.Sections[0].Kzjdoc.ID + "." + "ReportData.开切标文件.其他非竞争性报价清单" + "." + pathType.ToDescriptionOrString(),
                                SectionId = this.Xm.Sections[0].Id.ToString(),
                                Position = "单位",
                                Id = item4.非竞争性报价清单1.FirstOrDefault(p => p.ButtomDB != null && p.ButtomDB.isQtjz == "0") == null ? item4.非竞争性报价清单1.Select(p => p.Id).LastOrDefault() : item4.非竞争性报价清单1.Select(p => p.ButtomDB).Where(p => p != null && p.isQtjz == "0").Select(p => p.Id).LastOrDefault(),
                                isQtjz = "0",
                                MC = String.Equals(item4.非竞争性报价清单1.FirstOrDefault(p => p.ButtomDB != null && p.IsQd == true) == null ? item4.非竞争性报价清单1
                                .Select(p => p.Text).LastOrDefault() : item4.非竞争性报价清单1
                                .Select(p => p.ButtomDB).Where(p => p != null && p.MC != Bills.GC2008QD.ToDescriptionOrString()).Select(p => p.MC).LastOrDefault(), "合计") ? Bills.GC2008QD.ToDescriptionOrString() : item4.非竞争性报价清单1.FirstOrDefault(p => p.ButtomDB != null) == null ? item4.非竞争性报价清单1.Select(p => p.Text).LastOrDefault() : item4.非竞争性报价清单1.Select(p => p.ButtomDB).Where(p => p != null && p.MC != Bills.GC2008QD.ToDescriptionOrString()).Select(p => p.MC).LastOrDefault(),
                                XH = item4.非竞争性报价清单1.Count > 2 ? item4.非竞争性报价清单1.FirstOrDefault(p => p.IsQd == true) == null ? item4.非竞争性报价清单1.Count(p => p.IsQd == true) <= 1 ? "" : item4.非竞争性报价清单1.Where(p => p.IsQd != false).Select(p => p.XH).FirstOrDefault() : item4.非竞争性报价清单1.Where(p => p.IsQd == true).Select(p => p.XH).FirstOrDefault() : item4.非竞争性报价清单1.Select(p => p.XH).FirstOrDefault(),
                            };
                        }
                        // By operator precedence this is (button present and Format is GC2008QD
                        // with another MC) or MC is 单位工程 or MC is 建设项目; the button is non-null
                        // here in any case.
                        if (item.ButtomDB != null && (item.Format == Bills.GC2008QD.ToDescriptionOrString() && item.ButtomDB.MC != Bills.GC2008QD.ToDescriptionOrString()) || item.ButtomDB.MC == Bills.单位工程.ToDescriptionOrString() || item.ButtomDB.MC == Bills.建设项目.ToDescriptionOrString())
                        {
                            // The path is restored to the value saved before any rebuild, which is
                            // "" for a row that had no button.
                            item.ButtomDB.Path = abc;
                            item.ButtomDB.SectionId = this.References != null ? this.References.Id.ToString() : this.Xm.SectionsId.ToString();
                            // Inside this block UseWrz is already true, so isQtjz always becomes
                            // "1" for these rows.
                            if (this.Xm.UseWrz == true)
                            {
                                item.ButtomDB.isQtjz = "1";
                            }
                        }
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// 没有固定列
        /// </summary>
        /// <param name="CompareList"></param>
        /// <param name="RabuttonContent"></param>
        /// <param name="pathType"></param>
        /// <returns></returns>
        protected List<NonCompeteFeeCompareDataModel> GetFccsDataModels(List<NonCompeteFeeCompareDataModel> CompareList, string RabuttonContent, ElementType pathType)
        {
            List<NonCompeteFeeCompareDataModel> list = new List<NonCompeteFeeCompareDataModel>();

            // Filtering follows ShowDifference, with no "开" exception as in GetqtzjDataModels.
            list = FilterDiffItems(CompareList, qbOptions.ShowDifference);

            if (CompareList.Count > list.Count)
            {
                // As in GetDataModels case 1, rows of removed models are deduplicated by path
                // before merging.
                var items = CompareList
                    .Where(p => !list
                    .Any(p1 => p1.非竞争性报价清单1.First().Path == p.非竞争性报价清单1.First().Path))
                    .SelectMany(p => p.非竞争性报价清单1)
                    .GroupBy(p => p.Path)
                    .Select(p => p.First())
                    .ToList();

                // 2. Merge单侧Cell
                foreach (var item in items)
                {
                    string path = item.Path;
                    var arr = path.Split('.');
                    int n;

                    if (arr.Length > 5)
                    {
                        n = Convert.ToInt32(arr[4]) - 1;
                        if (n >= list.Count) n = list.Count - 1;
                    }
                    else
                    {
                        n = list.Count - 1;
                    }

                    List<ReportBaseDataModel> items2 = new List<ReportBaseDataModel>(2);
                    items2.Add(item);

                    var relation = arr.ElementAtOrDefault(6);

                    if (relation == "两侧"
                        || relation == "左侧")
                    {
                        var text = (item as ReportLocalItem).Text;
                        var tbItem1 = qbOptions.标记统一缺少项
                            ? new ReportLocalItem(item) { Color = CompareColors.ColorNull, Text = "缺少:" + text }
                        : ReportHelper.NoNameNull(item.Id);
                        if (arr[arr.Length - 1] == "Repalce1st")
                        {
                            list.ElementAt(n).非竞争性报价清单1[0] = tbItem1;
                        }
                        else
                        {
                            items2.Insert(0, tbItem1);
                        }
                    }

                    if (relation == "两侧"
                        || relation == "右侧")
                    {
                        var tbItems = from c in list select c.非竞争性报价清单1.First();

                        foreach (var tbItem in tbItems)
                        {
                            var v = qbOptions.标记统一缺少项
                                ? new ReportLocalItem(item)
                                {
                                    Color = CompareColors.ColorNull,
                                    Value = "",
                                    Text = "缺少:" + (item as ReportLocalItem).Text
                                }
                            : ReportHelper.NoNameNull(item.Id);
                            items2.Add(v);
                        }
                    }
                    list.ElementAt(n).非竞争性报价清单1.AddRange(items2);
                }
            }
            // Models are never removed here; the returned list keeps every model, and only the
            // non-ShowDifference branch changes rows.
            foreach (var item4 in list)
            {
                bool flag = false;
                if (qbOptions.ShowDifference)
                {
                    foreach (var item2 in item4.非竞争性报价清单1)
                    {
                        if (item2.Color != CompareColors.ColorNull)
                        {
                            flag = true;
                            continue;
                        }
                    }
                    // With ShowDifference set no rows change; the flag and the "无工程量清单" test only
                    // decide whether the rest of the body runs, and nothing follows.
                    if (flag == false && item4.非竞争性报价清单1.Count(p => p.Format == "无工程量清单") == 0)
                    {
                        continue;
                    }
                }
                else
                {
                    // Same three watermark rules as in GetDataModels, here applied to 非竞争性报价清单1
                    // rows.
                    foreach (var item in item4.非竞争性报价清单1)
                    {

                        if ((item as ReportLocalItem) != null && (item as ReportLocalItem).UserRate != "0" && qbOptions.标记统一缺少项 == false && ReportHelper.UniNum(item.Text))
                        {
                            if (this.IsKzjFileADWQF(this.Xm.Sections[0].Kzjdoc))
                            {
                                (item as ReportLocalItem).Text = (item as ReportLocalItem).Text + ' ' + qbOptions.StrModifyWatermark;
                            }
                        }
                        if ((item as ReportLocalItem) != null && (item as ReportLocalItem).UserRate != "0" && qbOptions.标记统一缺少项 == false)
                        {
                            if (this.IsKzjFileADWQF(this.Xm.Sections[0].Kzjdoc) && (item as ReportLocalItem).IsQd == true)
                            {
                                if (item.Color == CompareColors.ColorYellow)
                                {
                                    (item as ReportLocalItem).Text = (item as ReportLocalItem).Text + ' ' + qbOptions.StrModifyWatermark;
                                }
                            }
                        }
                        if ((item as ReportLocalItem) != null && (item as ReportLocalItem).UserRate == "0")
                        {
                            if (IsAdwqf)
                            {
                                (item as ReportLocalItem).Text = item.Text + ' ' + qbOptions.StrModifyWatermark;
                            }
                        }
                    }
                }
            }

            return list;
        }
        #endregion
        #region 获取比较的结果
        private void GetResult()
        {
            var CrList = new List<CompareResult>();
            //当前场景是否属于标段，用于编制招标控制价导入的情况
            var IS_Section = this.Xm.Sections.Any();
            // Starts from every bidder of the tenderer, the tenderer included.
            var v_Iterator = this.Xm.Tenderer.Bidders;
            //如果招标人也是某个投标人，投标资料中也可能存在招标人，此时排除招标人本身
            if (v_Iterator.Any(p => p != this.Xm.Tenderer && p is IBidder && p.NoCancelBidder == this.Xm.Tenderer.NoCancelBidder))
            {
                // When another IBidder shares the tenderer's NoCancelBidder, only those bidders
                // are compared and the tenderer itself is left out.
                v_Iterator = this.Xm.Tenderer.Bidders.Where(p => p != this.Xm.Tenderer && p is IBidder && p.NoCancelBidder == this.Xm.Tenderer.NoCancelBidder).Cast<Bidder>().ToList();
            }
            foreach (var i in v_Iterator)
            {
                NonCompeteFeeViewModel nonCompeteFeeViewModel = null;
                // Any exception for one bidder drops that bidder's result and the loop moves on to
                // the next.
                try
                {
                    var name = "{0}-{1}".Replace("{0}", i.NoCancelBidder.AllLiableDepartmentName);
                    // Example: department "D" and Name "N" give "D-N". {0} is replaced first, so
                    // text inside the department name is then scanned for {1}.
                    var Name = name.Replace("{1}", this.Name);
                    //投标人序号，招标编码，工程级别，投标资料名称
                    var brt = ChangeToJsonCmd.ChangeTo_Cmd(i, i.Id.ToString(), this.References != null ? this.References.Id.ToString() : this.Xm.SectionsId.ToString(), i.Xm.Level, Name, bidderResultCallback);
                    // The project data is rebuilt for every bidder; its 前置文件2017 list must have at
                    // least two entries, as index 1 is read.
                    var xfcs = ChangeToXfcsCmd.GetNonCompeteFeeReportDataModel(this.Xm);
                    xfcsModel model = xfcs.前置文件2017[1];
                    if (model.Key == "reserveFee")
                    {
                        // Once set it stays true for every later bidder in this call, even if
                        // their data has another key.
                        IS_Section = true;
                    }
                    #region 非竞争报价清单显示隐藏行
                    // Without options the comparison runs without the difference flag.
                    if (qbOptions == null)
                    {
                        nonCompeteFeeViewModel = brt.非竞争性报价2017.Compare(xfcs.非竞争性报价2017);
                    }
                    else
                    {
                        nonCompeteFeeViewModel = brt.非竞争性报价2017.Compare(xfcs.非竞争性报价2017, qbOptions.ShowDifference);
                    }
                    #endregion

                    #region 获得简单比较结果
                    // IS_Section as it stands after this bidder goes into its result.
                    var cr = new CompareResult(i, IS_Section, nonCompeteFeeViewModel);
                    CrList.Add(cr);
                    #endregion
                }
                catch (Exception e)
                {

                }
            }

            #region 生成比较结果
            // The merged result goes to JudgeResult; when every bidder failed, it holds only empty
            // lists.
            var compareResult = CombineResult(CrList);
            JudgeResult(compareResult);
            #endregion
        }

        private CompareResult CombineResult(List<CompareResult> listCR)
        {
            // Each listed property is the concatenation of that property over all inputs, in input
            // order; properties not listed keep what the parameterless constructor gives.
            var result = new CompareResult();
            #region 将部分的值进行合并处理
            result.Bidders = listCR
                .SelectMany(p => p.Bidders)
                .ToList();

            result.AllItems = listCR
                .SelectMany(p => p.AllItems)
                .ToList();

            result.Items = listCR
                .SelectMany(p => p.Items)
                .ToList();

            result.ErrItems = listCR
                .SelectMany(p => p.ErrItems)
                .ToList();

            result.ErrReasons = listCR
                .SelectMany(p => p.ErrReasons)
                .ToList();

            result.PositivePraise = listCR
                .SelectMany(p => p.PositivePraise)
                .ToList();

            result.UnConformities = listCR
                .SelectMany(p => p.UnConformities)
                .ToList();

            result.DifferenceItems = listCR
                .SelectMany(p => p.DifferenceItems)
                .ToList();

            result.SectionRemainItems = listCR
                .SelectMany(p => p.SectionRemainItems)
                .ToList();


            result.TenderBaseInformation = listCR
                .SelectMany(p => p.TenderBaseInformation)
                .ToList();


            result.DeclarationForm = listCR
                .SelectMany(p => p.DeclarationForm)
                .ToList();

            result.BillOfQuantities = listCR
                .SelectMany(p => p.BillOfQuantities)
                .ToList();


            result.TenderProjectSummary = listCR
                .SelectMany(p => p.TenderProjectSummary)
                .ToList();

            result.UnitProjectSummary = listCR
                .SelectMany(p => p.UnitProjectSummary)
                .ToList();

            result.UnitEngineeringCostSummary = listCR
                .SelectMany(p => p.UnitEngineeringCostSummary)
                .ToList();

            result.UnitWorksBillOfQuantities = listCR
                .SelectMany(p => p.UnitWorksBillOfQuantities)
                .ToList();

            result.FeeCalculationTable = listCR
                .SelectMany(p => p.FeeCalculationTable)
                .ToList();

            result.QualifiedTenderer = listCR
                .SelectMany(p => p.QualifiedTenderer)
                .ToList();

            result.DeviatedOutOfBidding = listCR
                .SelectMany(p => p.DeviatedOutOfBidding)
                .ToList();
            #endregion
            return result;
        }
        #endregion
        #region 是否使用下浮
        /// <summary>
        /// 是否使用下浮
        /// </summary>
        /// <param name="bcdmList"></param>
        /// <returns></returns>
        private List<QdItemCompareResult> GetQCRList(List<BidderCompareDataModel> bcdmList)
        {
            // Builds one difference result per finding, all typed 非竞争性费用有差异, from each bidder's
            // 工程总价表 entries and 项目拟警告函 entries.
            List<QdItemCompareResult> list = new List<QdItemCompareResult>();
            foreach (var bCdm in bcdmList)
            {
                foreach (var cdm in bCdm.Cdm)
                {
                    foreach (var item in cdm.工程总价表)
                    {
                        // An MViewModel entry is always reported, with Position "DXGC-" plus its
                        // ID, before its items are checked.
                        var mcdm = item as MViewModel;
                        if (mcdm != null)
                        {
                            var result = new QdItemCompareResult
                            {
                                所属类型 = ResultType.非竞争性费用有差异,
                                Position = "DXGC-" + mcdm.ID,
                                Text = "其他非竞争性费用费用有差异",
                            };
                            list.Add(result);
                        }
                        // When the entry is a CliamFreeSection, its nested sections are walked
                        // after the direct items.
                        var cData1 = item as CliamFreeSection;
                        foreach (var item4 in item.items)
                        {
                            var cData2 = item4.Value as CliamFreeQDItem;
                            if (cData2 != null)
                            {
                                // Only the sums of the four values are compared. Values 1, 2, 3, 4
                                // against 4, 3, 2, 1 both give 10 and add no result. An item that
                                // is not an MViewModel records its difference at item.Tag.
                                if (cData2.Quantity1 + cData2.UnitPrice1 + cData2.总价1 + cData2.综合单价1 != cData2.Quantity2 + cData2.UnitPrice2 + cData2.总价2 + cData2.综合单价2)
                                {
                                    var result1 = new QdItemCompareResult
                                    {
                                        所属类型 = ResultType.非竞争性费用有差异,
                                        Text = "其他非竞争性费用费用有差异",
                                        Position = mcdm != null ? "DXGC-" + mcdm.ID : item.Tag,
                                    };
                                    list.Add(result1);
                                }
                            }
                            // A null value records one result at item.Tag and stops walking this
                            // entry's items, so later items are not checked.
                            if (item4.Value == null)
                            {
                                var result1 = new QdItemCompareResult
                                {
                                    所属类型 = ResultType.非竞争性费用有差异,
                                    Text = "其他非竞争性费用费用有差异",
                                    Position = item.Tag,
                                };
                                list.Add(result1);
                                break;
                            }
                            // Views compare BudgetSum1 with BudgetSum2 directly, and a difference
                            // is reported at item.Tag.
                            var cData3 = item4.Value as CliamFreeView;
                            if (cData3 != null)
                            {
                                if (cData3.BudgetSum1 != cData3.BudgetSum2)
                                {
                                    var result1 = new QdItemCompareResult
                                    {
                                        所属类型 = ResultType.非竞争性费用有差异,
                                        Text = "其他非竞争性费用费用有差异",
                                        Position = item.Tag,
                                    };
                                    list.Add(result1);
                                }
                            }
                        }
                        if (cData1 != null)
                        {
                            // The foreach casts every element of CliamFrees to CliamFreeSection
                            // and throws InvalidCastException on any other type.
                            foreach (CliamFreeSection item3 in cData1.CliamFrees)
                            {
                                foreach (var item2 in item3.Value.items)
                                {
                                    var cData2 = item2.Value as CliamFreeQDItem;
                                    if (cData2 != null)
                                    {
                                        // Same sum comparison as for the direct items; an entry
                                        // that is not an MViewModel reports at item.Tag.
                                        if (cData2.Quantity1 + cData2.UnitPrice1 + cData2.总价1 + cData2.综合单价1 != cData2.Quantity2 + cData2.UnitPrice2 + cData2.总价2 + cData2.综合单价2)
                                        {
                                            var result2 = new QdItemCompareResult
                                            {
                                                所属类型 = ResultType.非竞争性费用有差异,
                                                Text = "其他非竞争性费用费用有差异",
                                                Position = mcdm != null ? "DXGC-" + mcdm.ID : item.Tag,
                                            };
                                            list.Add(result2);
                                        }
                                    }
                                    if (item2.Value == null)
                                    {
                                        var result1 = new QdItemCompareResult
                                        {
                                            所属类型 = ResultType.非竞争性费用有差异,
                                            Text = "其他非竞争性费用费用有差异",
                                            Position = item.Tag,
                                        };
                                        list.Add(result1);
                                        break;
                                    }
                                    var cData3 = item2.Value as CliamFreeView;
                                    if (cData3 != null)
                                    {
                                        if (cData3.BudgetSum1 != cData3.BudgetSum2)
                                        {
                                            var result1 = new QdItemCompareResult
                                            {
                                                所属类型 = ResultType.非竞争性费用有差异,
                                                Text = "其他非竞争性费用费用有差异",
                                                Position = item.Tag,
                                            };
                                            list.Add(result1);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // At most one warning result is added per data model: the first entry with
                    // values is reported and the loop ends. Example: three entries where only the
                    // second has values give one result at its Position.
                    foreach (var item in cdm.项目拟警告函)
                    {
                        if (item.Values.Count > 0)
                        {
                            var result1 = new QdItemCompareResult
                            {
                                所属类型 = ResultType.非竞争性费用有差异,
                                Text = "其他非竞争性费用费用有差异",
                                Position = item.Position,
                            };
                            list.Add(result1);
                            break;
                        }
                    }
                }
            }
            return list;
        }
        #endregion
        #region 新2017版本
        protected List<BidderCompareDataModel> BuildDatas()
        {
            var people = this.Xm.Tenderer;
            //投标文件不存在为空返回
            if (!this.Xm.Bidders.Any())
            {
                return new List<BidderCompareDataModel>();
            }
            //从isleave为0的投标人开始计算
            if (!this.Xm.Bidders.Any(p => p.Leave == false))
            {
                return new List<BidderCompareDataModel>();
            }
            List<BidderCompareDataModel> result = new List<BidderCompareDataModel>();
            //计算招标人的特征
            var zb = people.ChangeToCompareDataXfcsJson(Document.GetAllLevelUnitsXfcs());
            if (References != null)
            {
                var onecsxm = this.Xm.Sections.First().Sections.First();
                zb = people.ChangeToCompareDataXfcsJson(Document.GetAllRefsUnitsXfcs(onecsxm.GetParentDocument(), References.Documents.Last()));
            }
            // Only bidders still present are compared, ordered by TenderIndex.
            var tb = this.Xm.Bidders.Where(p => p.Leave == false).OrderBy(p => p.TenderIndex);
            bool notOpenTenderers = this.Xm.NotOpenTenderers;
            int j = 0;
            foreach (var bidder in tb)
            {
                // With NotOpenTenderers set, j is 1 after the first bidder, so only the lowest
                // TenderIndex bidder is compared.
                if (notOpenTenderers == true && j > 0)
                {
                    continue;
                }
                j += 1;
                // changeValue is true when the bidder's Acceptance equals the project's
                // HasAcceptance.
                bool changeValue = bidder.Acceptance == this.Xm.HasAcceptance;
                var tbxfcs = bidder.ChangeToCompareDataXfcsJson(Document.GetAllLevelUnitsXfcs(), changeValue);
                if (References != null)
                {
                    var onecsxm = this.Xm.Sections.First().Sections.First();
                    tbxfcs = bidder.ChangeToCompareDataXfcsJson(Document.GetAllRefsUnitsXfcs(onecsxm.GetParentDocument(), References.Documents.Last()), changeValue);
                }
                // CompareResult holds the differences against the tenderer data; the bidder is
                // added to it so later passes know who it belongs to.
                var model = new BidderCompareDataModel
                {
                    Bidder = bidder,
                    CompareResult = tbxfcs.WhetherItIsSame(zb),
                    Cdm = tbxfcs,
                };
                model.CompareResult.Bidders.Add(bidder);
                result.Add(model);
            }
            return result;
        }
        /// <summary>
        /// 系统核心逻辑
        /// </summary>
        private void CompareCore()
        {
            // The project-wide pass runs first, then one pass per section, and GetResult last; an
            // empty project list ends the method with no judging at all.
            List<BidderCompareDataModel> result = BuildDatas();
            if (result.Count <= 0)
            {
                return;
            }
            List<QdItemCompareResult> list = GetQCRList(result);
            #region 生成比较结果
            // Only Items is set on the wrapper, so the other merged properties come from
            // CompareResult's constructor.
            var compareResult = CombineResult(new List<CompareResult> { new CompareResult { Items = list } });
            JudgeResult(compareResult);
            #endregion

            #region 比较标段
            if (this.Xm.Sections.Count > 0)
            {
                foreach (var item in this.Xm.Sections)
                {
                    var result2 = new List<BidderCompareDataModel>();
                    var people1 = item.Tenderer;
                    //投标文件不存在为空返回
                    if (!item.Bidders.Any())
                    {
                        // A section with no bidders is skipped. A section with none still
                        // present ends the whole method, skipping every later section and the
                        // GetResult call at the end.
                        continue;
                    }
                    //处理套打维正标段
                    if (item.Bidders.Count == 1)
                    {


                        // A one-bidder section gets an empty Cdm, so GetQCRList finds nothing for
                        // it and the section adds no findings.
                        var model = new BidderCompareDataModel
                        {
                            Bidder = item.Bidders[0],
                            Cdm = new List<ViewModels.CatalogDataModel>(),
                            CompareResult = new QdItemCompareResult(),
                        };
                        result2.Add(model);
                    }
                    else
                    {
                        //从isleave为0的投标人开始计算
                        if (!item.Bidders.Any(p => p.Leave == false))
                        {
                            return;
                        }
                        //计算招标人的特征
                        var zb1 = people1.ChangeToCompareDataXfcsJson(Document.GetAllLevelUnitsXfcs());
                        // Section data is computed from the section's tenderer, but with
                        // References it is replaced by data from this project's first sub-section,
                        // not this section.
                        if (References != null)
                        {
                            var onecsxm = this.Xm.Sections.First().Sections.First();
                            zb1 = people1.ChangeToCompareDataXfcsJson(Document.GetAllRefsUnitsXfcs(onecsxm.GetParentDocument(), References.Documents.Last()));
                        }
                        var tb1 = item.Bidders.Where(p => p.Leave == false).OrderBy(p => p.TenderIndex);
                        bool notOpenTenderers1 = this.Xm.NotOpenTenderers;
                        int v = 0;
                        // As in BuildDatas, NotOpenTenderers limits each section to its first
                        // present bidder; here v is raised only after a bidder is added.
                        foreach (var bidder in tb1)
                        {
                            //判断开标不唱标时只计算第一个投标人
                            if (notOpenTenderers1 == true && v > 0)
                            {
                                continue;
                            }

                            bool changeValue = bidder.Acceptance == this.Xm.HasAcceptance;
                            var tbxfcs1 = bidder.ChangeToCompareDataXfcsJson(Document.GetAllLevelUnitsXfcs(), changeValue);
                            if (References != null)
                            {
                                var onecsxm = this.Xm.Sections.First().Sections.First();
                                tbxfcs1 = bidder.ChangeToCompareDataXfcsJson(Document.GetAllRefsUnitsXfcs(onecsxm.GetParentDocument(), References.Documents.Last()), changeValue);
                            }
                            var model = new BidderCompareDataModel
                            {
                                Bidder = bidder,
                                CompareResult = tbxfcs1.WhetherItIsSame(zb1),
                                Cdm = tbxfcs1,
                            };
                            model.CompareResult.Bidders.Add(bidder);
                            result2.Add(model);
                            v += 1;
                        }
                    }
                    // Each section's findings are judged separately from the project-wide ones.
                    List<QdItemCompareResult> list1 = GetQCRList(result2);
                    #region 生成比较结果
                    var compareResult1 = CombineResult(new List<CompareResult> { new CompareResult { Items = list1 } });
                    JudgeResult(compareResult1);
                    #endregion
                }

            }
            #endregion

            //从筛选出列表，筛选出未比较项目
            GetResult();

        }



        private void SetLocateInfo(Model.XmItem xmItem, QB.Core.DataModels.QdItemCompareResult result)
        {
            // Buttom and DWRFBUTTON get identical contents. Position is the item's Position when
            // it converts to a decimal above zero, else ZbqdId; example: Position "0" uses ZbqdId.
            result.Buttom = new ButtonModel
            {
                Path = "ReportData.非竞争性报价清单.{0}".
                    Replace("{0}", this.Name),
                Id = xmItem.Id.ToString(),
                MC = xmItem.Name,
                Position = xmItem.Position.ToDecimal() > 0 ? xmItem.Position.ToString() : xmItem.ZbqdId.ToString(),
                XH = xmItem.Id.ToString(),
            };
            result.DWRFBUTTON = new ButtonModel
            {
                Path = "ReportData.非竞争性报价清单.{0}".
                    Replace("{0}", this.Name),
                Id = xmItem.Id.ToString(),
                MC = xmItem.Name,
                Position = xmItem.Position.ToDecimal() > 0 ? xmItem.Position.ToString() : xmItem.ZbqdId.ToString(),
                XH = xmItem.Id.ToString(),
            };
            // Runs after both buttons are filled in.
            result.DWBGBUTTON = ReportHelper.GetEvaluateResult(Org, result);
        }
        private void SetLocateInfo(string ResultTypeName, QB.Core.DataModels.QdItemCompareResult result)
        {
            // Used for results not tied to one item: Position is always "DXGC" and MC carries the
            // result type name, with no Id or XH.
            result.Buttom = new ButtonModel
            {
                Path = "ReportData.非竞争性报价清单.{0}".
                    Replace("{0}", this.Name),
                MC = ResultTypeName,
                Position = "DXGC",
            };
            result.DWRFBUTTON = new ButtonModel
            {
                Path = "ReportData.非竞争性报价清单.{0}".
                    Replace("{0}", this.Name),
                MC = ResultTypeName,
                Position = "DXGC",
            };
            result.DWBGBUTTON = ReportHelper.GetEvaluateResult(Org, result);
        }
        #endregion
        /// <summary>
        /// 判断开标文件是否含有A,完整性申明文件不从工程量清单那里获取
        /// </summary>
        /// <param name="kzjdoc"></param>
        /// <returns></returns>
        public bool IsKzjFileADWQF(Document kzjdoc)
        {
            //为完整性文件
            //判断文件里面是不是开标文件
            if (kzjdoc.ElementType.ToElementTypeString() != Bills.STR_CLAUSE.ToDescriptionOrString())
            {
                this.IsAdwqf = false;
                return false;
            }
            // Both branches below take the first catalog, so the catalog list must not be empty,
            // or indexing [0] throws.
            var cl = kzjdoc.Catalogs.ToList();
            // Each bounded loop here runs once, so only first elements are ever inspected.
            for (int i = 0; i < 1; i++)
            {
                Catalog catalog;
                if (cl.Count <= 1)
                {
                    catalog = cl[0];
                }
                else
                {
                    catalog = cl[0];
                }
                // The first catalog must have a first child whose own children list is not empty;
                // otherwise First or indexing [0] throws.
                var c = catalog.ChildCatalogs.First().ChildCatalogs.ToList();
                for (int j = 0; j < 1; j++)
                {
                    // Example: children [DEFINITIONCOMPLETE, other] give true at once.
                    if (c[j].Name == Bills.DEFINITIONCOMPLETE.ToDescriptionOrString())
                    {
                        this.IsAdwqf = true;
                        return true;

                    }
                    // One level deeper is searched only when there is a single child. Example: [X]
                    // whose first child is DEFINITIONCOMPLETE gives true, while [X, Y] with the
                    // same X gives false.
                    if (c.Count <= 1)
                    {
                        var n = c[j].ChildCatalogs.ToList();
                        for (int p = 0; p < 1; p++)
                        {
                            if (n[p].Name == Bills.DEFINITIONCOMPLETE.ToDescriptionOrString())
                            {
                                this.IsAdwqf = true;
                                return true;

                            }
                        }
                    }
                }
            }
            this.IsAdwqf = false;
            return false;
        }
    }
}
