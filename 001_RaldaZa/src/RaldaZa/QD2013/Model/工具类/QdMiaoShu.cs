/*
 * Holds the full text of one line of a bill item description.
 */
namespace RaldaZa.QD2013.Model.工具类
{
    /// <summary>
    /// 清单描述的一行
    /// </summary>
    public class QdMiaoShu
    {
        public string FullText { get; set; }
    }
}
