/*
 * Subclass of BpViewStore that adds no members and is visible only inside its assembly.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using RaldaZa.Framework.UIBase;
using RaldaZa.QD2013;
using RaldaZa.Framework.Common;
using DevExpress.XtraEditors;
using System.ServiceModel;
using App.NativeBridge;

namespace AppExtensions
{
    internal class AppFeatureProvider : BpViewStore
    {
    }
}
