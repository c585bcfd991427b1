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

            /// <summary>Whether the code is one of the main measure fees' (no codes are known: false).</summary>
            public static bool IsZCFY(string fybm)
            {
                return false;
            }
        }

        /// <summary>The code of the main measure fee row (none is known).</summary>
        public const string ZcfyCode = "";

        /// <summary>Every fee category of a project (none are known).</summary>
        public static readonly ProjectCategoryList AllCategorys = new ProjectCategoryList();

        /// <summary>The main-material categories (none are known).</summary>
        public static readonly ProjectCategoryList ZcCategorys = new ProjectCategoryList();

        /// <summary>The material categories (none are known).</summary>
        public static readonly ProjectCategoryList ClCategorys = new ProjectCategoryList();

        /// <summary>The base-project categories (none are known).</summary>
        public static readonly ProjectCategoryList JbgcCategorys = new ProjectCategoryList();
    }

    /// <summary>Which program a category list is for.</summary>
    public enum ProjectDataSource { 清单软件 }

    /// <summary>A fee category: its code and the programs it is a base-project category in.</summary>
    public class ProjectCategory
    {
        public string Code { get; set; }
        public bool IsJbgc { get; set; }
        public bool IsZctm { get; set; }
        public bool IsJgcl { get; set; }
        public bool IsCl { get; set; }

        public bool IsJBGC(ProjectDataSource source) { return IsJbgc; }
    }

    /// <summary>Fee categories, asked by code.</summary>
    public class ProjectCategoryList : System.Collections.Generic.List<ProjectCategory>
    {
        private bool Has(string code, System.Func<ProjectCategory, bool> test)
        {
            return this.Exists(c => c.Code == code && test(c));
        }

        public bool IsJBGC(string code) { return Has(code, c => c.IsJbgc); }
        public bool IsZCTM(string code) { return Has(code, c => c.IsZctm); }
        public bool IS发承包人供应甲供材料(string code) { return Has(code, c => c.IsJgcl); }
        public bool IsCl(string code) { return Has(code, c => c.IsCl); }
    }

    /// <summary>Materials relevant to the fee lock (none are known).</summary>
    public static class RelevantDB
    {
        public static bool IsRelevantMaterial(string code)
        {
            return false;
        }
    }
}
