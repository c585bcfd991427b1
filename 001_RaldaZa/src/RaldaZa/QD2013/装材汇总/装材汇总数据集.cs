using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.装材汇总
{
    /// <summary>
    /// A set of 装材汇总 rows read from a workspace (Load); by a category code it gives that category's name.
    /// </summary>
    public class 装材汇总数据集
    {
        private readonly Func<IDocumentWorkspace, IEnumerable<装材汇总行>> _read;

        private IDocumentWorkspace _workspace;

        public 装材汇总数据集(Func<IDocumentWorkspace, IEnumerable<装材汇总行>> read)
        {
            this._read = read;
        }

        public List<装材汇总行> Values { get; private set; } = new List<装材汇总行>();

        /// <summary>
        /// The name of the first row of that category code (none: null).
        /// </summary>
        public string this[string 类别码]
        {
            get
            {
                装材汇总行 row = this.Values.FirstOrDefault(p => p.类别码 == 类别码);
                return row == null ? null : row.名称;
            }
        }

        /// <summary>
        /// Raised when the rows' parent (the catalog they are read from) changed.
        /// </summary>
        public event EventHandler OnParentChanged;

        /// <summary>
        /// Reads the rows again from the workspace last read.
        /// </summary>
        public void ParentChanged(object sender, EventArgs e)
        {
            this.Load(this._workspace);
        }

        public void RaiseParentChanged()
        {
            var handler = this.OnParentChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// Reads the rows of the workspace (none without one).
        /// </summary>
        public void Load(IDocumentWorkspace workspace)
        {
            this._workspace = workspace;
            this.Values = workspace == null ? new List<装材汇总行>() : this._read(workspace).ToList();
        }
    }
}
