/*
 * Base Windows Forms window for navigation views: it implements IBaseDataNavigation and exposes a
 * read-only View form and a settable invoke-data handler.
 */
using RaldaZa.QD2013.QDCommon;
using System;
using System.Windows.Forms;

#nullable disable
namespace RaldaZa.QD2013.BaseNavigation
{
    public class BaseNavigationViewFrom : Form, IBaseDataNavigation
    {
        /// <summary>
        /// Internal, so only code in the same assembly can read or set the key.
        /// </summary>
        internal string ViewKey;
        private EventHandler<RaldaZa.Framework.Core.EventArgs<InvokeDataObj>> _invokeDataHandler;
        private EventHandler<RaldaZa.Framework.Core.EventArgs<string>> _messageHandler;

        public Form View { get; }

        public EventHandler<RaldaZa.Framework.Core.EventArgs<InvokeDataObj>> OnInvokeDataHandler { get; set; }
    }
}
