/*
 * Finds ration items for a workspace. GetRation asks RationNavigationManager for rations under the
 * project's connection string, resolving each catalog through the workspace and falling back to a
 * default catalog set by SetDefaultCatolog. Equality is by reference.
 */
using System.Linq;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013
{
    public interface IWsDataContext
    {
        /// <summary>
        /// 依据一个定额分部行所在库得到该定额信息
        /// </summary>
        XmItem GetRation(string debh, bool isFindOtherDb = false);

        /// <summary>
        /// 设定默认章节
        /// </summary>
        void SetDefaultCatolog(GcCatalog catalog);
    }

    public class WsDataContext : IWsDataContext
    {
        private IDocumentWorkspace workspace;

        private GcCatalog defaultCatalog;

        #region IWsDataContext 成员

        /// <summary>
        /// 依据一个定额分部行所在库得到该定额信息
        /// </summary>
        public XmItem GetRation(string dbh, bool isFindOtherDb = false)
        {
            // With no workspace it returns null; otherwise it returns the first match, or null
            // when none comes back. Cast is lazy, so only that first element is converted, and it
            // throws if that element is not an XmItem.
            return this.workspace != null ? RationNavigationManager.GetVRationsInCurrent(
                this.workspace.ProjectInfo.ConnectionString, dbh, 
                (z_cataglog) =>
                {
                    GcCatalog catalog = this.workspace.GetCatalog(z_cataglog);
                    // A catalog the workspace cannot find is replaced by defaultCatalog, which
                    // stays null until SetDefaultCatolog is called.
                    return catalog != null ? catalog : this.defaultCatalog;
                }, isFindOtherDb).Cast<XmItem>().FirstOrDefault() : null;
        }

        /// <summary>
        /// 设定默认章节
        /// </summary>
        public void SetDefaultCatolog(GcCatalog catalog)
        {
            defaultCatalog = catalog;
        }

        #endregion

        #region object override

        public bool Equals(IWsDataContext other)
        {
            // Reference comparison, so two contexts are equal only when they are the same object.
            return other == this;
        }

        public override bool Equals(object obj)
        {
            return obj == this;
        }

        public override int GetHashCode()
        {
            // Reference-based, consistent with Equals.
            return base.GetHashCode();
        }

        #endregion
    }
}
