using System.Collections;
using System.ComponentModel.Design;
using System.Reflection;
using System.Windows.Forms.Design;

namespace BrightIdeasSoftware.Design {

    /// <summary>
    /// Designer for the list view. It offers no action list, and it takes its associated components
    /// from the ControlDesigner held in _olv.
    /// </summary>
    public class ObjectListViewDesigner : ControlDesigner {
        #region Constructor, Destructor

        /// <summary>
        /// Make a new designer
        /// </summary>
        public ObjectListViewDesigner() { }

        #endregion

        #region Public properties

        /// <summary>
        /// Gets the ActionList that the designer is providing
        /// </summary>
        public override DesignerActionListCollection ActionLists => null;

        /// <summary>
        /// Gets the list of components associated with this designer.
        /// </summary>
        public override ICollection AssociatedComponents => _olv.AssociatedComponents;

        #endregion

        #region Code from Toolbox designer

        /// <summary>
        /// AssociatedComponents reads this field with no null check, so it must be assigned before
        /// that property is asked for.
        /// </summary>
        private ControlDesigner _olv;
        private IDesignerFilter _filter;

        private MethodInfo _enableDragDropMethodInfo;
        private MethodInfo _getGridSizeMethodInfo;

        #endregion

        private class DesignerCommandSetAdapter : DesignerCommandSet {
            private readonly object _source;
        }
    }
}
