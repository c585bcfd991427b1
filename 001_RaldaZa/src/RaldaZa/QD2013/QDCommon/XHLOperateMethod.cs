namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// QTXT XHl批量操作 替换方式
    /// </summary>
    public class XHLOperateMethod
    {
        #region 常量 替换方式选择选项

        //选择
        public const string OperateMethod_Select = "Select";

        //替换
        public const string OperateMethod_Replace = "Replace";

        //插入
        public const string OperateMethod_Insert = "Insert";

        //增加材料
        public const string OperateMethod_AddMaterial = "AddMaterial";

        #endregion
    }
}
