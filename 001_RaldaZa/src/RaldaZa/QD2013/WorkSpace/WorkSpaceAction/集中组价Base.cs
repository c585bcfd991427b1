using System;
using System.Collections.Generic;
using RaldaZa.QD2013.HistoryMementos;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.WorkSpace.WorkSpaceAction
{
    /// <summary>
    /// The base of the centralized pricing (集中组价) commands: whether the workspace is in
    /// centralized pricing, the material configuration read from a configuration file, and the
    /// saving of the project's settings the mode changed.
    /// </summary>
    public abstract class 集中组价Base : DocumentWorkspaceAction
    {
        /// <summary>
        /// The name under which the workspace keeps whether it is in centralized pricing.
        /// </summary>
        public const string IsJJName = "IsJJ";

        /// <summary>
        /// The material configuration the last imported configuration file set (code to mark).
        /// </summary>
        protected static readonly Lazy<Dictionary<string, string>> CurrentRcScxxConfig =
            new Lazy<Dictionary<string, string>>(() => new Dictionary<string, string>());

        /// <summary>
        /// The workspace is in centralized pricing.
        /// </summary>
        protected bool IsJJ
        {
            get
            {
                WorkspaceRuntimeProperties properties = CurrentWorkspace.WorkspaceRuntimeProperties;
                return properties != null && properties.GetBool(IsJJName);
            }
            set
            {
                WorkspaceRuntimeProperties properties = CurrentWorkspace.WorkspaceRuntimeProperties;
                if (properties != null)
                    properties.SetBool(IsJJName, value);
            }
        }

        /// <summary>
        /// The history step the mode's commands leave: none (entering or leaving the mode is not
        /// undone step by step).
        /// </summary>
        protected IHistoryMemento OldCataLogMemento()
        {
            return new NullHistoryMemento();
        }

        /// <summary>
        /// Runs the command's work on the workspace; a fault is logged and told the user.
        /// </summary>
        protected void Invoke(IDocumentWorkspace workspace, Action work)
        {
            try
            {
                work();
            }
            catch (Exception exception)
            {
                RaldaZa.Lib.LoggerFactory.ErrorLog.Error("[集中组价] " + exception);
                CxMsg.Info(exception.Message);
            }
        }

        /// <summary>
        /// Keeps the project settings given (by id) and the fee table as the project's own: each
        /// setting's value goes to the unit project's settings of that id.
        /// </summary>
        public static void SaveChange(Dictionary<int, GcPropValueItem> props, HtableValue.HtableItem flTable)
        {
            Dwgc dwgc = CurrentDwgc();
            if (dwgc == null)
                return;
            foreach (KeyValuePair<int, GcPropValueItem> prop in props)
                dwgc.GcProp.SetValue(prop.Key.ToString(), prop.Value.Value);
            if (flTable != null)
                dwgc.SavedFlTable = flTable;
        }

        /// <summary>
        /// Keeps the project settings as they stand now.
        /// </summary>
        public static void SaveChange()
        {
            Dwgc dwgc = CurrentDwgc();
            if (dwgc == null)
                return;
            foreach (GcPropValueItem item in dwgc.GcPropCollection)
                dwgc.GcProp.SetValue(item.Sid, item.Value);
        }

        private static Dwgc CurrentDwgc()
        {
            if (Global.AppWorkspace == null)
                return null;
            IDocumentWorkspace workspace = Global.AppWorkspace.GetActiveDocumentWorkspace();
            return workspace == null || workspace.CurrentProject == null ? null : workspace.CurrentProject.Dwgc;
        }
    }
}
