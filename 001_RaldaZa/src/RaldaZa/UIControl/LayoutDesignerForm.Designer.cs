namespace RaldaZa.UIControl
{
    partial class LayoutDesignerForm
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SimpleButton btnMoveUpField;
        private DevExpress.XtraEditors.SimpleButton btnDeleteField;
        private DevExpress.XtraEditors.SimpleButton btnMoveDownField;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.ContextMenuStrip FieldsMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem miDeleteField;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem miMoveUpField;
        private System.Windows.Forms.ToolStripMenuItem miMoveDownField;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.CheckBox chkAutoSelectAllInEditor;
        private System.Windows.Forms.CheckBox chkEnterMovesNextColumn;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.CheckBox chkColumnAllowEdit;
        private System.Windows.Forms.NumericUpDown edtColumnDecimals;
        private System.Windows.Forms.ComboBox cboColumnAlign;
        private System.Windows.Forms.NumericUpDown edtColumnWidth;
        private System.Windows.Forms.TextBox edtColumnVar;
        private System.Windows.Forms.TextBox edtColumnCaption;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TreeView tvColumns;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem miMoveLeftField;
        private System.Windows.Forms.ToolStripMenuItem miMoveRightField;
        private System.Windows.Forms.Label label11;
        private DevExpress.XtraEditors.PopupContainerControl popupContainerControl1;
        private DevExpress.XtraEditors.SimpleButton btnOptionsConfig;
        private DevExpress.XtraEditors.PopupContainerEdit edtColumnEditor;
        private System.Windows.Forms.TreeView tvInPlaceEditors;
        private System.Windows.Forms.TextBox edtCustomizationCaption;
        private System.Windows.Forms.Label label13;
        private DevExpress.XtraEditors.SimpleButton btnAddChildField;
        private DevExpress.XtraEditors.SimpleButton btnFrozenField;
        private DevExpress.XtraEditors.SimpleButton btnInsertField;
        private DevExpress.XtraEditors.SimpleButton btnAddField;
        private System.Windows.Forms.ToolStripMenuItem miAppendField;
        private System.Windows.Forms.ToolStripMenuItem miInsertField;
        private System.Windows.Forms.ToolStripMenuItem miAppendChildField;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem miFrozenField;
        private System.Windows.Forms.ImageList LockImages;
        private System.Windows.Forms.Button btnAutoVisible;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.CheckBox cbIsUseUnifiedHeight;
        private System.Windows.Forms.ComboBox cbUnifiedHeight;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cboPrecisionName;
        private System.Windows.Forms.CheckBox chkEnterMovesNextRow;
        private System.Windows.Forms.ToolStripMenuItem miCopyField;
        private System.Windows.Forms.ToolStripMenuItem miPasteField;
        private System.Windows.Forms.ToolStripMenuItem miCloneField;
        private System.Windows.Forms.NumericUpDown nudScrollRows;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox chkOnlyScrollWithoutSelect;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnMoveUpField = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteField = new DevExpress.XtraEditors.SimpleButton();
            this.btnMoveDownField = new DevExpress.XtraEditors.SimpleButton();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.FieldsMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miDeleteField = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.miMoveUpField = new System.Windows.Forms.ToolStripMenuItem();
            this.miMoveDownField = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.chkAutoSelectAllInEditor = new System.Windows.Forms.CheckBox();
            this.chkEnterMovesNextColumn = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.chkColumnAllowEdit = new System.Windows.Forms.CheckBox();
            this.edtColumnDecimals = new System.Windows.Forms.NumericUpDown();
            this.cboColumnAlign = new System.Windows.Forms.ComboBox();
            this.edtColumnWidth = new System.Windows.Forms.NumericUpDown();
            this.edtColumnVar = new System.Windows.Forms.TextBox();
            this.edtColumnCaption = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tvColumns = new System.Windows.Forms.TreeView();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.miMoveLeftField = new System.Windows.Forms.ToolStripMenuItem();
            this.miMoveRightField = new System.Windows.Forms.ToolStripMenuItem();
            this.label11 = new System.Windows.Forms.Label();
            this.popupContainerControl1 = new DevExpress.XtraEditors.PopupContainerControl();
            this.btnOptionsConfig = new DevExpress.XtraEditors.SimpleButton();
            this.edtColumnEditor = new DevExpress.XtraEditors.PopupContainerEdit();
            this.tvInPlaceEditors = new System.Windows.Forms.TreeView();
            this.edtCustomizationCaption = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.btnAddChildField = new DevExpress.XtraEditors.SimpleButton();
            this.btnFrozenField = new DevExpress.XtraEditors.SimpleButton();
            this.btnInsertField = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddField = new DevExpress.XtraEditors.SimpleButton();
            this.miAppendField = new System.Windows.Forms.ToolStripMenuItem();
            this.miInsertField = new System.Windows.Forms.ToolStripMenuItem();
            this.miAppendChildField = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.miFrozenField = new System.Windows.Forms.ToolStripMenuItem();
            this.LockImages = new System.Windows.Forms.ImageList(this.components);
            this.btnAutoVisible = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.cbIsUseUnifiedHeight = new System.Windows.Forms.CheckBox();
            this.cbUnifiedHeight = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.cboPrecisionName = new System.Windows.Forms.ComboBox();
            this.chkEnterMovesNextRow = new System.Windows.Forms.CheckBox();
            this.miCopyField = new System.Windows.Forms.ToolStripMenuItem();
            this.miPasteField = new System.Windows.Forms.ToolStripMenuItem();
            this.miCloneField = new System.Windows.Forms.ToolStripMenuItem();
            this.nudScrollRows = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.chkOnlyScrollWithoutSelect = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtColumnDecimals)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtColumnWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScrollRows)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtColumnEditor.Properties)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.FieldsMenuStrip.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.popupContainerControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // LockImages
            // 
            this.LockImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.LockImages.ImageSize = new System.Drawing.Size(16, 16);
            this.LockImages.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // FieldsMenuStrip
            // 
            this.FieldsMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miAppendField,
            this.miInsertField,
            this.miDeleteField,
            this.toolStripMenuItem1,
            this.miMoveUpField,
            this.miMoveDownField,
            this.toolStripMenuItem4,
            this.miMoveLeftField,
            this.miMoveRightField,
            this.toolStripMenuItem3,
            this.miFrozenField,
            this.miCopyField,
            this.miPasteField,
            this.miCloneField});
            this.FieldsMenuStrip.Name = "FieldsMenuStrip";
            this.FieldsMenuStrip.Size = new System.Drawing.Size(153, 280);
            this.FieldsMenuStrip.Opened += new System.EventHandler(this.FieldsMenuStrip_Opened);
            // 
            // miAppendField
            // 
            this.miAppendField.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miAppendChildField});
            this.miAppendField.Name = "miAppendField";
            this.miAppendField.Size = new System.Drawing.Size(152, 22);
            this.miAppendField.Text = "添加字段";
            this.miAppendField.Click += new System.EventHandler(this.btnAppendField_Click);
            // 
            // miAppendChildField
            // 
            this.miAppendChildField.Name = "miAppendChildField";
            this.miAppendChildField.Size = new System.Drawing.Size(152, 22);
            this.miAppendChildField.Text = "添加子字段";
            this.miAppendChildField.Click += new System.EventHandler(this.miAppendChildField_Click);
            // 
            // miInsertField
            // 
            this.miInsertField.Name = "miInsertField";
            this.miInsertField.Size = new System.Drawing.Size(152, 22);
            this.miInsertField.Text = "插入字段";
            this.miInsertField.Click += new System.EventHandler(this.btnInsertField_Click);
            // 
            // miDeleteField
            // 
            this.miDeleteField.Name = "miDeleteField";
            this.miDeleteField.Size = new System.Drawing.Size(152, 22);
            this.miDeleteField.Text = "删除字段";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(149, 6);
            // 
            // miMoveUpField
            // 
            this.miMoveUpField.Name = "miMoveUpField";
            this.miMoveUpField.Size = new System.Drawing.Size(152, 22);
            this.miMoveUpField.Text = "上移";
            this.miMoveUpField.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // miMoveDownField
            // 
            this.miMoveDownField.Name = "miMoveDownField";
            this.miMoveDownField.Size = new System.Drawing.Size(152, 22);
            this.miMoveDownField.Text = "下移";
            this.miMoveDownField.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(149, 6);
            // 
            // miMoveLeftField
            // 
            this.miMoveLeftField.Name = "miMoveLeftField";
            this.miMoveLeftField.Size = new System.Drawing.Size(152, 22);
            this.miMoveLeftField.Text = "左移";
            this.miMoveLeftField.Click += new System.EventHandler(this.miMoveLeftField_Click);
            // 
            // miMoveRightField
            // 
            this.miMoveRightField.Name = "miMoveRightField";
            this.miMoveRightField.Size = new System.Drawing.Size(152, 22);
            this.miMoveRightField.Text = "右移";
            this.miMoveRightField.Click += new System.EventHandler(this.miMoveRightField_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(149, 6);
            // 
            // miFrozenField
            // 
            this.miFrozenField.Name = "miFrozenField";
            this.miFrozenField.Size = new System.Drawing.Size(152, 22);
            this.miFrozenField.Text = "冻结";
            this.miFrozenField.Click += new System.EventHandler(this.btnFrozenField_Click);
            // 
            // miCopyField
            // 
            this.miCopyField.Name = "miCopyField";
            this.miCopyField.Size = new System.Drawing.Size(152, 22);
            this.miCopyField.Text = "复制";
            this.miCopyField.Click += new System.EventHandler(this.miCopyField_Click);
            // 
            // miPasteField
            // 
            this.miPasteField.Name = "miPasteField";
            this.miPasteField.Size = new System.Drawing.Size(152, 22);
            this.miPasteField.Text = "粘贴";
            this.miPasteField.Click += new System.EventHandler(this.miPasteField_Click);
            // 
            // miCloneField
            // 
            this.miCloneField.Name = "miCloneField";
            this.miCloneField.Size = new System.Drawing.Size(152, 22);
            this.miCloneField.Text = "克隆";
            this.miCloneField.Click += new System.EventHandler(this.miCloneField_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.tvColumns);
            this.groupBox4.Controls.Add(this.btnAddField);
            this.groupBox4.Controls.Add(this.btnAddChildField);
            this.groupBox4.Controls.Add(this.btnInsertField);
            this.groupBox4.Controls.Add(this.btnDeleteField);
            this.groupBox4.Controls.Add(this.btnMoveUpField);
            this.groupBox4.Controls.Add(this.btnMoveDownField);
            this.groupBox4.Controls.Add(this.btnFrozenField);
            this.groupBox4.Location = new System.Drawing.Point(12, 12);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(300, 450);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "字段";
            // 
            // tvColumns
            // 
            this.tvColumns.CheckBoxes = true;
            this.tvColumns.ContextMenuStrip = this.FieldsMenuStrip;
            this.tvColumns.HideSelection = false;
            this.tvColumns.Location = new System.Drawing.Point(6, 20);
            this.tvColumns.Name = "tvColumns";
            this.tvColumns.Size = new System.Drawing.Size(288, 380);
            this.tvColumns.TabIndex = 0;
            this.tvColumns.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCheck);
            this.tvColumns.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.tvColumns.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.tvColumns_AfterExpand);
            this.tvColumns.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.tvColumns_AfterCollapse);
            // 
            // btnAddField
            // 
            this.btnAddField.Location = new System.Drawing.Point(6, 408);
            this.btnAddField.Name = "btnAddField";
            this.btnAddField.Size = new System.Drawing.Size(40, 28);
            this.btnAddField.TabIndex = 1;
            this.btnAddField.Text = "添加";
            this.btnAddField.Click += new System.EventHandler(this.btnAppendField_Click);
            // 
            // btnAddChildField
            // 
            this.btnAddChildField.Location = new System.Drawing.Point(47, 408);
            this.btnAddChildField.Name = "btnAddChildField";
            this.btnAddChildField.Size = new System.Drawing.Size(40, 28);
            this.btnAddChildField.TabIndex = 2;
            this.btnAddChildField.Text = "子项";
            this.btnAddChildField.Click += new System.EventHandler(this.btnAppendField_Click);
            // 
            // btnInsertField
            // 
            this.btnInsertField.Location = new System.Drawing.Point(88, 408);
            this.btnInsertField.Name = "btnInsertField";
            this.btnInsertField.Size = new System.Drawing.Size(40, 28);
            this.btnInsertField.TabIndex = 3;
            this.btnInsertField.Text = "插入";
            this.btnInsertField.Click += new System.EventHandler(this.btnInsertField_Click);
            // 
            // btnDeleteField
            // 
            this.btnDeleteField.Location = new System.Drawing.Point(129, 408);
            this.btnDeleteField.Name = "btnDeleteField";
            this.btnDeleteField.Size = new System.Drawing.Size(40, 28);
            this.btnDeleteField.TabIndex = 4;
            this.btnDeleteField.Text = "删除";
            // 
            // btnMoveUpField
            // 
            this.btnMoveUpField.Location = new System.Drawing.Point(170, 408);
            this.btnMoveUpField.Name = "btnMoveUpField";
            this.btnMoveUpField.Size = new System.Drawing.Size(40, 28);
            this.btnMoveUpField.TabIndex = 5;
            this.btnMoveUpField.Text = "上移";
            this.btnMoveUpField.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // btnMoveDownField
            // 
            this.btnMoveDownField.Location = new System.Drawing.Point(211, 408);
            this.btnMoveDownField.Name = "btnMoveDownField";
            this.btnMoveDownField.Size = new System.Drawing.Size(40, 28);
            this.btnMoveDownField.TabIndex = 6;
            this.btnMoveDownField.Text = "下移";
            this.btnMoveDownField.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // btnFrozenField
            // 
            this.btnFrozenField.Location = new System.Drawing.Point(252, 408);
            this.btnFrozenField.Name = "btnFrozenField";
            this.btnFrozenField.Size = new System.Drawing.Size(40, 28);
            this.btnFrozenField.TabIndex = 7;
            this.btnFrozenField.Text = "冻结";
            this.btnFrozenField.Click += new System.EventHandler(this.btnFrozenField_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Location = new System.Drawing.Point(320, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(428, 450);
            this.tabControl1.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Controls.Add(this.cbIsUseUnifiedHeight);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.cbUnifiedHeight);
            this.tabPage1.Controls.Add(this.label8);
            this.tabPage1.Controls.Add(this.nudScrollRows);
            this.tabPage1.Controls.Add(this.chkEnterMovesNextColumn);
            this.tabPage1.Controls.Add(this.chkEnterMovesNextRow);
            this.tabPage1.Controls.Add(this.chkAutoSelectAllInEditor);
            this.tabPage1.Controls.Add(this.chkOnlyScrollWithoutSelect);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(420, 424);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "列属性";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.edtColumnCaption);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.edtColumnVar);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.edtColumnWidth);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.edtColumnDecimals);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.cboColumnAlign);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.cboPrecisionName);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.edtCustomizationCaption);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.edtColumnEditor);
            this.groupBox2.Controls.Add(this.btnOptionsConfig);
            this.groupBox2.Controls.Add(this.chkColumnAllowEdit);
            this.groupBox2.Controls.Add(this.btnAutoVisible);
            this.groupBox2.Location = new System.Drawing.Point(6, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(408, 280);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "字段属性";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 25);
            this.label1.Name = "label1";
            this.label1.Text = "标题";
            // 
            // edtColumnCaption
            // 
            this.edtColumnCaption.Location = new System.Drawing.Point(100, 22);
            this.edtColumnCaption.Name = "edtColumnCaption";
            this.edtColumnCaption.Size = new System.Drawing.Size(200, 21);
            this.edtColumnCaption.TabIndex = 0;
            this.edtColumnCaption.TextChanged += new System.EventHandler(this.edtColumnCaption_TextChanged);
            this.edtColumnCaption.Validating += new System.ComponentModel.CancelEventHandler(this.edtColumnCaption_Validating);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 53);
            this.label2.Name = "label2";
            this.label2.Text = "字段名";
            // 
            // edtColumnVar
            // 
            this.edtColumnVar.Location = new System.Drawing.Point(100, 50);
            this.edtColumnVar.Name = "edtColumnVar";
            this.edtColumnVar.Size = new System.Drawing.Size(200, 21);
            this.edtColumnVar.TabIndex = 1;
            this.edtColumnVar.TextChanged += new System.EventHandler(this.edtColumnVar_TextChanged);
            this.edtColumnVar.Leave += new System.EventHandler(this.edtColumnVar_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 81);
            this.label3.Name = "label3";
            this.label3.Text = "宽度";
            // 
            // edtColumnWidth
            // 
            this.edtColumnWidth.Location = new System.Drawing.Point(100, 78);
            this.edtColumnWidth.Maximum = new decimal(new int[] { 2000, 0, 0, 0 });
            this.edtColumnWidth.Name = "edtColumnWidth";
            this.edtColumnWidth.Size = new System.Drawing.Size(200, 21);
            this.edtColumnWidth.TabIndex = 2;
            this.edtColumnWidth.ValueChanged += new System.EventHandler(this.edtColumnWidth_ValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 109);
            this.label4.Name = "label4";
            this.label4.Text = "小数位";
            // 
            // edtColumnDecimals
            // 
            this.edtColumnDecimals.Location = new System.Drawing.Point(100, 106);
            this.edtColumnDecimals.Name = "edtColumnDecimals";
            this.edtColumnDecimals.Size = new System.Drawing.Size(200, 21);
            this.edtColumnDecimals.TabIndex = 3;
            this.edtColumnDecimals.ValueChanged += new System.EventHandler(this.edtColumnDecimals_ValueChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 137);
            this.label5.Name = "label5";
            this.label5.Text = "对齐";
            // 
            // cboColumnAlign
            // 
            this.cboColumnAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboColumnAlign.Items.AddRange(new object[] {
            "Left",
            "Center",
            "Right"});
            this.cboColumnAlign.Location = new System.Drawing.Point(100, 134);
            this.cboColumnAlign.Name = "cboColumnAlign";
            this.cboColumnAlign.Size = new System.Drawing.Size(200, 20);
            this.cboColumnAlign.TabIndex = 4;
            this.cboColumnAlign.TextChanged += new System.EventHandler(this.cboColumnAlign_TextChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 165);
            this.label6.Name = "label6";
            this.label6.Text = "精度";
            // 
            // cboPrecisionName
            // 
            this.cboPrecisionName.Location = new System.Drawing.Point(100, 162);
            this.cboPrecisionName.Name = "cboPrecisionName";
            this.cboPrecisionName.Size = new System.Drawing.Size(200, 20);
            this.cboPrecisionName.TabIndex = 5;
            this.cboPrecisionName.TextChanged += new System.EventHandler(this.edtColumnCaption_TextChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(10, 193);
            this.label13.Name = "label13";
            this.label13.Text = "自定义标题";
            // 
            // edtCustomizationCaption
            // 
            this.edtCustomizationCaption.Location = new System.Drawing.Point(100, 190);
            this.edtCustomizationCaption.Name = "edtCustomizationCaption";
            this.edtCustomizationCaption.Size = new System.Drawing.Size(200, 21);
            this.edtCustomizationCaption.TabIndex = 6;
            this.edtCustomizationCaption.TextChanged += new System.EventHandler(this.edtCustomizationCaption_TextChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(10, 221);
            this.label11.Name = "label11";
            this.label11.Text = "编辑器";
            // 
            // edtColumnEditor
            // 
            this.edtColumnEditor.Location = new System.Drawing.Point(100, 218);
            this.edtColumnEditor.Name = "edtColumnEditor";
            this.edtColumnEditor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.edtColumnEditor.Properties.PopupControl = this.popupContainerControl1;
            this.edtColumnEditor.Size = new System.Drawing.Size(160, 20);
            this.edtColumnEditor.TabIndex = 7;
            this.edtColumnEditor.Popup += new System.EventHandler(this.edtColumnEditor_Popup);
            // 
            // btnOptionsConfig
            // 
            this.btnOptionsConfig.Location = new System.Drawing.Point(266, 217);
            this.btnOptionsConfig.Name = "btnOptionsConfig";
            this.btnOptionsConfig.Size = new System.Drawing.Size(34, 22);
            this.btnOptionsConfig.TabIndex = 8;
            this.btnOptionsConfig.Text = "...";
            this.btnOptionsConfig.Click += new System.EventHandler(this.btnOptionsConfig_Click);
            // 
            // chkColumnAllowEdit
            // 
            this.chkColumnAllowEdit.AutoSize = true;
            this.chkColumnAllowEdit.Location = new System.Drawing.Point(100, 248);
            this.chkColumnAllowEdit.Name = "chkColumnAllowEdit";
            this.chkColumnAllowEdit.TabIndex = 9;
            this.chkColumnAllowEdit.Text = "允许编辑";
            this.chkColumnAllowEdit.UseVisualStyleBackColor = true;
            this.chkColumnAllowEdit.CheckedChanged += new System.EventHandler(this.chkColumnAllowEdit_CheckedChanged);
            // 
            // btnAutoVisible
            // 
            this.btnAutoVisible.Location = new System.Drawing.Point(200, 244);
            this.btnAutoVisible.Name = "btnAutoVisible";
            this.btnAutoVisible.Size = new System.Drawing.Size(100, 25);
            this.btnAutoVisible.TabIndex = 10;
            this.btnAutoVisible.Text = "自动显示";
            this.btnAutoVisible.UseVisualStyleBackColor = true;
            this.btnAutoVisible.Click += new System.EventHandler(this.btnAutoVisible_Click);
            // 
            // cbIsUseUnifiedHeight
            // 
            this.cbIsUseUnifiedHeight.AutoSize = true;
            this.cbIsUseUnifiedHeight.Location = new System.Drawing.Point(10, 297);
            this.cbIsUseUnifiedHeight.Name = "cbIsUseUnifiedHeight";
            this.cbIsUseUnifiedHeight.TabIndex = 1;
            this.cbIsUseUnifiedHeight.Text = "统一行高";
            this.cbIsUseUnifiedHeight.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(110, 299);
            this.label7.Name = "label7";
            this.label7.Text = "行高";
            // 
            // cbUnifiedHeight
            // 
            this.cbUnifiedHeight.Location = new System.Drawing.Point(150, 295);
            this.cbUnifiedHeight.Name = "cbUnifiedHeight";
            this.cbUnifiedHeight.Size = new System.Drawing.Size(80, 20);
            this.cbUnifiedHeight.TabIndex = 2;
            this.cbUnifiedHeight.SelectedIndexChanged += new System.EventHandler(this.cbUnifiedHeight_SelectedIndexChanged);
            this.cbUnifiedHeight.TextChanged += new System.EventHandler(this.cbUnifiedHeight_TextChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(240, 299);
            this.label8.Name = "label8";
            this.label8.Text = "滚动行数";
            // 
            // nudScrollRows
            // 
            this.nudScrollRows.Location = new System.Drawing.Point(310, 295);
            this.nudScrollRows.Name = "nudScrollRows";
            this.nudScrollRows.Size = new System.Drawing.Size(60, 21);
            this.nudScrollRows.TabIndex = 3;
            // 
            // chkEnterMovesNextColumn
            // 
            this.chkEnterMovesNextColumn.AutoSize = true;
            this.chkEnterMovesNextColumn.Location = new System.Drawing.Point(10, 327);
            this.chkEnterMovesNextColumn.Name = "chkEnterMovesNextColumn";
            this.chkEnterMovesNextColumn.TabIndex = 4;
            this.chkEnterMovesNextColumn.Text = "回车跳到下一列";
            this.chkEnterMovesNextColumn.UseVisualStyleBackColor = true;
            this.chkEnterMovesNextColumn.CheckedChanged += new System.EventHandler(this.chkEnterMovesNextColumn_CheckedChanged);
            // 
            // chkEnterMovesNextRow
            // 
            this.chkEnterMovesNextRow.AutoSize = true;
            this.chkEnterMovesNextRow.Location = new System.Drawing.Point(200, 327);
            this.chkEnterMovesNextRow.Name = "chkEnterMovesNextRow";
            this.chkEnterMovesNextRow.TabIndex = 5;
            this.chkEnterMovesNextRow.Text = "回车跳到下一行";
            this.chkEnterMovesNextRow.UseVisualStyleBackColor = true;
            this.chkEnterMovesNextRow.CheckedChanged += new System.EventHandler(this.chkEnterMovesNextRow_CheckedChanged);
            // 
            // chkAutoSelectAllInEditor
            // 
            this.chkAutoSelectAllInEditor.AutoSize = true;
            this.chkAutoSelectAllInEditor.Location = new System.Drawing.Point(10, 352);
            this.chkAutoSelectAllInEditor.Name = "chkAutoSelectAllInEditor";
            this.chkAutoSelectAllInEditor.TabIndex = 6;
            this.chkAutoSelectAllInEditor.Text = "编辑时全选";
            this.chkAutoSelectAllInEditor.UseVisualStyleBackColor = true;
            // 
            // chkOnlyScrollWithoutSelect
            // 
            this.chkOnlyScrollWithoutSelect.AutoSize = true;
            this.chkOnlyScrollWithoutSelect.Location = new System.Drawing.Point(200, 352);
            this.chkOnlyScrollWithoutSelect.Name = "chkOnlyScrollWithoutSelect";
            this.chkOnlyScrollWithoutSelect.TabIndex = 7;
            this.chkOnlyScrollWithoutSelect.Text = "仅滚动不选中";
            this.chkOnlyScrollWithoutSelect.UseVisualStyleBackColor = true;
            // 
            // popupContainerControl1
            // 
            this.popupContainerControl1.Controls.Add(this.tvInPlaceEditors);
            this.popupContainerControl1.Location = new System.Drawing.Point(500, 100);
            this.popupContainerControl1.Name = "popupContainerControl1";
            this.popupContainerControl1.Size = new System.Drawing.Size(200, 200);
            this.popupContainerControl1.TabIndex = 3;
            // 
            // tvInPlaceEditors
            // 
            this.tvInPlaceEditors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvInPlaceEditors.HideSelection = false;
            this.tvInPlaceEditors.Name = "tvInPlaceEditors";
            this.tvInPlaceEditors.TabIndex = 0;
            this.tvInPlaceEditors.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tvInPlaceEditors_KeyDown);
            this.tvInPlaceEditors.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tvInPlaceEditors_MouseClick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 475);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(760, 45);
            this.panel1.TabIndex = 2;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(12, 10);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(90, 25);
            this.button1.TabIndex = 0;
            this.button1.Text = "另存布局";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(580, 10);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(80, 25);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(668, 10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // LayoutDesignerForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(760, 520);
            this.Controls.Add(this.popupContainerControl1);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LayoutDesignerForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "布局设计";
            this.Load += new System.EventHandler(this.LayoutSettingForm_Load);
            this.Shown += new System.EventHandler(this.LayoutDesignerForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtColumnDecimals)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtColumnWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScrollRows)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtColumnEditor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl1)).EndInit();
            this.popupContainerControl1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.FieldsMenuStrip.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
