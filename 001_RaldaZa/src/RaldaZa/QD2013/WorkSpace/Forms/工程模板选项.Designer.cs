namespace RaldaZa.QD2013.WorkSpace.Forms
{
    public class 工程模板选项 : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox GPB_Kind;
        private System.Windows.Forms.CheckBox chkKeepHJ;
        private System.Windows.Forms.CheckBox chkNoPrompt;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;

        public bool IsKeepHj { get; }
    }
}
