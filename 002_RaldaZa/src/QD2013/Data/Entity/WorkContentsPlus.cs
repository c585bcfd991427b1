/*
 * Subclass of WorkContents that adds private int fields _deid and _idx, and a static self slot.
 */
namespace RaldaZa.QD2013.Data.Entity
{
    /// <summary>
    /// 对实体WorkContentsPlus的序列化
    /// </summary>
    public class WorkContentsPlus : WorkContents
    {
        private int _deid;
        private int _idx;

        private static WorkContentsPlus _Instance = null;
    }
}
