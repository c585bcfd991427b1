using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.PrjCalc
{
    /// <summary>
    /// 清单、定额的状态检查 (after a command changed the lines of an item)
    /// </summary>
    public static class QdDeStateCalc
    {
        /// <summary>
        /// 工程的数据变了：记下有待保存的改动，下次计算重算
        /// </summary>
        public static void RaiseSelfCheck(Document document)
        {
            if (document != null)
                document.IsModified = true;
        }
    }
}
