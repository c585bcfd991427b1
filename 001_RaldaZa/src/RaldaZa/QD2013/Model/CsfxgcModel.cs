/*
 * Holds the measure item that a measure-work view shows.
 */
namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 措施分项工程的显示模型：所示的措施项目
    /// </summary>
    public class CsfxgcModel
    {
        public XmItem ParentXm { get; set; }
    }
}
