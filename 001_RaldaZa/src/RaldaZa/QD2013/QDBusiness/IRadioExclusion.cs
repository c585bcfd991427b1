namespace RaldaZa.QD2013.QDBusiness
{

    /// <summary>
    /// 同级别多选互斥接口
    /// </summary>
    public interface IRadioExclusion
    {

        /// <summary>
        /// 检测互斥
        /// </summary>
        void CheckExclusion(bool IsExec);
        /// <summary>
        /// Overload with a second flag; implementers must provide both.
        /// </summary>
        void CheckExclusion(bool IsExec, bool IsShowOptionDig);
    }

}
