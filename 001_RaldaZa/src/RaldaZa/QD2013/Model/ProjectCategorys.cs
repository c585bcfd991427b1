namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The categories of a project's fees.
    /// </summary>
    public static class ProjectCategorys
    {
        /// <summary>
        /// 主措施费 (the main measure fees).
        /// </summary>
        public static class ZcfyCategorys
        {
            /// <summary>
            /// Whether a fee of the code fybm and the kind fxgcbj is a main measure fee at the third level: its
            /// kind names 措施 and its code has three parts (e.g. 2.1.3).
            /// </summary>
            public static bool IsZCFY_Level3(string fybm, string fxgcbj)
            {
                if (string.IsNullOrEmpty(fybm) || fxgcbj == null || !fxgcbj.Contains("措施"))
                    return false;
                return fybm.Split('.').Length == 3;
            }
        }
    }
}
