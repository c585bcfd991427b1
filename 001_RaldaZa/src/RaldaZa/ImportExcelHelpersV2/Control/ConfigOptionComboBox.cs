/*
 * Shows a labelled drop-down list of string choices and records the user's choice in
 * ExcelFaConfig. SetValue binds the list and sizes the control. SetDefaultValue selects the
 * starting item and only then attaches the change handler. The handler stores the selection only
 * while the control is visible and Inited, which the caller sets, is true.
 */
using RaldaZa.ImportExcelHelpersV2.Model;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RaldaZa.ImportExcelHelpersV2.Control
{
    internal class ConfigOptionComboBox : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox cbbValue;
        private System.Windows.Forms.Label lbName;

        public ConfigOptionComboBox()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 控件名称
        /// </summary>
        public string ConfigName { get; set; }

        public object ExcelFaConfig { get; set; }

        public bool Inited { get; set; }

        /// <summary>
        /// 设置配置值
        /// </summary>
        /// <param name="list"></param>
        public void SetValue(string name, string[] list)
        {
            this.ConfigName = name;
            this.lbName.Text = name;
            this.cbbValue.DataSource = list;
            this.ExcelFaConfig = null;

            Point prevLocation = this.cbbValue.Location;
            Size prevSize = this.cbbValue.Size;
            this.cbbValue.Location = new Point(prevLocation.X, prevLocation.Y);
            this.cbbValue.Size = new Size(GetComboWidth(list),prevSize.Height);
            this.Size = new Size(130 + GetComboWidth(list), 33);
        }

        private int GetComboWidth(string[] list)
        {
            // Width is the larger of 10 and the longest item's length, times 15 pixels. For
            // example, a 14-character longest item gives a 210-pixel combo box and a 340-pixel
            // control. If every item is under 10 characters, the sizes are 150 and 280, the same
            // as the designer sizes. A null item throws on Length.
            int charCount = 10;//最少，添加10个字符宽度
            list.ToList().ForEach(p => charCount = Math.Max(p.Length, charCount));
            return charCount * 15;
        }

        /// <summary>
        /// 设置当前选中值
        /// </summary>
        /// <param name="defaultValue"></param>
        public void SetDefaultValue(object defaultValue)
        {
            // The selection is set before the handler is attached, so the starting item is never
            // stored in ExcelFaConfig. A defaultValue that is not a string throws on the cast.
            if (this.cbbValue.DataSource is string[] && ((string[])this.cbbValue.DataSource).Contains((string)defaultValue))
            {
                this.cbbValue.SelectedItem = defaultValue;
            }
            this.cbbValue.SelectedIndexChanged += cbbValue_SelectedIndexChanged;
        }

        public string GetValue()
        {
            return (string)this.cbbValue.SelectedItem;
        }

        private void cbbValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.Inited == true && this.Visible == true)
            {
                this.ExcelFaConfig = this.cbbValue.SelectedItem;
            }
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
            this.cbbValue = new System.Windows.Forms.ComboBox();
            this.lbName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cbbValue
            // 
            this.cbbValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbValue.FormattingEnabled = true;
            this.cbbValue.Location = new System.Drawing.Point(125, 6);
            this.cbbValue.Name = "cbbValue";
            this.cbbValue.Size = new System.Drawing.Size(150, 20);
            this.cbbValue.TabIndex = 1;
            // 
            // lbName
            // 
            this.lbName.AutoSize = true;
            this.lbName.Location = new System.Drawing.Point(3, 10);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(41, 12);
            this.lbName.TabIndex = 0;
            this.lbName.Text = "lbName";
            // 
            // ConfigOptionComboBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbbValue);
            this.Controls.Add(this.lbName);
            this.Name = "ConfigOptionComboBox";
            this.Size = new System.Drawing.Size(280, 33);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
