namespace RaldaZa.QD2013.QdViewShare.问题分析.Actions
{
    using RaldaZa.QD2013.Model;
    using System.Windows.Forms;

    /// <summary>
    /// A project of a kind of file (Info.FileType) that has chosen neither an information-price
    /// file nor a machine-shift file. Its mend asks the files in the NoXxj form and loads them.
    /// </summary>
    public class InfoProceFileError : DocumentError
    {
        /// <summary>
        /// What the information-price form records: OK gives Success, cancel gives Cancle.
        /// </summary>
        public static readonly InfoProceFileError Success = new InfoProceFileError();
        public static readonly InfoProceFileError Cancle = new InfoProceFileError();

        /// <summary>The checks a 信息价检查 window shows with this one, and the argument they were made with.</summary>
        public System.Collections.Generic.List<DocumentError> DocErrorList { get; set; }
        public CheckArg CheckArg { get; set; }

        public static InfoProceFileError CheckAndCrate(CheckArg arg)
        {
            TempleteInfo info = arg.Document == null ? null : arg.Document.Info;
            if (info == null || string.IsNullOrEmpty(info.FileType))
            {
                return null;
            }
            if (!string.IsNullOrEmpty(info.InformationFile) || !string.IsNullOrEmpty(info.MachineSetFile))
            {
                return null;
            }
            return new InfoProceFileError
            {
                Document = arg.Document,
                Workspace = arg.Workspace,
                ItemName = "信息价文件",
                ErrType = 1,
                ErrorContent = "工程没有选择信息价与机械台班文件",
                ShowSetButton = true,
                SetContent = "处理"
            };
        }

        /// <summary>
        /// Asks the files in the NoXxj form; true when the user chose and OK loaded one.
        /// </summary>
        public override bool Operation()
        {
            using (NoXxj form = new NoXxj { Document = base.Document, InfoProceFileError = this })
            {
                form.Init();
                form.ShowDialog();
                if (form.InfoProceFileError != Success)
                {
                    return false;
                }
            }
            TempleteInfo info = base.Document.Info;
            bool loaded = !string.IsNullOrEmpty(info.InformationFile) || !string.IsNullOrEmpty(info.MachineSetFile);
            if (loaded)
            {
                base.ErrType = 0;
            }
            return loaded;
        }

        public override bool GetParams()
        {
            return true;
        }

        public override void DefaultSet()
        {
        }

        public override void Check()
        {
        }
    }
}
