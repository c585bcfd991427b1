using System.ComponentModel;
using System.Windows.Forms;
using BrightIdeasSoftware;

namespace RaldaZa.QD2013.QdViewShare.其它材料价格引用
{
	public partial class OtherMatTableControl
	{
		private IContainer components;

		private SplitContainer pnlClient;

		private TreeView tvMatTree;

		private TextBox txtSearch;

		private FastObjectListView lvData;

		private BrightIdeasSoftware.OLVColumn colMc;

		private BrightIdeasSoftware.OLVColumn colGG;

		private BrightIdeasSoftware.OLVColumn colDW;

		private BrightIdeasSoftware.OLVColumn colSQDJ;

		private BrightIdeasSoftware.OLVColumn colSHDJ;

		private BrightIdeasSoftware.OLVColumn colCKJ;

		private BrightIdeasSoftware.OLVColumn colGYS;

		private BrightIdeasSoftware.OLVColumn colPP;

		private BrightIdeasSoftware.OLVColumn colBZ;
	}
}
