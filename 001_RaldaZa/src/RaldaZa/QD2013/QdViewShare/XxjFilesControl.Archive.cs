using System;
using System.IO;

namespace RaldaZa.QD2013.QdViewShare
{
    /// <summary>
    /// The panel in a 更换价格文件 window: the project's current price files, and the record of a change.
    /// </summary>
    public partial class XxjFilesControl
    {
        /// <summary>The city chosen in the panel (setting it chooses that city when the list has it).</summary>
        public string CityName
        {
            get { return cbxCity2.Text; }
            set
            {
                int index = cbxCity2.Properties.Items.IndexOf(value);
                if (index >= 0)
                    cbxCity2.SelectedIndex = index;
                else
                    cbxCity2.Text = value;
            }
        }

        /// <summary>The program's data folder, the folder changes are recorded in and the project's folder.</summary>
        public string ConfigDir { get; set; }
        public string CurrentRecArchivesDir { get; set; }
        public string ProjectFileDir { get; set; }

        /// <summary>The project's price and machine-shift files now (idents, names, the lists as JSON, the shift price).</summary>
        public long CurrentXxjIdent { get; set; }
        public long CurrentJxtbIdent { get; set; }
        public string CurrentXxjName { get; set; }
        public string CurrentJsonXxjInDoc { get; set; }
        public string CurrentJsonJxtbInDoc { get; set; }
        public long CurrentJxtbDuanjia { get; set; }

        /// <summary>The file the changes are recorded in: 信息价修改记录.txt of the record folder.</summary>
        public string ArchiveFile
        {
            get { return string.IsNullOrEmpty(CurrentRecArchivesDir) ? null : Path.Combine(CurrentRecArchivesDir, "信息价修改记录.txt"); }
        }

        /// <summary>
        /// Records the change about to be made: a line with the time, the project's folder, the price file it has
        /// (ident and name), its machine-shift file and the lists of both, tab-separated.
        /// </summary>
        public void StartModiXxjArchive()
        {
            if (ArchiveFile == null)
                return;
            Directory.CreateDirectory(CurrentRecArchivesDir);
            File.AppendAllText(ArchiveFile, string.Join("\t", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ProjectFileDir,
                CurrentXxjIdent.ToString(), CurrentXxjName, CurrentJxtbIdent.ToString(), CurrentJsonXxjInDoc, CurrentJsonJxtbInDoc) + Environment.NewLine);
        }
    }
}
