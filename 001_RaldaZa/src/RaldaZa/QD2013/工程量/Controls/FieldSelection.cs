/*
 * Shows one check box per XML field description and turns the user's checked choice into a
 * comma-separated string of field names in FieldStr. Build the control with the field elements,
 * then call Init with a comma-separated list. Init decides which boxes are checked and which are
 * visible. The clear, check-all and invert buttons change only check states. OK collects the tags
 * of the boxes that are both checked and visible, in control order, then hides the control; Cancel
 * only hides it. Fields is plain storage that this class never reads or writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Windows.Forms;

namespace RaldaZa.QD2013.工程量.Controls
{
    public class FieldSelection : UserControl
    {
        /// <summary>
        /// Written only by the OK handler, so it keeps its previous value, or null, after a cancel.
        /// </summary>
        private string fieldStr;


        private List<string> fields;

        public FieldSelection(IEnumerable<XElement> xFields)
        {
            InitializeComponent();
            this.InitView(xFields);
        }

        private void InitView(IEnumerable<XElement> xFields)
        {
            // Each element needs FieldDisplayName, Readonly, Name and Visible children. A
            // read-only field gets a null Tag, so Init hides it and it can never reach FieldStr.
            // The query is lazy, so ToArray below creates the boxes once.
            var labels = xFields.Select(x => new CheckBox
            {
                Text = x.Element("FieldDisplayName").Value,
                Tag = (bool)x.Element("Readonly") == false ? x.Element("Name").Value : null,
                Width = 110,
                Checked = true,
                Visible = (bool)x.Element("Visible")
            });
            this.gbFields.Controls.AddRange(labels.ToArray());
        }


        /// <summary>
        /// 获取或设置字段字符串（以逗号间隔）
        /// </summary>
        public string FieldStr
        {
            get
            {
                return fieldStr;
            }
            set
            {
                fieldStr = value;
            }
        }

        /// <summary>
        /// 只要实现Filed的getter就可以了，而Fields的作用在于在布局切分后，还能继续扩展。
        /// </summary>
        public List<string> Fields
        {
            get
            {
                return fields;
            }
            set
            {
                fields = value;
            }
        }

        public void Init(string initData,int width)
        {
            #region 更改控制等宽方式20200102  
            // First pass: a box is checked only when its Tag equals one of the tokens made by
            // splitting initData on Methods.Commas(). Every child control is then hidden until the
            // second pass.
            foreach (var item in gbFields.Controls)
            {
                               
                if (item is CheckBox)
                {
                    var cb = (CheckBox)item;

                    if (cb.Tag != null && initData.Split(Methods.Commas()).Contains(cb.Tag.ToString()))
                        cb.Checked = true;
                    else
                        cb.Checked = false;
                }
                ((Control)item).Visible = false;

            }
            #region 绑定
            // The second pass shows a box when its Tag text appears anywhere in initData as a
            // substring. A visible box can therefore still be unchecked by the token test above.
            for (int i = 0; i < this.gbFields.Controls.Count; i++)
            {
                // Every child of gbFields is a CheckBox created in InitView.
                var _control = this.gbFields.Controls[i] as CheckBox;
                if (_control.Tag != null && initData.Contains(_control.Tag.ToString()))
                {
                    _control.Visible = true;
                }
                else
                    _control.Visible = false;
            }
            #endregion

            #endregion
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            System.Text.StringBuilder emauslss = new System.Text.StringBuilder();

            // Joins the tags of the checked, visible boxes with commas in control order. For
            // example, visible checked A and C with B unchecked gives "A,C"; nothing checked gives
            // an empty string.
            foreach (var item in this.gbFields.Controls)
            {
                if (item is CheckBox)
                {
                    var cb = (CheckBox)item;
                    if (cb.Checked)
                    {
                        if (gbFields.Controls.Contains(cb) && cb.Visible == true)
                        {
                            if (emauslss.Length > 0)
                                emauslss.Append(',');
                            emauslss.Append(cb.Tag.ToString());
                        }
                    }
                }

            }
            this.fieldStr = emauslss.ToString();//gbFields不可见控件不赋值给FieldStr
            this.Visible = false;
            ((Control)sender).Parent = null;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel leaves fieldStr as it was and, like OK, detaches the clicked button.
            this.Visible = false;
            ((Control)sender).Parent = null;
        }

        private void btnQx_Click(object sender, EventArgs e)
        {
            System.Collections.IEnumerator enumerator = this.gbFields.Controls.GetEnumerator();
            while (enumerator.MoveNext())
            {
                var control = (Control)enumerator.Current;
                CheckBox checkBox;
                // Compares the exact type name, so only plain CheckBox instances are cleared, not
                // subclasses.
                if (control.GetType().Name == "CheckBox")
                {
                    checkBox = (CheckBox)control;
                    checkBox.Checked = false;
                }
            }
        }
        /// <summary>
        /// 20200102修改，套价造价全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBx_Click(object sender, EventArgs e)
        {
            System.Collections.IEnumerator controls = this.gbFields.Controls.GetEnumerator();
            while (controls.MoveNext())
            {
                Control control= (Control)controls.Current;
                CheckBox checkBox;
                if (control.GetType().Name == "CheckBox")
                {
                    checkBox = (CheckBox)control;
                    checkBox.Checked = true;
                }
            }
        }

        /// <summary>
        /// Flips each box individually, so a mixed selection comes out as its exact complement.
        /// </summary>
        private void btnFx_Click(object sender, EventArgs e)
        {
            System.Collections.IEnumerator contros = this.gbFields.Controls.GetEnumerator();
            while (contros.MoveNext())
            {
                var control = (Control)contros.Current;
                CheckBox checkBox;
                if (control.GetType().Name == "CheckBox")
                {
                    checkBox = (CheckBox)control;
                    if (checkBox.Checked)
                    {
                        checkBox.Checked = false;
                    }
                    else
                    {
                        checkBox.Checked = true;
                    }
                }
            }
        }

        private System.ComponentModel.IContainer components = null;
        private GroupBox gbFields;
        private FlowLayoutPanel flowLayoutPanel1;
        private Button btnOk;
        private Button btnCancel;
        private Button btnFx;
        private Button btnBx;
        private Button btnQx;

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
            this.gbFields = new GroupBox();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.btnFx = new Button();
            this.btnBx = new Button();
            this.btnQx = new Button();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            this.gbFields.Name = "gbFields";
            this.btnOk.Name = "btnOk";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnFx.Name = "btnFx";
            this.btnFx.Click += new EventHandler(this.btnFx_Click);
            this.btnBx.Name = "btnBx";
            this.btnBx.Click += new EventHandler(this.btnBx_Click);
            this.btnQx.Name = "btnQx";
            this.btnQx.Click += new EventHandler(this.btnQx_Click);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Controls.Add(this.btnOk);
            this.flowLayoutPanel1.Controls.Add(this.btnCancel);
            this.flowLayoutPanel1.Controls.Add(this.btnFx);
            this.flowLayoutPanel1.Controls.Add(this.btnBx);
            this.flowLayoutPanel1.Controls.Add(this.btnQx);
            this.Controls.Add(this.gbFields);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "FieldSelection";
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
