    /*
     * Holds the state of a Windows Forms window that also implements IAutoCheck, with no behaviour
     * shown here. Its fields keep a Document, an IDocumentWorkspace, a map from each Element to
     * its check items, a static instance slot and several flags, some readonly. The designer-style
     * fields then hold the window's buttons, boxes, panels and labels. Two nested private types
     * add an entry with text and remark and an XML option helper built on XmlConfigHelper<object>.
     */
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using RaldaZa.Framework.UIBase;
    using RaldaZa.QD2013.Model;
    using RaldaZa.QD2013.Model.Enumerate;
    using RaldaZa.QD2013.QDBusiness;
    using RaldaZa.QD2013.QDCommon;
    using RaldaZa.QD2013.QdViewShare.Check;
    using RaldaZa.QD2013.WorkSpace.Controls;
    using DevExpress.XtraEditors;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    /// <summary>
    /// 招投标信息导出窗体
    /// </summary>
    public class 招投标导出窗口 : Form, IAutoCheck
    {
        /// <summary>
        /// Being readonly, this can be assigned only in a constructor or field initializer.
        /// </summary>
        private readonly bool isAllowEditExport;
        private string embeddedXmlFile;
        /// <summary>
        /// This field is separate storage from the Document auto-property below, which has its own
        /// hidden backing field, so assigning one leaves the other unchanged.
        /// </summary>
        private Document document;
        /// <summary>
        /// 定位到文档
        /// </summary>
        /// <value>
        /// The document.
        /// </value>
        private Document Document { get; set; }

        /// <summary>
        /// 导出选项列表
        /// </summary>
        /// <value>
        /// The opt list.
        /// </value>
        public List<FjdzExportOption> OptList { get; }

        private IDocumentWorkspace docWorkspace;

        /// <summary>
        /// Each Element key maps to one list of check items, and Dictionary allows only one entry
        /// per key.
        /// </summary>
        private Dictionary<Element, List<ElementCheckItem>> ElementsWordValue;

        /// <summary>
        /// Static, so one slot is shared by every window of this class rather than one per window.
        /// </summary>
        static 招投标导出窗口 Instance;
        private string specTemplate;
        /// <summary>
        /// Starts false; the explicit initializer gives the same value as the default.
        /// </summary>
        private bool getTempDone = false;

        /// <summary>
        /// EmbeddedXml
        /// </summary>
        private readonly bool HasEmbeddedXml;

        /// <summary>
        /// components is the container WinForms designer code uses for non-control components, and
        /// the fields after it hold the window's controls.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.CheckBox checkBox4;
        private System.Windows.Forms.CheckBox checkBox5;
        private System.Windows.Forms.CheckBox checkBox6;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.CheckBox checkBox7;
        private System.Windows.Forms.CheckBox checkBox8;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox checkBox9;
        private System.Windows.Forms.CheckBox checkBox10;
        private System.Windows.Forms.CheckBox checkBox11;
        private System.Windows.Forms.CheckBox checkBox12;
        private System.Windows.Forms.CheckBox checkBox13;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.CheckBox checkBox14;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel5;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.RadioButton radioButton4;
        /// <summary>
        /// Unlike the controls around it, this comes from the project's own Controls namespace
        /// rather than System.Windows.Forms.
        /// </summary>
        private TextBoxEx textBoxEx1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.RadioButton radioButton5;

        /// <summary>
        /// The private fields id, name and value are distinct from the Text and Remark
        /// auto-properties, so setting a property does not touch them.
        /// </summary>
        class ExportItem
        {
            private string id;
            private string name;
            private string value;

            /// <summary>
            ///  Gets or sets the text.
            /// </summary>
            /// <value>
            ///  The text.
            /// </value>
            public string Text { get; set; }

            /// <summary>
            /// Gets or sets the remark.
            /// </summary>
            /// <value>
            /// The remark.
            /// </value>
            public string Remark { get; set; }
        }

        /// <seealso cref="RaldaZa.QD2013.QDCommon.XmlConfigHelper{System.Object}" />
        class XmlOptionHelper : XmlConfigHelper<object>
        {
            /// <summary>
            /// Readonly, so the object reference stays the one set at construction.
            /// </summary>
            private readonly object xmlLockObject;
            /// <summary>
            /// Keys and values are both strings.
            /// </summary>
            private IDictionary<string, string> configDic;
        }
    }
}
