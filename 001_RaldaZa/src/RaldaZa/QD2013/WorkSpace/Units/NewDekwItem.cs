using System.Collections.Generic;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.定额勘误.Oprs;

namespace RaldaZa.QD2013.WorkSpace.Units
{
    /// <summary>
    /// 勘误检查的一项：勘误文件点名的、工程中有的一条定额，及对它的勘误步骤
    /// </summary>
    public class NewDekwItem
    {
        public NewDekwFile File { get; set; }

        public NewKwde Kwde { get; set; }

        /// <summary>
        /// 所勘误的定额
        /// </summary>
        public XmItem DETail { get; set; }

        /// <summary>
        /// 定额所在的分项
        /// </summary>
        public Fxgc FXTail { get; set; }

        public string Debh { get; set; }

        public string Demc { get; set; }

        /// <summary>
        /// 检查信息
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 执行本项
        /// </summary>
        public bool Apply { get; set; }

        public List<DekwOpr> Oprs { get; } = new List<DekwOpr>();

        /// <summary>
        /// 执行后可把定额还原的步骤（后执行的在前）
        /// </summary>
        public List<DekwOpr> UndoOprs { get; } = new List<DekwOpr>();
    }
}
