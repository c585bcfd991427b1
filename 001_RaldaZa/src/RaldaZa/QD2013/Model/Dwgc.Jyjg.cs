using System.Collections.Generic;
using System.Xml.Serialization;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The valuation basis (估价依据) a unit project uses: the idents of its information-price bulletin, labour,
    /// machine, material-price and machine-shift files (kept while the project is open), and the files appended to it.
    /// </summary>
    public partial class Dwgc
    {
        [XmlIgnore] public long JyjgXxjItemIdent { get; private set; }
        [XmlIgnore] public long JyjgJxItemIdent { get; private set; }
        [XmlIgnore] public long JyjgCljgItemIdent { get; private set; }
        [XmlIgnore] public long JyjgRgjItemIdent { get; private set; }
        [XmlIgnore] public long JyjgJxtbItemIdent { get; private set; }

        public void SetJyjgXxjItemIdent(long ident) { JyjgXxjItemIdent = ident; }
        public void SetJyjgJxItemIdent(long ident) { JyjgJxItemIdent = ident; }
        public void SetJyjgCljgItemIdent(long ident) { JyjgCljgItemIdent = ident; }
        public void SetJyjgRgjItemIdent(long ident) { JyjgRgjItemIdent = ident; }
        public void SetJyjgJxtbItemIdent(long ident) { JyjgJxtbItemIdent = ident; }

        private List<AppendToDwgcFile> _appendToDwgcFile;

        /// <summary>The files appended to the unit project (none unless added).</summary>
        [XmlIgnore]
        public List<AppendToDwgcFile> AppendToDwgcFile
        {
            get { return _appendToDwgcFile ?? (_appendToDwgcFile = new List<AppendToDwgcFile>()); }
        }
    }

    /// <summary>A file appended to a unit project, priced with the unit project's valuation basis.</summary>
    public class AppendToDwgcFile
    {
        public string Name { get; set; }
        public string FileName { get; set; }
        public Dwgc Owner { get; set; }
    }
}
