/*
 * Builds a small supplementary listing library in a database and opens the supplementary listing
 * window on it. The test then checks three things the host relies on: the catalogue tree, the
 * listing lookup by ID, and the insert hand-off on double-click. It uses NavigationInfo as the
 * shared static channel between window and host, so the test resets it first.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using RaldaZa.QD2013.QdViewShare.基础数据导航.Forms;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// 补充清单导航（AdditionalListingsFrm）on the user's supplementary listing library.
    /// </summary>
    public class SupplementaryListingNavigationTests
    {
        /// <summary>
        /// The window shows the library's listing catalogues as a tree, lists its listings by ID for the host, and a
        /// double-click hands the insert on to the host as NavigationInfo.NodeHandler.
        /// </summary>
        [Fact]
        public void SupplementaryListingWindow_ShowsTheCatalogTree_AndHandsItsListingsAndInsertToTheHost()
        {
            // Two root catalogues (ParentID -1) and one child are created; only catalogue 2 holds
            // a listing, and catalogue 3 stays empty.
            RationDataEngineTests.OpenListingLibrary(
                "create table CustomListingCatalog (ID integer primary key, Idx integer, Name text, Code text, ParentID integer, Notes text, SortID integer, Version integer, rcid integer, IsSimpleDj integer, IsInnerGj integer, IsMaterialCompensa integer, IsGcFb integer, IsFixedItem integer, gczybh text, Bm text, bzgcmc text, sczbm text, BxId integer)",
                "create table CustomListing (ID integer primary key, idx integer, BH text, MC text, DW text, JSGZ text, PYM text, CatalogID integer, ZYID integer, Dq text, Notes text, BZ text)",
                "insert into CustomListingCatalog (ID, Idx, Name, ParentID, SortID) values (1, 1, '土石方', -1, 1)",
                "insert into CustomListingCatalog (ID, Idx, Name, ParentID, SortID) values (2, 1, '挖方', 1, 1)",
                "insert into CustomListingCatalog (ID, Idx, Name, ParentID, SortID) values (3, 2, '空目录', -1, 2)",
                "insert into CustomListing (ID, idx, BH, MC, DW, CatalogID) values (7, 1, '010101901', '挖淤泥', 'm3', 2)");
            // Cleared so that the NotNull check after the double-click can only pass if the window
            // itself set the handler.
            NavigationInfo.NodeHandler = null;
            using (AdditionalListingsFrm window = new AdditionalListingsFrm())
            {
                // Show creates the window and raises its Load, and the tree and listing lookup
                // checked below are already filled by then.
                window.Show();

                var classes = (TreeView)window.Controls.Find("tvClass", true).Single();
                // Only 土石方 appears at the root, so the empty root catalogue 空目录 is left out of the
                // tree.
                Assert.Equal(new[] { "土石方" }, classes.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal("挖方", classes.Nodes[0].Nodes[0].Text);
                Assert.Same(classes.Nodes[0], classes.SelectedNode);
                // The first root node is both the tree's selection and the window's
                // CurrentTreeNode without any click.
                Assert.Same(classes.Nodes[0], window.CurrentTreeNode);

                var listing = NavigationInfo.DicListingInfo["7"];
                // Listing 7 sits in catalogue 2, so KindID is "2", and catalogue 2's ParentID is
                // 1, so ProKindID is "1".
                Assert.Equal(new[] { "010101901", "挖淤泥", "m3", "2", "1" }, new[] { listing.BH, listing.Name, listing.Unit, listing.KindID, listing.ProKindID });

                var listings = (TreeList)window.Controls.Find("tlListing", true).Single();
                // OnDoubleClick is protected, so reflection raises the DoubleClick event on the
                // listing tree without a real mouse.
                typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(listings, new object[] { EventArgs.Empty });
                Assert.NotNull(NavigationInfo.NodeHandler);
            }
        }
    }
}
