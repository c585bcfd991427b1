using System.Collections.Generic;
using RaldaZa.QD2013.DataCenter;

namespace RaldaZa.QD2013.费用编辑.Forms.其他费
{
    /// <summary>
    /// The template rows a group control of AddDefaultFeeFrm shows and edits.
    /// </summary>
    public class QtxmXxDataBindHelper
    {
        public List<QtxmXxFyTable> DataBindList { get; set; } = new List<QtxmXxFyTable>();
    }
}
