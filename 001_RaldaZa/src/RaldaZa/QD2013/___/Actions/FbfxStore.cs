using RaldaZa.QD2013.CalculateDetail;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.工程量.Actions
{
    /// <summary>
    /// 清单视图的数据：所示类别的项目表；Active 为当前的（即本身）
    /// </summary>
    public class FbfxStore
    {
        private readonly CalculateDetailView _view;

        public FbfxStore(CalculateDetailView view)
        {
            _view = view;
        }

        public FbfxStore Active
        {
            get { return this; }
        }

        /// <summary>
        /// 视图所示类别的项目表；没有时为空
        /// </summary>
        public XmList XmTable
        {
            get { return _view == null || _view.Catalog == null ? null : _view.Catalog.XmItems; }
        }

        /// <summary>
        /// 所选的编制方式：5 为在后台编制；视图不选时为 0
        /// </summary>
        public int CgbzSelectedIndex { get; set; }
    }
}
