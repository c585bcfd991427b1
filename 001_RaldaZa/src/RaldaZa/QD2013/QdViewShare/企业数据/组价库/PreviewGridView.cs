/*
 * DevExpress grid view whose override always disallows pixel scrolling for preview rows.
 */
using DevExpress.XtraGrid.Views.Grid;

namespace RaldaZa.QD2013.QdViewShare.企业数据.组价库
{
    public class PreviewGridView : GridView
    {
        protected override bool IsAllowPixelScrollingPreview
        {
            get { return false; }
        }
    }
}
