using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A specialty of a sub-part work (Fxgc.TJ, the civil one, and Fxgc.WA, the installation one): its name, the
    /// key the measure-fee adjustment rules (CsXmWjtzXmCfgItem.专业) are found by.
    /// </summary>
    public class FxgcZyInfo
    {
        public FxgcZyInfo(string name)
        {
            ZYMC = name;
        }

        /// <summary>
        /// 专业名称
        /// </summary>
        public string ZYMC { get; private set; }

        /// <summary>
        /// The specialty's name (ZYMC).
        /// </summary>
        public string MC
        {
            get { return ZYMC; }
        }

        /// <summary>
        /// The specialty itself, as the installation works name it.
        /// </summary>
        public FxgcZyInfo Wrap
        {
            get { return this; }
        }
    }

    /// <summary>
    /// The main catalog of a sub-part work (Fxgc.MaineCatalog), whose root node holds the rate standard chosen.
    /// </summary>
    public class FxgcMainCatalog
    {
        public FxgcRootNode rootNode { get; } = new FxgcRootNode();
    }

    /// <summary>
    /// The root node of a work's main catalog: the normal rate standard chosen for it, none when null.
    /// </summary>
    public class FxgcRootNode
    {
        public FlNormalGd SelectedFlNormalGd { get; set; }
    }

    /// <summary>
    /// A normal rate standard (费率标准规定) and the data it is derived from.
    /// </summary>
    public class FlNormalGd
    {
        public DeriveData Derivedata { get; set; }
    }

    /// <summary>
    /// The data a rate adjustment is derived from.
    /// </summary>
    public class DeriveData
    {
    }

    /// <summary>
    /// The data of every standard (used when a work has no rate standard chosen).
    /// </summary>
    public class DeriveDataAll : DeriveData
    {
        public static readonly DeriveDataAll Instance = new DeriveDataAll();
    }

    /// <summary>
    /// The rule a fee row is taken by (FyItem.RuleNode): its code.
    /// </summary>
    public class FyRuleNode
    {
        public FyRuleNode(string code)
        {
            Code = code;
        }

        public string Code { get; private set; }
    }

    /// <summary>
    /// The business a fee table is made for.
    /// </summary>
    public enum BusinessWork
    {
        开发商计价,
    }
}
