/*
 * A Windows Forms user control built from a sequence of XML elements for choosing fields. It holds
 * the result both as one string in FieldStr and as a list in Fields, and both are plain properties
 * that store the given reference. Its child controls are a group box, a flow layout panel and five
 * buttons. Dispose frees the components container before the base control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Linq;

namespace RaldaZa.QD2013.QdViewShare.Common
{
    public class FieldSelection : System.Windows.Forms.UserControl
    {

        /// <summary>
        /// Null until FieldStr is assigned. The same holds for _fields until Fields is assigned.
        /// </summary>
        string _fieldStr = default(string);
        System.Collections.Generic.List<string> _fields = default(System.Collections.Generic.List<string>);
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox gbFields;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnFx;
        private System.Windows.Forms.Button btnBx;
        private System.Windows.Forms.Button btnQx;

        /// <summary>
        /// The parameter is an IEnumerable, so a deferred LINQ query passed here is evaluated again
        /// each time it is enumerated.
        /// </summary>
        public FieldSelection(System.Collections.Generic.IEnumerable<XElement> xFields) {
        }

        private void InitView(System.Collections.Generic.IEnumerable<XElement> xFields)
        {
        }

        public string FieldStr
        {
            get
            {
                return this._fieldStr;
            }
            set
            {
                this._fieldStr = value;
            }
        }
        public System.Collections.Generic.List<string> Fields
        {
            get
            {
                return this._fields;
            }
            set
            {
                this._fields = value;
            }
        }

        public void Init(string initData, int width)
        {
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
        }

        private void btnQx_Click(object sender, EventArgs e)
        {
        }

        private void btnBx_Click(object sender, EventArgs e)
        {
        }

        private void btnFx_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Releases components only when disposing is true and the container exists. base.Dispose
        /// runs in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
        }
    }
}
