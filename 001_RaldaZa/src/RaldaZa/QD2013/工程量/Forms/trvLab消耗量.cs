using DevExpress.XtraTreeList;

namespace RaldaZa.QD2013.工程量.Forms
{
    /// <summary>
    /// The consumption (消耗量) pane of a document window: its material list.
    /// </summary>
    public class trvLab消耗量
    {
        public trvLab消耗量(TreeList tree)
        {
            XHList = new XhListPane { TreeList = tree };
        }

        public XhListPane XHList { get; private set; }

        public class XhListPane
        {
            public TreeList TreeList { get; set; }
        }
    }
}
