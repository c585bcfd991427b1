namespace RaldaZa.QD2013
{
    public partial class DocumentWorkspace
    {
        /// <summary>
        /// The data model of the view the workspace works in now, set by that view; null when it has
        /// none.
        /// </summary>
        public object CurrentData { get; set; }
    }
}
