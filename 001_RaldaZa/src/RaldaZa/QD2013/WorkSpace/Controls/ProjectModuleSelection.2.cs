/*
 * Declares a user control with a split container, list box and flow panel that exposes a
 * TemplateInfoItem through SelectModule, while keeping a module config, a loaded flag and a
 * string-to-string map as private state.
 */
namespace RaldaZa.QD2013.WorkSpace.Controls
{
    using RaldaZa.QD2013;
    using RaldaZa.QD2013.Base;
    using RaldaZa.QD2013.QDCommon;
    using RaldaZa.QD2013.TemplateCenter;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class ProjectModuleSelection : UserControl
    {
        private TemplateInfoItem selectModule;
        private CataModuleConfig cataModuleConfig;
        private bool isLoaded;
        private System.Collections.Generic.Dictionary<string, string> moduleMap;
        private System.ComponentModel.IContainer components;
        private FlowLayoutPanel flowLayoutPanel;
        private ListBox listBox;
        private SplitContainer splitContainer;

        public TemplateInfoItem SelectModule
        {
            get
            {
                return this.selectModule;
            }
            // Stores whatever value is given, null included, and raises no event, so other code
            // sees a change only by reading the property again.
            set
            {
                this.selectModule = value;
            }
        }
    }
}
