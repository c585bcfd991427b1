namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 推书操作方法名
    /// </summary>
    public class XHLOperateMethod
    {
        /// <summary>
        /// 定位
        /// </summary>
        public const string OperateMethod_Select = "Select";
        /// <summary>
        /// 替换
        /// </summary>
        public const string OperateMethod_Replace = "Replace";
        /// <summary>
        /// 插入
        /// </summary>
        public const string OperateMethod_Insert = "Insert";
        /// <summary>
        /// 增加目标
        /// </summary>
        public const string OperateMethod_AddMaterial = "AddMaterial";
    }
}
