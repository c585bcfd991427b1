/*
 * Registers one document-view page. 取费设置Expansions hands out a single shared 取费设置, which builds a
 * new fee-config form on each GenerateControl call.
 */
using RaldaZa.Framework.Common;
using RaldaZa.Framework.Common.Security;
using RaldaZa.QD2013.Model;
using System.Windows.Forms;

namespace RaldaZa.QD2013.Plug
{
    public class 取费设置 : DocumentViewExpansion
    {
        #region ...
        public override System.Windows.Forms.Control GenerateControl()
        {
            // The 取费设置 page: each generated control is a new FeeConfigForm.
            return new RaldaZa.QD2013.FeeConfig.FeeConfigForm();
        }

        public override string GetName()
        {
            // The admin check runs on every call, so the name follows whoever is logged in now,
            // not who was logged in when the page was created.
            return (PackageSets.LoginUserIsAdmin ? "管理员" : "") + base.GetName();
        }
        #endregion

    }

    public class 取费设置Expansions : IExpansionFactory<IDocumentViewExpansion>
    {
        /// <summary>
        /// Built once per process; every factory call returns this same array and the same page
        /// object.
        /// </summary>
        private static readonly IDocumentViewExpansion[] expansions = new IDocumentViewExpansion[]
        {
            new 取费设置()
        };
        public IDocumentViewExpansion[] GetExpansionInstances() { return 取费设置Expansions.expansions; }


    }
}
