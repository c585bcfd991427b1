/*
 * A ration record with a code, name, unit, unit price, material contents and an untyped data
 * payload, plus the bill-item code, main material code and id. Debh and BH share one field, and
 * DisplayCode returns the same text as ToString.
 */
using System.Collections.Generic;

namespace RaldaZa.QdParametric
{
    public class Ration
    {
        /// <summary>
        /// Backs both BH and Debh, so setting either one changes the other.
        /// </summary>
        string bh;
        string mc;
        string dw;
        double dj;
        List<RationContent> contents;

        object data;

        /// <summary>
        /// bh
        /// </summary>
        public string BH { get => this.bh; set => this.bh = value; }

        /// <summary>
        /// mc
        /// </summary>
        public string MC { get => this.mc; set => this.mc = value; }

        /// <summary>
        /// dw
        /// </summary>
        public string DW { get => this.dw; set => this.dw = value; }

        /// <summary>
        /// dj
        /// </summary>
        public double DJ { get => this.dj; set => this.dj = value; }

        /// <summary>
        /// contents
        /// </summary>
        public List<RationContent> RationContents { get => this.contents; set => this.contents = value; }

        /// <summary>
        /// data
        /// </summary>
        public object Data { get => this.data; set => this.data = value; }

        /// <summary>
        /// Code and name joined by a space, e.g. BH "A1-1" and MC "Pipe" give "A1-1 Pipe". A null
        /// name leaves a trailing space.
        /// </summary>
        public override string ToString() {
            return $"{this.BH} {this.MC}";
        }

        public int Id { get; set; }

        /// <summary>
        /// 所属清单的编码
        /// </summary>
        public string Qdbh { get; set; }

        /// <summary>
        /// 定额编号（同 BH）
        /// </summary>
        public string Debh { get => this.bh; set => this.bh = value; }

        /// <summary>
        /// 主材编号
        /// </summary>
        public string Clbh { get; set; }

        /// <summary>
        /// 显示的编码：编号及名称
        /// </summary>
        public string DisplayCode
        {
            get { return this.ToString(); }
        }
    }
}
