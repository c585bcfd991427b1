namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// 等待调用方取走数据的方式
    /// </summary>
    public static class WaitDataGetProcessor
    {
        /// <summary>
        /// 把所选定额交给打开窗口的调用方
        /// </summary>
        public static readonly ViewDataProcessor PokeData = new ViewDataProcessor("PokeData");
    }
}
