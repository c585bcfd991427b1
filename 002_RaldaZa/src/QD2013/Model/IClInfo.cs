namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 构件信息（除设备外）
    /// </summary>
    public interface IClInfo : IBasseClInfo
    {
        #region Properties

        /// <summary>
        /// 构件的单价数据
        /// </summary>
        double DJ { get; set; }

        /// <summary>
        /// 构件的消堵摊销说数量
        /// </summary>
        double XTZZSL { get; set; }
        #endregion
    }

    /// <summary>
    /// Looks up the stored item that matches the given material information.
    /// </summary>
    public interface IClInfoFinder<T>
    where T :IBasseClInfo 
    {
        T Find(IBasseClInfo clInfo);
    }
    /// <summary>
    /// 工、料、机的信息
    /// </summary>
    public interface IClJgInfo : IClInfo, IBasseClInfo
    {
        /// <summary>
        /// A price kept as a string, not a double.
        /// </summary>
        string FDJ { get; set; }
    }
}
