/*
 * A quota entry whose line text is its position index, Idx, as a string.
 */
namespace RaldaZa.Framework.GcFindEngine
{
    public class ZjDe : ZjXm
    {
       #region 内部方法
        /// <summary>
        /// 获取本条语句
        /// </summary>
        /// <returns></returns>
        public string GetLine()
        {
            return this.Idx.ToString();
        }
        #endregion
    }
}
