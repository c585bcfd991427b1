namespace RaldaZa.QD2013.QDBusiness.投标检测 {
    partial class CheckProjectByQbSettingForm {
        private string _CoordinateUrl_1;
        private string _CoordinateUrl_2;
        private string _CoordinateUrl_3;
        private string _CoordinateUrl_4;
        private string _CoordinateUrl_5;
        private string _CoordinateUrl_6;
        /// <summary>
        /// 主要项目清单‘综合单价’条目额外比较
        /// </summary>
        public string NonCompeteFeeEvaluationStr;

        private string _kzjXmlPath;


        /// <summary>
        /// 主要项目主要材料清单‘发包人发包价’进行比较
        /// </summary>
        public bool QDEvaluationStr;

       

        /// <summary>
        /// 主要项目单价措施毛利润进行比较
        /// </summary>
        public bool ZYCLSTB;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_Determine = new System.Windows.Forms.Button();
            this.radioButton_金额 = new System.Windows.Forms.RadioButton();
            this.radioButton_费率 = new System.Windows.Forms.RadioButton();
            this.btn_SettingMain = new System.Windows.Forms.Button();
            this.label_FBFXXT = new System.Windows.Forms.Label();
            this.label_CSFDST = new System.Windows.Forms.Label();
            this.label_CSFDXT = new System.Windows.Forms.Label();
            this.label_FBFXST = new System.Windows.Forms.Label();
            this.label_ZYCLXT = new System.Windows.Forms.Label();
            this.textBox_CSFDXT = new System.Windows.Forms.TextBox();
            this.textBox_FBFXST = new System.Windows.Forms.TextBox();
            this.textBox_FBFXXT = new System.Windows.Forms.TextBox();
            this.textBox_CSFDST = new System.Windows.Forms.TextBox();
            this.textBox_ZYCLXT = new System.Windows.Forms.TextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.label不可竞争费评审方式 = new System.Windows.Forms.Label();
            this.label设置控制价主要项目主要材料 = new System.Windows.Forms.Label();
            this.label主要材料 = new System.Windows.Forms.Label();
            this.label主要项目 = new System.Windows.Forms.Label();
            this.label主要项目主要材料幅度设置 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.textBox_ZYCLST = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label主要项目主要材料幅度设置);
            this.panel1.Controls.Add(this.label设置控制价主要项目主要材料);
            this.panel1.Controls.Add(this.label主要项目);
            this.panel1.Controls.Add(this.label_FBFXXT);
            this.panel1.Controls.Add(this.textBox_FBFXXT);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label_FBFXST);
            this.panel1.Controls.Add(this.textBox_FBFXST);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label_CSFDXT);
            this.panel1.Controls.Add(this.textBox_CSFDXT);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label_CSFDST);
            this.panel1.Controls.Add(this.textBox_CSFDST);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label主要材料);
            this.panel1.Controls.Add(this.label_ZYCLXT);
            this.panel1.Controls.Add(this.textBox_ZYCLXT);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.textBox_ZYCLST);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.checkBox1);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(460, 190);
            this.panel1.TabIndex = 0;
            // 
            // label主要项目主要材料幅度设置
            // 
            this.label主要项目主要材料幅度设置.AutoSize = true;
            this.label主要项目主要材料幅度设置.Location = new System.Drawing.Point(10, 10);
            this.label主要项目主要材料幅度设置.Name = "label主要项目主要材料幅度设置";
            this.label主要项目主要材料幅度设置.Text = "主要项目主要材料幅度设置";
            // 
            // label设置控制价主要项目主要材料
            // 
            this.label设置控制价主要项目主要材料.AutoSize = true;
            this.label设置控制价主要项目主要材料.Location = new System.Drawing.Point(10, 35);
            this.label设置控制价主要项目主要材料.Name = "label设置控制价主要项目主要材料";
            this.label设置控制价主要项目主要材料.Text = "设置控制价主要项目主要材料";
            // 
            // label主要项目
            // 
            this.label主要项目.AutoSize = true;
            this.label主要项目.Location = new System.Drawing.Point(10, 65);
            this.label主要项目.Name = "label主要项目";
            this.label主要项目.Text = "主要项目";
            // 
            // label_FBFXXT
            // 
            this.label_FBFXXT.AutoSize = true;
            this.label_FBFXXT.Location = new System.Drawing.Point(90, 65);
            this.label_FBFXXT.Name = "label_FBFXXT";
            this.label_FBFXXT.Text = "下调";
            // 
            // textBox_FBFXXT
            // 
            this.textBox_FBFXXT.Location = new System.Drawing.Point(130, 62);
            this.textBox_FBFXXT.Name = "textBox_FBFXXT";
            this.textBox_FBFXXT.Size = new System.Drawing.Size(80, 21);
            this.textBox_FBFXXT.TabIndex = 1;
            this.textBox_FBFXXT.TextChanged += new System.EventHandler(this.textBox_FBFXXT_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(212, 65);
            this.label1.Name = "label1";
            this.label1.Text = "%";
            // 
            // label_FBFXST
            // 
            this.label_FBFXST.AutoSize = true;
            this.label_FBFXST.Location = new System.Drawing.Point(250, 65);
            this.label_FBFXST.Name = "label_FBFXST";
            this.label_FBFXST.Text = "上调";
            // 
            // textBox_FBFXST
            // 
            this.textBox_FBFXST.Location = new System.Drawing.Point(290, 62);
            this.textBox_FBFXST.Name = "textBox_FBFXST";
            this.textBox_FBFXST.Size = new System.Drawing.Size(80, 21);
            this.textBox_FBFXST.TabIndex = 2;
            this.textBox_FBFXST.TextChanged += new System.EventHandler(this.textBox_FBFXST_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(372, 65);
            this.label2.Name = "label2";
            this.label2.Text = "%";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 95);
            this.label6.Name = "label6";
            this.label6.Text = "措施项目";
            // 
            // label_CSFDXT
            // 
            this.label_CSFDXT.AutoSize = true;
            this.label_CSFDXT.Location = new System.Drawing.Point(90, 95);
            this.label_CSFDXT.Name = "label_CSFDXT";
            this.label_CSFDXT.Text = "下调";
            // 
            // textBox_CSFDXT
            // 
            this.textBox_CSFDXT.Location = new System.Drawing.Point(130, 92);
            this.textBox_CSFDXT.Name = "textBox_CSFDXT";
            this.textBox_CSFDXT.Size = new System.Drawing.Size(80, 21);
            this.textBox_CSFDXT.TabIndex = 3;
            this.textBox_CSFDXT.TextChanged += new System.EventHandler(this.textBox_CSFDXT_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(212, 95);
            this.label3.Name = "label3";
            this.label3.Text = "%";
            // 
            // label_CSFDST
            // 
            this.label_CSFDST.AutoSize = true;
            this.label_CSFDST.Location = new System.Drawing.Point(250, 95);
            this.label_CSFDST.Name = "label_CSFDST";
            this.label_CSFDST.Text = "上调";
            // 
            // textBox_CSFDST
            // 
            this.textBox_CSFDST.Location = new System.Drawing.Point(290, 92);
            this.textBox_CSFDST.Name = "textBox_CSFDST";
            this.textBox_CSFDST.Size = new System.Drawing.Size(80, 21);
            this.textBox_CSFDST.TabIndex = 4;
            this.textBox_CSFDST.TextChanged += new System.EventHandler(this.textBox_CSFDST_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(372, 95);
            this.label4.Name = "label4";
            this.label4.Text = "%";
            // 
            // label主要材料
            // 
            this.label主要材料.AutoSize = true;
            this.label主要材料.Location = new System.Drawing.Point(10, 125);
            this.label主要材料.Name = "label主要材料";
            this.label主要材料.Text = "主要材料";
            // 
            // label_ZYCLXT
            // 
            this.label_ZYCLXT.AutoSize = true;
            this.label_ZYCLXT.Location = new System.Drawing.Point(90, 125);
            this.label_ZYCLXT.Name = "label_ZYCLXT";
            this.label_ZYCLXT.Text = "下调";
            // 
            // textBox_ZYCLXT
            // 
            this.textBox_ZYCLXT.Location = new System.Drawing.Point(130, 122);
            this.textBox_ZYCLXT.Name = "textBox_ZYCLXT";
            this.textBox_ZYCLXT.Size = new System.Drawing.Size(80, 21);
            this.textBox_ZYCLXT.TabIndex = 5;
            this.textBox_ZYCLXT.TextChanged += new System.EventHandler(this.textBox_ZYCLXT_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(212, 125);
            this.label5.Name = "label5";
            this.label5.Text = "%";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(250, 125);
            this.label9.Name = "label9";
            this.label9.Text = "上调";
            // 
            // textBox_ZYCLST
            // 
            this.textBox_ZYCLST.Location = new System.Drawing.Point(290, 122);
            this.textBox_ZYCLST.Name = "textBox_ZYCLST";
            this.textBox_ZYCLST.Size = new System.Drawing.Size(80, 21);
            this.textBox_ZYCLST.TabIndex = 6;
            this.textBox_ZYCLST.TextChanged += new System.EventHandler(this.textBox_ZYCLST_TextChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(372, 125);
            this.label7.Name = "label7";
            this.label7.Text = "%";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(10, 158);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.TabIndex = 7;
            this.checkBox1.Text = "比较清单";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label不可竞争费评审方式);
            this.panel3.Controls.Add(this.checkBox2);
            this.panel3.Controls.Add(this.label8);
            this.panel3.Controls.Add(this.radioButton_费率);
            this.panel3.Controls.Add(this.radioButton_金额);
            this.panel3.Location = new System.Drawing.Point(0, 190);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(460, 90);
            this.panel3.TabIndex = 8;
            // 
            // label不可竞争费评审方式
            // 
            this.label不可竞争费评审方式.AutoSize = true;
            this.label不可竞争费评审方式.Location = new System.Drawing.Point(10, 10);
            this.label不可竞争费评审方式.Name = "label不可竞争费评审方式";
            this.label不可竞争费评审方式.Text = "不可竞争费评审方式";
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new System.Drawing.Point(10, 35);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.TabIndex = 9;
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(30, 62);
            this.label8.Name = "label8";
            this.label8.Text = "：";
            // 
            // radioButton_费率
            // 
            this.radioButton_费率.AutoSize = true;
            this.radioButton_费率.Location = new System.Drawing.Point(130, 60);
            this.radioButton_费率.Name = "radioButton_费率";
            this.radioButton_费率.TabIndex = 10;
            this.radioButton_费率.Text = "费率";
            this.radioButton_费率.UseVisualStyleBackColor = true;
            this.radioButton_费率.Click += new System.EventHandler(this.radioButton_费率_Click);
            // 
            // radioButton_金额
            // 
            this.radioButton_金额.AutoSize = true;
            this.radioButton_金额.Location = new System.Drawing.Point(210, 60);
            this.radioButton_金额.Name = "radioButton_金额";
            this.radioButton_金额.TabIndex = 11;
            this.radioButton_金额.Text = "金额";
            this.radioButton_金额.UseVisualStyleBackColor = true;
            this.radioButton_金额.Click += new System.EventHandler(this.radioButton_金额_Click);
            // 
            // btn_SettingMain
            // 
            this.btn_SettingMain.Location = new System.Drawing.Point(250, 292);
            this.btn_SettingMain.Name = "btn_SettingMain";
            this.btn_SettingMain.Size = new System.Drawing.Size(90, 25);
            this.btn_SettingMain.TabIndex = 12;
            this.btn_SettingMain.Text = "保存设置";
            this.btn_SettingMain.UseVisualStyleBackColor = true;
            this.btn_SettingMain.Click += new System.EventHandler(this.btn_SettingMain_Click);
            // 
            // btn_Determine
            // 
            this.btn_Determine.Location = new System.Drawing.Point(355, 292);
            this.btn_Determine.Name = "btn_Determine";
            this.btn_Determine.Size = new System.Drawing.Size(90, 25);
            this.btn_Determine.TabIndex = 13;
            this.btn_Determine.Text = "确定";
            this.btn_Determine.UseVisualStyleBackColor = true;
            this.btn_Determine.Click += new System.EventHandler(this.btn_Determine_Click);
            // 
            // CheckProjectByQbSettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 330);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.btn_SettingMain);
            this.Controls.Add(this.btn_Determine);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CheckProjectByQbSettingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btn_Determine;
        private System.Windows.Forms.RadioButton radioButton_金额;
        private System.Windows.Forms.RadioButton radioButton_费率;
        private System.Windows.Forms.Button btn_SettingMain;
        private System.Windows.Forms.Label label_FBFXXT;
        private System.Windows.Forms.Label label_CSFDST;
        private System.Windows.Forms.Label label_CSFDXT;
        private System.Windows.Forms.Label label_FBFXST;
        private System.Windows.Forms.Label label_ZYCLXT;
        private System.Windows.Forms.TextBox textBox_CSFDXT;
        private System.Windows.Forms.TextBox textBox_FBFXST;
        private System.Windows.Forms.TextBox textBox_FBFXXT;
        private System.Windows.Forms.TextBox textBox_CSFDST;
        private System.Windows.Forms.TextBox textBox_ZYCLXT;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label不可竞争费评审方式;
        private System.Windows.Forms.Label label设置控制价主要项目主要材料;
        private System.Windows.Forms.Label label主要材料;
        private System.Windows.Forms.Label label主要项目;
        private System.Windows.Forms.Label label主要项目主要材料幅度设置;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.TextBox textBox_ZYCLST;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.CheckBox checkBox2;
    }
}
