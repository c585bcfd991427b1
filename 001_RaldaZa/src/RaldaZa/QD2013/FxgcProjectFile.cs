using System.IO;
using System.Linq;
using System.Xml.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// 分项工程文件: the file a sub-item work is kept in, in its project's folder, named after the
    /// sub-item work with FileExtName (.xmp or .cpc).
    /// </summary>
    public class FxgcProjectFile
    {
        private readonly Fxgc _fxgc;
        private string _fileExtName;

        public FxgcProjectFile(Fxgc fxgc)
        {
            _fxgc = fxgc;
        }

        /// <summary>The file's extension; the sub-item work's ProjectFileExt until set.</summary>
        public string FileExtName
        {
            get { return _fileExtName ?? _fxgc.ProjectFileExt; }
            set { _fileExtName = value; }
        }

        /// <summary>The file's full name; null when the project has no file yet.</summary>
        public string FileName
        {
            get
            {
                Document document = _fxgc.ParentDocument;
                if (document == null || string.IsNullOrEmpty(document.FileName))
                    return null;
                return Path.Combine(Path.GetDirectoryName(Path.GetFullPath(document.FileName)), _fxgc.Name + FileExtName);
            }
        }

        /// <summary>The number of bill items the sub-item work holds.</summary>
        public int ItemCount()
        {
            return _fxgc.ChildrenGcElements.Count;
        }

        public bool FileExists()
        {
            return FileName != null && File.Exists(FileName);
        }

        public void DeleteFile()
        {
            if (FileExists())
                File.Delete(FileName);
        }

        /// <summary>
        /// Writes the file: the sub-item work's name and the codes and names of its bill items.
        /// </summary>
        public void Execute()
        {
            if (FileName == null)
                return;
            new XDocument(new XElement("Fxgc", new XAttribute("Name", _fxgc.Name ?? ""),
                _fxgc.ChildrenGcElements.OfType<XmItem>().Select(x => new XElement("Xm", new XAttribute("BH", x.BH ?? ""), new XAttribute("MC", x.MC ?? ""))))).Save(FileName);
        }
    }
}
