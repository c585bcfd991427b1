/*
 * Builds a titled group of radio buttons from a list of choices and reports the user's selections
 * to listeners. SetValue fills the panel and checks the default choice. radio_CheckedChanged
 * raises SelectActionHandler and sets ExcelFaConfig to the changed button's index only for the
 * length of that call. GetCheckRadioButton and GetValue read the current state back.
 */
using RaldaZa.ImportExcelHelpersV2.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RaldaZa.ImportExcelHelpersV2.Control
{
    /// <summary>
    /// 带标题的RadioButton配置控件
    /// </summary>
    internal class ConfigGroupBox : UserControl
    {
        public event Action<object, EventArgs> SelectActionHandler;

        public object ExcelFaConfig { get; set; }

        private bool Inited { get; set; }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        public System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;

        public ConfigGroupBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 设置配置项的值
        /// </summary>
        /// <param name="groupBoxName"></param>
        /// <param name="items"></param>
        /// <param name="defaultValue"></param>
        public void SetValue(string groupBoxName, string[] items, string defaultValue)
        {
            Dictionary<string, string> itemsDictionary = new Dictionary<string, string>();
            // Each item maps to itself, so the text shown and the value compared with defaultValue
            // are the same string. Duplicate items collapse into one button.
            items.ToList().ForEach(p => itemsDictionary[p] = p);
            SetValue(groupBoxName, itemsDictionary, defaultValue);
        }

        /// <summary>
        /// 设置配置项的值
        /// </summary>
        /// <param name="groupBoxName"></param>
        /// <param name="itemsDictionary"></param>
        /// <param name="defaultValue"></param>
        public void SetValue(string groupBoxName, Dictionary<string, string> itemsDictionary, string defaultValue)
        {
            this.groupBox1.Text = groupBoxName;
            this.flowLayoutPanel1.Controls.Clear();
            int i = 0;
            foreach (var key in itemsDictionary.Keys)
            {
                RadioButton rb = new RadioButton();
                rb.Text = key;
                rb.Name = key;
                rb.CheckedChanged += radio_CheckedChanged;
                rb.Tag = new Tuple<int, string>(i++, groupBoxName);//当前控件的索引和标题
                flowLayoutPanel1.Controls.Add(rb);
                // The button is added to the panel before it is checked, so checking it unchecks
                // its siblings. On the first fill, Inited is still false when CheckedChanged
                // fires, so the default choice raises no event. Inited becomes true only if some
                // value equals defaultValue.
                if (defaultValue == itemsDictionary[key])
                {
                    rb.Checked = true;
                    rb.Select();
                    Inited = true;
                }
            }
        }

        private void radio_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires for the button losing its check and for the one gaining it, so
            // one user click calls SelectActionHandler twice, each time with that button's index.
            if (this.Inited == true && this.Visible == true)
            {
                if (this.SelectActionHandler != null)
                {
                    if (sender is RadioButton radio)
                    {
                        this.ExcelFaConfig = ((Tuple<int, string>)radio.Tag).Item1;
                        this.SelectActionHandler(this, e);
                        // ExcelFaConfig holds the index only while the handler runs, so listeners
                        // must read it during the call.
                        this.ExcelFaConfig = null;
                    }
                }
            }
        }

        public RadioButton GetCheckRadioButton()
        {
            foreach (var item in this.flowLayoutPanel1.Controls)
            {
                if (item is RadioButton)
                {
                    RadioButton rb = ((RadioButton)item);
                    if (rb.Checked)
                    {
                        return rb;
                    }
                }
            }
            return null;
        }

        public List<Tuple<string, bool>> GetValue()
        {
            // Stays null when the panel holds no radio buttons, so callers get null rather than an
            // empty list. Otherwise the list holds each button's Name and Checked in panel order.
            List<Tuple<string, bool>> result = null;
            foreach (var item in this.flowLayoutPanel1.Controls)
            {
                if (item is RadioButton)
                {
                    RadioButton rb = ((RadioButton)item);
                    if (result == null)
                    {
                        result = new List<Tuple<string, bool>>();
                    }
                    result.Add(new Tuple<string, bool>(rb.Name, rb.Checked));
                }
            }
            return result;
        }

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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.flowLayoutPanel1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(400, 60);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 17);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(394, 40);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // ConfigGroupBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "ConfigGroupBox";
            this.Size = new System.Drawing.Size(400, 60);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
