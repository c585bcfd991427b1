using System.Linq;
using DevExpress.LookAndFeel;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon.Utils;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// What the whole-library material search works with: the material-information service, the program's look and
    /// a material of a code.
    /// </summary>
    public static class WzXmlHelper
    {
        public static BllControllerSoap BllControllerSoap { get; } = new BllControllerSoap();

        public static UserLookAndFeel ToolLookFeel
        {
            get { return UserLookAndFeel.Default; }
        }

        /// <summary>
        /// The material of the code: the information-price library's, else the project's first line of it, else a
        /// material with only the code.
        /// </summary>
        public static XXJMaterial GetMaterial(Document document, string bh)
        {
            XXJMaterial material = (XxjDbHelper.GetXxj(Xlib.JgXxjDbFilePath) ?? new System.Collections.Generic.List<XXJMaterial>()).FirstOrDefault(m => m.BH == bh);
            if (material != null)
                return material;
            HLItem line = document == null ? null : document.GetXmItems(true, true).Where(xm => xm != null).SelectMany(xm => xm.HLItems).FirstOrDefault(hl => hl.BH == bh);
            if (line != null)
                return new XXJMaterial { BH = line.BH, MC = line.MC, GG = line.GG, DW = line.DW, DJ = line.DJ, LB = line.LB };
            return new XXJMaterial { BH = bh };
        }
    }
}
