namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 用于读取基本的工料信息
    /// </summary>
    public interface IBaseReadClInfo : IClBh
    {
        /// <summary>
        /// 名称
        /// </summary>
        string MC { get; }

        /// <summary>
        /// Unit.
        /// </summary>
        string DW { get; }

        /// <summary>
        /// Specification.
        /// </summary>
        string GG { get; }

        /// <summary>
        /// 如人、材（R、C）等
        /// </summary>
        string LB { get; }
    }

    /// <summary>
    /// 告诉调用者其信息应当被保存，而更换界面时信息不被丢弃
    /// </summary>
    public interface IBaseStoreInfo
    {
        /// <summary>
        /// Push and Pop save and restore the current state, so information is kept when the user
        /// switches to another screen.
        /// </summary>
        void Push();

        void Pop();

        void Clear();

        /// <summary>
        /// 把其它信息的数据复制到此对象
        /// </summary>
        void AssignValue(IBaseStoreInfo info);
    }

    /// <summary>
    /// 基本的材料信息（如：工、料、机、设），包括从工料库直接读来的数据
    /// </summary>
    public interface IBasseClInfo
    {
        #region Properties

        /// <summary>
        /// 工、料、机、设的编号
        /// </summary>
        string BH { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        string MC { get; set; }

        string DW { get; set; }

        string GG { get; set; }

        /// <summary>
        /// 如人、材（R、C）等
        /// </summary>
        string LB { get; set; }

        /// <summary>
        /// Brand.
        /// </summary>
        string PP { get; set; }

        /// <summary>
        /// Supply method.
        /// </summary>
        string Gyfs { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        string BZ { get; set; }
        #endregion
    }
}
