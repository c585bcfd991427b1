namespace RaldaZa.QD2013.QdViewShare.QDPreference
{
    using System.Collections.Generic;
    using System.Data;

    /// <summary>
    /// The user's kept preferences.
    /// </summary>
    public static class PreferenceManager
    {
        public static RationReplaceStore RationReplace { get; } = new RationReplaceStore();
    }

    /// <summary>
    /// The ration replacement rows kept per project, part and user (in memory, for the program's run).
    /// </summary>
    public class RationReplaceStore
    {
        private readonly Dictionary<string, DataTable> _rows = new Dictionary<string, DataTable>();

        public void DeleteRationReplace(string projectId, string projectPartId, string userPartId)
        {
            this._rows.Remove(Key(projectId, projectPartId, userPartId));
        }

        public void AddRationReplace(string projectId, string projectPartId, string userPartId, DataTable data)
        {
            this._rows[Key(projectId, projectPartId, userPartId)] = data.Copy();
        }

        /// <summary>
        /// The rows kept for the project, part and user; null when none are.
        /// </summary>
        public DataTable GetRationReplace(string projectId, string projectPartId, string userPartId)
        {
            DataTable table;
            return this._rows.TryGetValue(Key(projectId, projectPartId, userPartId), out table) ? table : null;
        }

        private static string Key(string projectId, string projectPartId, string userPartId)
        {
            return projectId + "|" + projectPartId + "|" + userPartId;
        }
    }
}
