using System.Xml.Serialization;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.Framework.Core;
using DevExpress.XtraEditors;

namespace PriceAdjustActions
{
    /// <summary>
    /// 一键调价
    /// </summary>
    [Cmd("工程.一键调价")]
    internal class OneClickAdjustCommand : DocumentWorkspaceAction
    {
        /// <summary>
        /// Both fields are readonly, so they are set only during construction.
        /// </summary>
        private readonly object adjustSettings;

        private readonly object adjustState;
    }
}
