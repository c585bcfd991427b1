namespace RaldaZa.QD2013
{
    /// <summary>
    /// 导航夹页适用的软件形态（XmViewExpansion.软件形态）
    /// </summary>
    public enum ProductStyleType
    {
        流域版,
    }

    /// <summary>
    /// 导航夹页的显示方式（XmViewExpansion.显示方式）
    /// </summary>
    public enum FormDisplayState
    {
        收缩,
    }

    /// <summary>
    /// 导航夹页的控件大小（XmViewExpansion.控件大小）
    /// </summary>
    public enum FormSizeType
    {
        根性质文件,
        单根性质文件,
    }
}
