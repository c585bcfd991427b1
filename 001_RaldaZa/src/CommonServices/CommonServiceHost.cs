/*
 * Implements IFjDzTranf and keeps one private bool, enabled, which starts false as every bool
 * field does.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RaldaZa.Framework.UIBase;
using RaldaZa.QD2013;
using RaldaZa.Framework.Core;
using System.Management;
using QdAccountServer;
using RaldaZa.Framework.Common;

namespace CommonServices
{
    internal class CommonServiceHost : IFjDzTranf
    {
        private bool enabled;
    }
}
