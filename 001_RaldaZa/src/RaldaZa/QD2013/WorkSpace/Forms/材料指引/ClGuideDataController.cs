namespace RaldaZa.QD2013.WorkSpace.Forms.材料指引
{
    /// <summary>
    /// 材料指引窗口's guide data of the session: the category text (ClbMemo) a match is made with, when one is
    /// set; without it the window matches with the category page's current row.
    /// </summary>
    public class ClGuideDataController
    {
        public string ClbMemo { get; set; }
    }
}
