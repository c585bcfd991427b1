using System.Windows.Forms;

namespace RaldaZa.QD2013.QdViewShare.问题分析.Actions
{
    /// <summary>
    /// The fee-choice the template mend reads (费项选择: "单独取费" saves each fee on its own); no window of this
    /// program offers it, so it stays empty.
    /// </summary>
    public class Workspace
    {
        private static readonly Workspace instance = new Workspace();

        public static Workspace Instance
        {
            get { return instance; }
        }

        public ComboBox CmbFxChoose { get; } = new ComboBox();
    }
}
