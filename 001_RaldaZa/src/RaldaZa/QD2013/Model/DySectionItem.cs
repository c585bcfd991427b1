/*
 * A plain serializable record of one dynamic setting: the owning section Pid, a code and a string
 * value.
 */
namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 工程的一项动态设置(所属节、编码、值)
    /// </summary>
    [System.Serializable]
    public class DySectionItem
    {
        public string Pid { get; set; }
        public string Code { get; set; }
        public string Value { get; set; }
    }
}
