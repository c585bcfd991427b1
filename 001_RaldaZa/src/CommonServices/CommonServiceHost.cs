using System.Windows.Forms;
using RaldaZa.Framework.Common.Objects;
using RaldaZa.Framework.Common.Security;
using DevExpress.XtraEditors;
using RaldaZa.Framework.UIBase;
using RaldaZa.QD2013;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.Common;
using System.Management;
using RaldaZa.Framework.Common.Driver;
using QdAccountServer;
using RaldaZa.Framework.Common;

namespace CommonServices
{
    /// <summary>
    /// Service host registered through IFjDzTranf. It carries a single switch.
    /// </summary>
    internal class CommonServiceHost : IFjDzTranf
    {
        private bool enabled;
    }
}
