using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.QDBusiness.工程历史数据查询
{
    /// <summary>
    /// 本地智能组价的选项: the part of the open project whose bill items are priced, and what is taken over
    /// from the matching history bill item.
    /// </summary>
    public class LocalCompositionParams
    {
        public ApplySource ApplySource { get; set; } = ApplySource.分项工程;

        public LocalCompositionConfigParam ConfigParam { get; set; } = new LocalCompositionConfigParam();

        /// <summary>The part of the open project the pricing goes through.</summary>
        public LocalCompositionApplyRange ApplyRange { get; set; } = new LocalCompositionApplyRange();

        /// <summary>The library versions the settings were saved under.</summary>
        public ValiteStaticLibParams ValiteStaticLibParams { get; set; } = new ValiteStaticLibParams();

        /// <summary>Use the bill library of the previous period (上期清单).</summary>
        public bool UsePreQd { get; set; }

        public LocalCompositionDataFilter DataFilter { get; set; } = new LocalCompositionDataFilter();

        /// <summary>Recalculate the 经验 (JY) and 一般 (YB) prices after the pricing.</summary>
        public bool CheckedJyCalc { get; set; }
        public bool CheckedYbCalc { get; set; }

        /// <summary>How far (a rate) a price may pass the limit price.</summary>
        public double LimitPriceRiskRate { get; set; }

        /// <summary>Take the history item's associated rations as they are (no automatic rations).</summary>
        public bool UseAssociate { get; set; } = true;

        /// <summary>The digits quantities are rounded to (0: kept as they are).</summary>
        public int PrecisionCalc { get; set; } = 6;

        /// <summary>The 合价 (HJ) counts before the first material fee is read.</summary>
        public bool HjAffectsFirstClf { get; set; }

        /// <summary>
        /// True: the settings are those of the local data base (the history folder), as saved by this program.
        /// </summary>
        public bool NewContent()
        {
            return true;
        }

        /// <summary>Keeps the choices in cache/localcomposition.ini beside the program.</summary>
        public void SetPreSaveReporistory()
        {
            string path = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "cache", "localcomposition.ini");
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
            System.IO.File.WriteAllText(path, Newtonsoft.Json.JsonConvert.SerializeObject(this), System.Text.Encoding.UTF8);
        }

        /// <summary>Reads the libraries the settings can name (the program keeps one set: those saved stay).</summary>
        public void InitLibList()
        {
            if (ValiteStaticLibParams == null)
                ValiteStaticLibParams = new ValiteStaticLibParams();
        }

        /// <summary>
        /// Takes the window's choices; the part of the project they name is found in the open project (its
        /// active catalog, the unit or single project above it, or the whole project).
        /// </summary>
        public void Take(LocalCompositionParams chosen, RaldaZa.QD2013.IDocumentWorkspace workspace)
        {
            ApplySource = chosen.ApplySource;
            ConfigParam = chosen.ConfigParam;
            DataFilter.IsMatchAllQd = chosen.ConfigParam.ApplyDataType == ApplyDataType.应用全部清单项;
            var catalogs = GcDataSearchUtils.AllCatalogs(workspace.Document).ToList();
            RaldaZa.QD2013.Model.GcCatalog target = workspace.ActiveCatalog;
            System.Func<RaldaZa.QD2013.Model.GcCatalog, bool> holdsActive = c => GcDataSearchUtils.AllCatalogs(c).Contains(workspace.ActiveCatalog);
            if (ApplySource == ApplySource.单位工程)
                target = catalogs.LastOrDefault(c => c is RaldaZa.QD2013.Model.Dwgc && holdsActive(c)) ?? target;
            else if (ApplySource == ApplySource.单项工程)
                target = catalogs.LastOrDefault(c => c is RaldaZa.QD2013.Model.Dxgc && holdsActive(c)) ?? target;
            ApplyRange.PathType = ApplySource == ApplySource.建设项目 || target == null
                ? RaldaZa.QD2013.WorkSpace.WorkSpaceAction.GCHelper.SearchScopeGuide.SearchType.工程
                : RaldaZa.QD2013.WorkSpace.WorkSpaceAction.GCHelper.SearchScopeGuide.SearchType.单位工程;
            ApplyRange.ReferAttr3Int = target == null ? (int?)null : catalogs.IndexOf(target);
        }
    }

    public class ValiteStaticLibParams
    {
        public string LibVersion { get; set; }

        /// <summary>True when the libraries are those the settings were saved under (one set here: always).</summary>
        public bool CheckLibVersion(bool usePreQd)
        {
            return true;
        }
    }

    public class LocalCompositionDataFilter
    {
        /// <summary>All bill items are priced (false: only those without rations).</summary>
        public bool IsMatchAllQd { get; set; }
    }

    /// <summary>
    /// The part of the open project a pricing goes through, and how.
    /// </summary>
    public class LocalCompositionApplyRange
    {
        /// <summary>The history comes from the local data base (the history folder).</summary>
        public bool IsDb { get; set; } = true;

        /// <summary>The pricing runs without asking at each item.</summary>
        public bool IsAjax { get; set; }

        /// <summary>The range is the fixed list of parts below (SearchScopeGuides).</summary>
        public bool IsFixed { get; set; }

        public List<RaldaZa.QD2013.WorkSpace.WorkSpaceAction.GCHelper.SearchScopeGuide> SearchScopeGuides { get; set; } = new List<RaldaZa.QD2013.WorkSpace.WorkSpaceAction.GCHelper.SearchScopeGuide>();

        /// <summary>Which items the range keeps: bill items (Qingdan), bill items of the 分项 (Project), or all.</summary>
        public RaldaZa.QD2013.Model.XmItemKind Qdfw { get; set; } = RaldaZa.QD2013.Model.XmItemKind.Qingdan;

        public RaldaZa.QD2013.WorkSpace.WorkSpaceAction.GCHelper.SearchScopeGuide.SearchType PathType { get; set; } = RaldaZa.QD2013.WorkSpace.WorkSpaceAction.GCHelper.SearchScopeGuide.SearchType.工程;

        /// <summary>The number of the catalog (or item, for 清单) the range names; null: none.</summary>
        public int? ReferAttr3Int { get; set; }

        /// <summary>Put the rations in by rule (自动套定额) where the history gives none.</summary>
        public bool IsTd { get; set; }

        /// <summary>The catalog the pricing writes to, as the given look-up finds it.</summary>
        public RaldaZa.QD2013.Model.GcCatalog WriteToGcdata2(System.Func<RaldaZa.QD2013.Model.GcCatalog> find)
        {
            return find();
        }

        /// <summary>The bill item the range was started from (the item of the number), else the first bill item.</summary>
        public RaldaZa.QD2013.Model.XmItem WriteforInviteCache(RaldaZa.QD2013.Model.Document document)
        {
            return document.GetItemById(ReferAttr3Int)
                ?? document.GetAllRange(new RaldaZa.QD2013.WorkSpace.WorkSpaceAction.Filter<RaldaZa.QD2013.Model.Interface.IXmItem>(), x => x.ItemKind == RaldaZa.QD2013.Model.XmItemKind.Qingdan).FirstOrDefault();
        }
    }

    /// <summary>
    /// 组价范围: the active catalog level whose bill items are priced, or the whole project.
    /// </summary>
    public enum ApplySource
    {
        分项工程,
        单位工程,
        单项工程,
        建设项目
    }

    public enum ApplyDataType
    {
        应用全部清单项,
        只应用未组价清单项
    }

    public class LocalCompositionConfigParam
    {
        public ApplyDataType ApplyDataType { get; set; } = ApplyDataType.只应用未组价清单项;

        /// <summary>清单定额: the history item's rations are copied.</summary>
        public bool ApplyQddj { get; set; } = true;

        /// <summary>材料价格: the prices of the copied lines are kept.</summary>
        public bool ApplyClf { get; set; } = true;

        public bool ApplyGlf { get; set; } = true;

        public bool ApplyComponent { get; set; }

        public bool ApplyPersonFee { get; set; }

        /// <summary>当前工程清单: the history is the open project's own priced bill items.</summary>
        public bool SourceFromCurrentDocument { get; set; }
    }

    public static class LocalCompositionBoolExtension
    {
        /// <summary>
        /// The first value for a true flag, the second for a false one.
        /// </summary>
        public static T Get<T>(this bool flag, T whenTrue, T whenFalse)
        {
            return flag ? whenTrue : whenFalse;
        }
    }
}
