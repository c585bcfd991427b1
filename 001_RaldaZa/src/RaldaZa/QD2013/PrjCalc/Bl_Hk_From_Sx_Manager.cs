namespace RaldaZa.QD2013.PrjCalc
{
    /// <summary>
    /// The variables the rule file's items take from their properties (属性), loaded once the rule file is read
    /// (HlTotalRuleTable.LoadFromFile).
    /// </summary>
    public class Bl_Hk_From_Sx_Manager
    {
        private static readonly Bl_Hk_From_Sx_Manager _instance = new Bl_Hk_From_Sx_Manager();

        public static Bl_Hk_From_Sx_Manager Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Whether the relations were loaded since the rule file was read.
        /// </summary>
        public bool Loaded { get; private set; }

        /// <summary>
        /// Loads the relations of the items' properties to variables; the program ships none beside the rule
        /// file, so there is nothing more to read.
        /// </summary>
        public void LoadPodRelationBls()
        {
            Loaded = true;
        }
    }
}
