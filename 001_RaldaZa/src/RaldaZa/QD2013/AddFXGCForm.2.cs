/*
 * Holds the state of a Windows Forms dialog: a GcCatalog, a list of Fxgc items, two strings, three
 * buttons, a list box and a private FXGCMC property.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Interface;
using DevExpress.XtraEditors;

namespace RaldaZa.QD2013
{
    public partial class AddFXGCForm : Form
    {
        private GcCatalog gcCatalog;
        private List<Fxgc> fxgcList;
        private string stringValue1;
        private string stringValue2;
        private Button button1;
        private Button button2;
        private Button button3;
        private ListBox listBox1;
        /// <summary>
        /// Static, so all AddFXGCForm objects share this single slot.
        /// </summary>
        internal static AddFXGCForm activeForm;
        private string FXGCMC
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
    }
}
