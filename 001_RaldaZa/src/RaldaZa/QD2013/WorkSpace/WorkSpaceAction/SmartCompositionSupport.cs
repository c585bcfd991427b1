using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.Interface;
using RaldaZa.QD2013.Model.组价;
using RaldaZa.QD2013.QDBusiness.Utils;

namespace RaldaZa.QD2013.WorkSpace.WorkSpaceAction
{
    /// <summary>
    /// A 分项 of the open project the pricing works in (its catalog and number), with the bill item it
    /// is entered by; also a priced entry of the pricing service (its name, tag and kind).
    /// </summary>
    public class SsInfo
    {
        public Fxgc Fxgc { get; set; }

        /// <summary>The number of the 分项 among the project's catalogs.</summary>
        public int FxId { get; set; }

        public XmItem XmItem { get; set; }

        public string Name { get; set; }

        public string Tag { get; set; }

        /// <summary>The kind of item the entry makes (4: a ration).</summary>
        public int QdItempType0 { get; set; }

        public ClsmFormater ClsmFormater { get; set; } = new ClsmFormater();
    }

    /// <summary>The quantity formula of a priced entry.</summary>
    public class ClsmFormater
    {
        public string CompositionFormula { get; set; }
    }

    /// <summary>
    /// The default 分项 of the pricing (kept in the project as "id-#-name-#-index").
    /// </summary>
    public class FxgcExInfo : SsInfo
    {
        private readonly Document _document;
        private string _tagXmParentPathPartQd;

        public FxgcExInfo(Document document)
        {
            _document = document;
        }

        /// <summary>The name of the default 分项.</summary>
        public string Mc
        {
            get { return Fxgc?.Mc; }
        }

        /// <summary>The default holds while its bill item is still in the project.</summary>
        public bool ValidityOfQd
        {
            get { return XmItem != null && _document.GetAllRange(Filter.True<IXmItem>()).Contains(XmItem); }
        }

        /// <summary>The path of the default's bill item, for the messages.</summary>
        public string PrefixGetPathPartQd
        {
            get { return _tagXmParentPathPartQd ?? $"{Mc}/{XmItem?.BH}"; }
        }

        public void SetTagXmParentPathPartQd(string tag)
        {
            _tagXmParentPathPartQd = tag;
        }

        public void SetTagXmParentPathPartQditem(XmItem item)
        {
            XmItem = item ?? XmItem;
        }

        /// <summary>Fills the default's bill item like the priced item (nothing to copy when it is that item).</summary>
        public void Fill(XmItem item)
        {
        }
    }

    /// <summary>
    /// A 分项 in the order the pricing goes through them.
    /// </summary>
    public class SortFxInfo
    {
        public SortFxInfo(SsInfo info)
        {
            Info = info;
        }

        public SsInfo Info { get; private set; }

        public Fxgc Fxgc
        {
            get { return Info.Fxgc; }
        }
    }

    /// <summary>The price list a history stock is narrowed to.</summary>
    public class pricei_list
    {
        public string ct { get; set; }

        public int ysj_xxlb { get; set; }
    }

    /// <summary>
    /// A priced entry the pricing service answers for a bill item: the history bill item found.
    /// </summary>
    public interface IRaldaZaSsPriceInfo
    {
        string Id { get; }
    }

    public class HistoryPriceInfo : IRaldaZaSsPriceInfo
    {
        public string Id { get; set; }

        public RaldaZa.QD2013.QDBusiness.工程历史数据查询.QdInfo Info { get; set; }
    }

    /// <summary>
    /// The appendix (附录) of a project's bill items.
    /// </summary>
    public interface IAppendixInfo
    {
        bool GetAppendix(string tag);
    }

    /// <summary>What the pricing hands back when it ends (the project file it wrote, none: null).</summary>
    public class CompositionResultArgs : EventArgs
    {
        public string FileName { get; set; }
    }

    /// <summary>
    /// The pricing service of 智能组价. It hands on to the local history search (the projects of
    /// the local history folder): the options are those picked in its window.
    /// </summary>
    public class CompositionDataSource
    {
        private readonly IDocumentWorkspace _workspace;
        private DisruptionGcPara _para;

        public CompositionDataSource(IDocumentWorkspace workspace)
        {
            _workspace = workspace;
        }

        public bool IsStatElementPrice { get; set; }

        public event Action<CompositionResultArgs> InitResultHandle;

        /// <summary>Takes the options picked in the window (none picked: the window's defaults).</summary>
        public void InitFilter()
        {
            _para = _workspace.GetTagThrityValue("智能组价") as DisruptionGcPara ?? new DisruptionGcPara { OnlyEmpty = true };
        }

        /// <summary>The bill items to price: with 仅组价空清单, those without rations.</summary>
        public List<XmItem> Filter(List<XmItem> items)
        {
            return items.Where(x => x != null && x.ItemKind == XmItemKind.Qingdan && (!_para.OnlyEmpty || x.XmItems.Count == 0))
                .Distinct().ToList();
        }

        /// <summary>Fills a bill item from a priced entry.</summary>
        public void Fill(IRaldaZaSsPriceInfo ssData, XmItem item)
        {
            AttachUtil.FillFromHistory(_workspace, item, ssData as HistoryPriceInfo);
        }

        public void OnResult(string fileName)
        {
            InitResultHandle?.Invoke(new CompositionResultArgs { FileName = fileName });
        }
    }

    /// <summary>
    /// Whether a bill item is the master of its code (the first of that code in the project).
    /// </summary>
    public class XmQdDataCompare
    {
        public bool QdMaster(XmItem item, Document document)
        {
            return document.GetAllRange(Filter.True<IXmItem>(), x => x.ItemKind == XmItemKind.Qingdan)
                .FirstOrDefault(x => x.BH == item.BH) == item;
        }
    }

    /// <summary>
    /// The workspace the background service recalculates in while the pricing runs.
    /// </summary>
    public class ZzWorkSpace
    {
        public string FileName { get; set; }

        public ConfSjRange ConfSjRange { get; set; }

        public CommandStart Start { get; set; }
    }

    /// <summary>The ranges a recalculation takes in (指标, 材机).</summary>
    public class ConfSjRange
    {
        public bool 指标范围 { get; set; }

        public bool 材机范围 { get; set; }
    }

    public enum CommandStart
    {
        None,
        Recalc
    }

    /// <summary>
    /// The query model of a bill item (its Id and the index of the rations it takes).
    /// </summary>
    public static class SmartCompositionXmItemExtension
    {
        public static CompositionQueryModelBase QueryModel(this XmItem item)
        {
            return new CompositionQueryModelBase { Id = item.Id, TaoMdIdx = item.TaoMdIdx, BH = item.BH, MC = item.MC, DW = item.DW };
        }
    }

    /// <summary>Where an item was filled from: the module's name, and whether it was found by a search.</summary>
    public class SearchInfo
    {
        public SearchInfo(string wind, bool found)
        {
            Wind = wind;
            Found = found;
        }

        public string Wind { get; private set; }

        public bool Found { get; private set; }
    }
}
