/*
 * Declares sample subclasses of core view models. Each one nests a private mock class that
 * implements the matching view interface. The mocks hold only a settable DataContext, and their
 * other members either do nothing or return null.
 */
using System.Collections.Generic;

namespace QB.App.Lite.View.DesignData
{
    public class SampleCompareAmountViewModel : QB.Core.ViewModels.CompareAmountViewModel
    {
        /// <summary>
        /// ExpandAll and CollapseAll are empty, so calls through this mock have no effect.
        /// </summary>
        private class MockCompareAmountView : QB.Core.Views.ICompareAmountView
        {
            public object DataContext { get; set; }
            public void ExpandAll() { }
            public void CollapseAll() { }
        }
    }

    public class SampleCompareUtyViewModel : QB.Core.ViewModels.ComPareBjUtyViewModel
    {
        /// <summary>
        /// This class is named MockCompareAmountView but implements ICompareBjUtyView. Because it
        /// is nested privately in a different outer class, it does not clash with the earlier mock
        /// of the same name.
        /// </summary>
        private class MockCompareAmountView : QB.Core.Views.ICompareBjUtyView
        {
            public object DataContext { get; set; }
            public void ExpandAll() { }
        }
    }

    public class SampleEvaluationLayoutViewModel : QB.Core.ViewModels.EvaluationLayoutViewModel
    {
        private class MockEvaluationLayoutView : QB.Core.Views.IEvaluationLayoutView
        {
            public object DataContext { get; set; }
        }
    }

    public class SampleTableListViewModel : QB.Core.ViewModels.CompareCatalogViewModel
    {
        private class MockCompareCatalogView : QB.Core.Views.ICompareCatalogView
        {
            public object DataContext { get; set; }

            /// <summary>
            /// The columns argument is ignored.
            /// </summary>
            public void ChangeBinding(IEnumerable<QB.Core.DataModels.CatalogCompareResultColumnDataModel> columns)
            {
            }
        }
    }

    public class SampleZYCLListViewModel : QB.Core.ViewModels.ZYCLItemListViewModel
    {
        private class MockZYCLItemListView : QB.Core.Views.IZYCLItemListView
        {
            public object DataContext { get; set; }

            /// <summary>
            /// The batch and refresh members are empty.
            /// </summary>
            public void batchCancel()
            {

            }

            public void batchSelect()
            {

            }

            public void RefreshData()
            {

            }

            /// <summary>
            /// 打开窗口
            /// </summary>
            /// <param name="doc">文档</param>
            /// <param name="guidelineVersion">定额版本类型</param>
            public QB.Core.Base.IZYSettingExcelHelper ShowForm(QB.Model.Document doc, string kzjXmlPath, string guidelineVersion)
            {
                // A caller that dereferences this null result would throw.
                return null;
            }
        }
    }


    public class SampleZYXMItemListViewModel : QB.Core.ViewModels.ZYXMItemListViewModel
    {
        private class MockZYXMItemListView : QB.Core.Views.IZYXMItemListView
        {
            public object DataContext { get; set; }

            public void batchCancel()
            {
            }

            public void batchSelect()
            {
            }

            /// <summary>
            /// Returns no helper, just like the mock in SampleZYCLListViewModel.
            /// </summary>
            public QB.Core.Base.IZYSettingExcelHelper ShowForm(QB.Model.Document doc)
            {
               return null;
            }
        }
    }
}
