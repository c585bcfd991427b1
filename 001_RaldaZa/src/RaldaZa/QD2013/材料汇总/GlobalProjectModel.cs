using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// A project's material lines as the 材料汇总 jobs read them: every line of its items and rations.
    /// </summary>
    public class GlobalProjectModel
    {
        private readonly Document _document;

        public GlobalProjectModel(Document document)
        {
            this._document = document;
        }

        /// <summary>
        /// The fee items (费用类别, 类型, 税率) the tax rate of a line is taken from; the project keeps none.
        /// </summary>
        public List<FyfItem> FyList { get; } = new List<FyfItem>();

        /// <summary>
        /// Every material line of the project, in order.
        /// </summary>
        public List<ClItem> GetAllCls()
        {
            if (this._document == null)
                return new List<ClItem>();
            return this._document.GetXmItems(true, true).SelectMany(item => item.HLItems.Cast<ClItem>()).ToList();
        }

        /// <summary>
        /// The project's lines of the same material as cl (number, name, specification and unit alike), cl among them.
        /// </summary>
        public List<ClItem> GetMyFbfxHzCl(ClItem cl)
        {
            return this.GetAllCls().Where(p => SameMaterial(p, cl)).ToList();
        }

        internal static bool SameMaterial(ClItem a, ClItem b)
        {
            return a.BH == b.BH && a.MC == b.MC && a.GG == b.GG && a.DW == b.DW;
        }
    }
}
