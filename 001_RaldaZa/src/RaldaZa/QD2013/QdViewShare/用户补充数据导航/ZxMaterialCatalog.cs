/*
 * One material catalog in an exported or imported file, adding creation time and author to the
 * catalog's own fields.
 */
using System;

namespace RaldaZa.QD2013.QdViewShare.用户补充数据导航
{
    /// <summary>
    /// 导出、导入文件中的一个资材目录：目录的各项与创建时间、作者
    /// </summary>
    public class ZxMaterialCatalog : CustomDataCatalog
    {
        public object RichContentLastTime { get; set; }
        public object RichContentLastAuthor { get; set; }
        public DateTime CreateDateTime { get; set; }
        public string Author { get; set; }
    }
}
