namespace RaldaZa.QD2013.工程量.右键菜单窗体
{
    /// <summary>
    /// A group row of the bill check's result list (painted silver): the name of the group.
    /// </summary>
    public class XmGroupBox
    {
        public string Name { get; set; }
    }
}
