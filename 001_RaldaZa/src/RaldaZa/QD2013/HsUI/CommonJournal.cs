using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace RaldaZa.QD2013.HsUI
{
    /// <summary>
    /// The record of what a batch action did (e.g. the coefficients a material-code change dropped): each entry goes
    /// to the status text given (when one is); ShowAndStore2TempFile writes the entries to a text file in the temporary
    /// folder and shows them.
    /// </summary>
    public class CommonJournal
    {
        private readonly Action<string> _status;
        private readonly List<string> _lines = new List<string>();

        public CommonJournal(Action<string> status)
        {
            _status = status;
        }

        public IList<string> Lines
        {
            get { return _lines; }
        }

        public void Append(JournalType type, string action, string reason)
        {
            string line = (type == JournalType.OperatingResultWarring ? "警告: " : "") + action + " " + reason;
            _lines.Add(line);
            if (_status != null)
                _status(line);
        }

        public bool HasActionrecord()
        {
            return _lines.Count > 0;
        }

        /// <summary>
        /// The file written (null when there is nothing to write).
        /// </summary>
        public string ShowAndStore2TempFile(string title = "操作报告")
        {
            if (_lines.Count == 0)
                return null;
            string file = Path.Combine(Path.GetTempPath(), title + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".txt");
            File.WriteAllLines(file, new[] { title }.Concat(_lines).ToArray());
            MessageBox.Show(string.Join(Environment.NewLine, _lines), title);
            return file;
        }
    }
}
