namespace RaldaZa.QD2013.工程量.右键菜单窗体
{
    /// <summary>
    /// The checks ticked in the bill check window, in the order it hands them (工程量, 特征, 来源, 单价,
    /// 添加子目, 编号, then the further ones).
    /// </summary>
    public class XmSelectionType
    {
        public XmSelectionType(params bool[] checks)
        {
            Checks = checks;
        }

        public bool[] Checks { get; private set; }
    }
}
