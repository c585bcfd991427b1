using System.Collections.Generic;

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
    }

}
