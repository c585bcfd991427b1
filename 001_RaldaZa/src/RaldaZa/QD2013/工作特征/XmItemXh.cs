namespace RaldaZa.QD2013.工作特征
{
    /// <summary>
    /// The row the bill filter (清单筛选) shows before its list is read: no item of the project, so each
    /// shown column of it carries the mark.
    /// </summary>
    public class XmItemXh
    {
    }
}
