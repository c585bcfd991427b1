/*
 * Catalog with a title font name, size and offset; its parameterless constructor supplies the
 * defaults.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RaldaZa.QD2013.Data.Entity
{
    public partial class CatalogPlus : Catalog
    {
        private List<Catalog> _subCatalogs;

        /// <summary>
        /// 标题字体
        /// </summary>
        public string FontName { get; set; }

        /// <summary>
        /// 标题字号
        /// </summary>
        public int FontSize { get; set; }

        /// <summary>
        /// 标题偏移
        /// </summary>
        public int Offset { get; set; }

        /// <summary>
        /// 需一个默认构造函数
        /// </summary>
        public CatalogPlus()
        {
            // Each instance starts with two blank Catalog entries in _subCatalogs, so the list is
            // never empty after construction.
            _subCatalogs = new List<Catalog>();

            _subCatalogs.Add(new Catalog());
            _subCatalogs.Add(new Catalog());

            Name = "评审";
            FontName = "宋体";
            FontSize = 25;
            Offset = 150;
        }
    }
}
