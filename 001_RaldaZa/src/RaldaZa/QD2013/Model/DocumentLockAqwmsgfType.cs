namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 文档锁计算类型
    /// </summary>
    public enum DocumentLockAqwmsgfType
    {
        /// <summary>
        /// 非锁定
        /// </summary>
        NoLock,
        /// <summary>
        /// 旧方式锁单位
        /// </summary>
        OldLockDw,
        /// <summary>
        /// 旧方式锁锁分项
        /// </summary>
        OldLockFx,
        /// <summary>
        /// 新方式锁单位
        /// </summary>
        LockDw,
        /// <summary>
        /// 新方式锁分项
        /// </summary>
        LockFx,
        /// <summary>
        /// 新方式锁控制计费目录中的项目（计取类目关联了费用，对应工程结算指令1.11.5版本之前的锁文档）
        /// </summary>
        LockKzjFl
    }
}
