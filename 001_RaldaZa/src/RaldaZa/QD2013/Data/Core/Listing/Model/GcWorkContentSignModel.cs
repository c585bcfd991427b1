/*
 * Holds one listing work item as a name plus its explanation text, with no behaviour.
 */
namespace RaldaZa.QD2013.Data.Core.Listing.Model
{
    /// <summary>
    /// 清单的一条工作内容：名称与说明
    /// </summary>
    public class GcWorkContentSignModel
    {
        public string WorkName { get; set; }

        public string WorkJs { get; set; }
    }
}
