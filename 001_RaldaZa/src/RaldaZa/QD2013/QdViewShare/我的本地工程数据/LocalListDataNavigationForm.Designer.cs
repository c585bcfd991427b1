namespace RaldaZa.QD2013.QdViewShare.我的本地工程数据
{
    partial class LocalListDataNavigationForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.LocalComboBox = new LocalXmComboBox();
            this.viewControl1 = new ListDataViewControl();
            SuspendLayout();
            // 
            // LocalComboBox
            // 
            this.LocalComboBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.LocalComboBox.Name = "LocalComboBox";
            // 
            // viewControl1
            // 
            this.viewControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewControl1.Name = "viewControl1";
            // 
            // LocalListDataNavigationForm
            // 
            Controls.Add(this.viewControl1);
            Controls.Add(this.LocalComboBox);
            Name = "LocalListDataNavigationForm";
            Text = "本地工程数据清单";
            ResumeLayout(false);
        }

        #endregion

        private LocalXmComboBox LocalComboBox;
        private ListDataViewControl viewControl1;
    }
}
