namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// The program's feature values; Idx holds the values of the 工程概况 items' 是否出现 (Sfch).
    /// </summary>
    public class FeatureManager
    {
        public static readonly FeatureManager Instance = new FeatureManager();

        public IdxValues Idx { get; } = new IdxValues();

        public class IdxValues
        {
            /// <summary> shown to every party </summary>
            public string GcgkItem_Sfch_All { get { return "全部"; } }

            /// <summary> shown to the auditor </summary>
            public string GcgkItem_Sfch_Auditor { get { return "审核方"; } }
        }
    }
}
