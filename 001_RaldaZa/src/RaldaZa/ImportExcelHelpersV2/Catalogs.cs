using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.ImportExcelHelpersV2
{
    /// <summary>
    /// Node of a catalog tree. childs holds sub-catalogs of the same type, so the tree can nest to
    /// any depth. sheetName and index tie a node to a worksheet, and used and useForSheet are flags
    /// kept separately from each other.
    /// </summary>
    public class Catalogs
    {
        /// <summary>
        /// 目录名称
        /// </summary>
        public string mc { get; set; }

        /// <summary>
        /// 子目录
        /// </summary>
        public List<Catalogs> childs { get; set; }

        /// <summary>
        /// Sheet页名称
        /// </summary>
        public string sheetName { get; set; }

        /// <summary>
        /// Sheet索引
        /// </summary>
        public int index { get; set; }

        /// <summary>
        /// 是否已使用
        /// </summary>
        public bool used { get; set; }

        /// <summary>
        /// 已添加到Excel Sheet(附材配置)
        /// </summary>
        public bool useForSheet { get; set; }
    }

    /// <summary>
    /// 短语模型
    /// </summary>
    public class MatchModel
    {
        /// <summary>
        /// 短语提示
        /// </summary>
        public string Caption { get; set; }

        /// <summary>
        /// 短语
        /// </summary>
        public string Match { get; set; }

        /// <summary>
        /// 短语列
        /// </summary>
        public int ColIndex { get; set; }

        /// <summary>
        /// 短语行
        /// </summary>
        public int RowlIndex { get; set; }

        /// <summary>
        /// 模板字段
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 短语标题
        /// </summary>
        public string MatchTitle { get; set; }

        /// <summary>匹配键(单选项的 Tag)</summary>
        public string RbTag { get; set; }

        /// <summary>显示的名称</summary>
        public string RbText { get; set; }

        public object Tag { get; set; }

        /// <summary>是否可同时对应多列</summary>
        public bool IsMultiState { get; set; }

        /// <summary>按表头标题匹配(否则按列内容)</summary>
        public bool IsTitleMatch { get; set; }

        /// <summary>匹配项:名称对应匹配规则</summary>
        public Dictionary<string, MatchItem> Container { get; set; } = new Dictionary<string, MatchItem>();

        /// <summary>只含第一个匹配项的复本</summary>
        public MatchModel CloneSingle()
        {
            var copy = (MatchModel)MemberwiseClone();
            copy.Container = Container.Take(1).ToDictionary(p => p.Key, p => p.Value);
            return copy;
        }

        /// <summary>匹配项按键排序</summary>
        public static void SortMatchItem(MatchModel model)
        {
            model.Container = model.Container.OrderBy(p => p.Key).ToDictionary(p => p.Key, p => p.Value);
        }

        /// <summary>记下匹配到的位置:rbTag 的匹配在 rowIndex 行 colIndex 列(-1 为未匹配)</summary>
        public void SetMatchModelOrignValue(string rbTag, int rowIndex, int colIndex, int state)
        {
            if (!string.IsNullOrEmpty(rbTag)) Name = rbTag;
            RowlIndex = rowIndex;
            ColIndex = colIndex;
        }
    }

}
