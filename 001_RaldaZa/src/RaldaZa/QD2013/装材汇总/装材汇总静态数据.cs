using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.装材汇总
{
    /// <summary>
    /// The data sets the 装材汇总 navigation views show, read from the workspace's active catalog as the 装材汇总 page
    /// reads it: ZcHz its installation material lines, Ration its items, Catalog the line categories (主材, 设备), Rate
    /// none; 其他 the grids' layouts.
    /// </summary>
    public class 装材汇总静态数据
    {
        public 装材汇总数据集 ZcHz { get; } = new 装材汇总数据集(ws => Items(ws).SelectMany(p => p.ZpsClItems.Cast<ZpsClItem>())
            .Select(p => new 装材汇总行 { 类别码 = p.CurClItem.LB, 编号 = p.CurClItem.BH, 名称 = p.CurClItem.MC, Item = p }));

        public 装材汇总数据集 Ration { get; } = new 装材汇总数据集(ws => Items(ws)
            .Select(p => new 装材汇总行 { 类别码 = "项目", 编号 = p.BH, 名称 = p.CLMC, Item = p }));

        public 装材汇总数据集 Catalog { get; } = new 装材汇总数据集(ws => new[]
        {
            new 装材汇总行 { 类别码 = "主", 名称 = "主材" },
            new 装材汇总行 { 类别码 = "设", 名称 = "设备" }
        });

        public 装材汇总数据集 Rate { get; } = new 装材汇总数据集(ws => new 装材汇总行[0]);

        public 装材汇总其他 其他 { get; } = new 装材汇总其他();

        private static List<ZpsClItem> Items(IDocumentWorkspace workspace)
        {
            return ZpsClHelper.GetAllPropertyInfo<ZpsClItem>("2013", workspace.ActiveCatalog, new ZcHzServices(workspace.Document));
        }
    }
}
