/*
 * Shows a one-key adjustment result in a web browser control with two buttons; the result comes in
 * through the constructor and the helper through a property.
 */
using System.Windows.Forms;
using RaldaZa.QD2013.QDBusiness.自动调价;
using RaldaZa.QD2013.Common.Common;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.Framework.Core.Utility;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    public partial class AdjustResultSummaryForm : Form
    {
        OneKeyResult _source;

        private System.ComponentModel.IContainer components;
        private Button button1;
        private Button button2;
        private WebBrowser webBrowser1;

        #region ctor
        public AdjustResultSummaryForm(OneKeyResult _s)
        {
            // The controls are built before the result is stored, so _source is still null while
            // InitializeComponent runs.
            InitializeComponent();

            _source = _s;
        }
        #endregion

        #region MyRegion
        /// <summary>
        /// Not set by the constructor, so it stays null until the caller assigns it.
        /// </summary>
        public AutoAdjustPriceHelper Helper { get; set; }
        #endregion
    }
}
