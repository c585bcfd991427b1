namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 是否设成没有计算
    /// </summary>
    public interface ISetCalcedFalse
    {
        /// <param name="isEachXmItems">指清单算量中的</param>
        void SetCalcedFalse(bool isEachXmItems = true);
    }
}
