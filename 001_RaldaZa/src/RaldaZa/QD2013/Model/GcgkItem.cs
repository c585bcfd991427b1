using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 工程概况内容条目类
    /// </summary>
    [Serializable]
    public class GcgkItem : GcKeyValue
    {
        private string bz;
        private string lb;
        private string bjqlx;

        /// <summary>
        /// 备注内容
        /// </summary>
        public string BZ
        {
            get
            {
                return bz;
            }

            set
            {
                bz = value;
            }
        }

        /// <summary>
        /// 类别,0：属性项
        /// </summary>
        public string LB
        {
            // The category is kept as text, so the attribute-item value is compared as the string
            // "0", not as a number.
            get
            {
                return lb;
            }

            set
            {
                lb = value;
            }
        }

        public string BJQLX
        {
            get
            {
                return bjqlx;
            }

            set
            {
                bjqlx = value;
            }
        }

        // Plain values the callers read and write; each keeps the value last set.
        public string IsPotional { get; set; }
        public string completegc { get; set; }
        public string sfbt { get; set; }
        public string clsx { get; set; }
    }

    /// <summary>
    /// 工程概况表
    /// </summary>
    [Serializable]
    public class Gcms : Element
    {
        private GcKeyValueList<GcgkItem> gcgk;
        private Gczsm gczsm;

        /// <summary>
        /// 工程概况集合
        /// </summary>
        public GcKeyValueList<GcgkItem> Gcgk
        {
            get
            {
                return gcgk;
            }

            // The setter does not check for null. Assigning null removes the non-null collection
            // the constructors guarantee.
            set
            {
                gcgk = value;
            }
        }

        /// <summary>
        /// 编制说明模型
        /// </summary>
        public Gczsm Gczsm
        {
            get
            {
                return gczsm;
            }

            // Replacing the model does not change the owner the new instance was built with.
            set
            {
                gczsm = value;
            }
        }

        /// <summary>
        /// 默认构造方法
        /// </summary>
        public Gcms()
        {
            // Both collections are created with this Gcms as owner, so a new instance never has
            // null members.
            Gcgk = new GcKeyValueList<GcgkItem>(this);
            Gczsm = new Gczsm(this);
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="owner"></param>
        public Gcms(Object owner)
            : base(owner)
        {
            // Same setup as the default constructor; only the base element additionally receives
            // the owner.
            Gcgk = new GcKeyValueList<GcgkItem>(this);
            Gczsm = new Gczsm(this);
        }
    }

    /// <summary>
    /// 工程属性单元条目类
    /// </summary>
    [Serializable]
    public class GcProp : GcKeyValue
    {
        /// <summary>Whether the property is edited in the windows: a shown one is.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public GcPropEditorInfo EditorInfo
        {
            get { return new GcPropEditorInfo { CanUIEditor = !this.InVisible }; }
        }

        /// <summary>Where the property is laid out: the column named after it.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public GcPropLayout Layout
        {
            get { return new GcPropLayout { Name = this.Name }; }
        }

        /// <summary>
        /// 在集合中的索引
        /// </summary>
        [NonSerialized]
        public int Idx;

        /// <summary>
        /// 退运区费范围
        /// </summary>
        private string tyqffw;

        /// <summary>
        /// 退运区费范围类别
        /// </summary>
        private string tyqffwlb;

        /// <summary>
        /// 是否隐藏,即隐藏第一行费率文本
        /// </summary>
        private bool inVisible;

        /// <summary>
        /// 交互方式
        /// </summary>
        private GcPropType propType;

        /// <summary>
        /// 编辑器窗口名
        /// </summary>
        private string editorName;

        /// <summary>
        /// 修改规则或者费用时候用到的code码
        /// </summary>
        private string code;

        /// <summary>
        /// 退运区费范围
        /// </summary>
        public string TYQFFW
        {
            get
            {
                return tyqffw;
            }

            set
            {
                tyqffw = value;
            }
        }

        /// <summary>
        /// 退运区费范围类别
        /// </summary>
        public string TYQFFWLB
        {
            get
            {
                return tyqffwlb;
            }

            set
            {
                tyqffwlb = value;
            }
        }

        /// <summary>
        /// 是否隐藏,即隐藏第一行费率文本
        /// </summary>
        public bool InVisible
        {
            // Defaults to false, so the first rate line is shown unless this is set.
            get
            {
                return inVisible;
            }

            set
            {
                inVisible = value;
            }
        }

        /// <summary>
        /// 交互方式
        /// </summary>
        public GcPropType PropType
        {
            get
            {
                return propType;
            }

            // An unset value is the GcPropType member whose value is 0.
            set
            {
                propType = value;
            }
        }

        /// <summary>
        /// 编辑器窗口
        /// </summary>
        public string EditorName
        {
            get
            {
                return editorName;
            }

            set
            {
                editorName = value;
            }
        }

        /// <summary>
        /// 修改规则或者费用时候用到的code码
        /// </summary>
        public override string Code
        {
            get
            {
                return code;
            }

            set
            {
                code = value;
            }
        }

        /// <returns></returns>
        public string GetEditorName()
        {
            // Returns the same field as EditorName.
            return editorName;
        }

        /// <summary>
        /// 父节点名称,可能为空
        /// </summary>
        public string ParentMc
        {
            // Auto-property, so it is null until assigned. Callers must allow for null or empty.
            get;
            set;
        }

        /// <summary>
        /// 表明该属性项所属的装饰基准表类名
        /// </summary>
        public string OwningZbFa
        {
            get;
            set;
        }

        /// <summary>
        /// 表明该属性项在装饰基准表中的类型，即ZB_PROTYPE的值
        /// </summary>
        public int ZbProType
        {
            // Defaults to 0 when not imported, so 0 cannot be told apart from an unset value.
            get;
            set;
        }

        /// <summary>
        /// 序号字段，导入属性时使用
        /// </summary>
        public string Xh { get; set; }

        // Plain values the callers read and write; each keeps the value last set.
        public double Aljzsf { get; set; }
        public bool IsHide { get; set; }
        public bool IsUseDefaultAljzsf { get; set; }
        public string JSCalFormat { get; set; }
        public double Price { get; set; }
        public string ProjName { get; set; }
        public int TmpID { get; set; }
        public string Unit { get; set; }

        /// <summary>
        /// Whether the property is of the kind asked for: All takes every property, Default the
        /// properties of a catalog's default list (GcCatalog.DefPropItems), Normal all others.
        /// </summary>
        public bool IsSameKind(GcPropKind kind)
        {
            if (kind == GcPropKind.All)
                return true;
            var list = this.Owner as GcPropList;
            var catalog = list == null ? null : list.GetOwner() as GcCatalog;
            bool isDefault = catalog != null && catalog.DefPropItems == list;
            return kind == GcPropKind.Default ? isDefault : !isDefault;
        }

        /// <summary>
        /// The property's value (its Value).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string PropertyValue
        {
            get { return this.Value; }
            set { this.Value = value; }
        }

        /// <summary>
        /// The record of the property's value as it is now.
        /// </summary>
        public IMemento createMemento()
        {
            return new ElementValueMemento(this, () => this.Value, v => this.Value = (string)v);
        }

        /// <summary>
        /// A copy of the property (its own ident), to be given to another catalog.
        /// </summary>
        public GcProp Clone()
        {
            var copy = (GcProp)this.MemberwiseClone();
            copy.Ident = 0;
            return copy;
        }
        /// <summary>
        /// An empty property.
        /// </summary>
        public GcProp()
        {
        }

        /// <summary>
        /// A switch property holding the given value.
        /// </summary>
        public GcProp(bool value)
        {
            this.Value = value.ToString();
        }

        /// <summary>
        /// The property's code (its key), as the filing dialogs compare it (XMYT: the project use).
        /// </summary>
        public string PropCode
        {
            get { return this.Key; }
        }
    }

    /// <summary>
    /// 規則類
    /// </summary>
    [Serializable]
    public class GcRule : GcKeyValue
    {
        /// <summary>
        /// 默認構造函數
        /// </summary>
        public GcRule()
            : base()
        {
        }

        /// <summary>
        /// 帶參構造函數
        /// </summary>
        /// <param name="owner"></param>
        public GcRule(Object owner)
            : base(owner)
        {
        }
    }

    /// <summary>
    /// 規則集合
    /// </summary>
    [Serializable]
    public class GcRuleList : GcKeyValueList<GcRule>
    {
        /// <summary>
        /// 默認構造函數
        /// </summary>
        public GcRuleList()
            : base()
        {
        }

        /// <summary>
        /// 帶參構造函數
        /// </summary>
        /// <param name="owner"></param>
        public GcRuleList(object owner)
            : base(owner)
        {
        }

        /// <summary>
        /// The rule items of the list (kind and rule), in list order.
        /// </summary>
        public IEnumerable<GcRuleItem> Mks
        {
            get { return this.OfType<GcRuleItem>(); }
        }

        /// <summary>
        /// Takes the rules of rules in place of this list's.
        /// </summary>
        public void CopyFrom(GcRuleList rules)
        {
            this.Clear();
            if (rules != null)
            {
                this.AddRange(rules.ToList());
            }
        }
    }

    public class GcPropEditorInfo
    {
        public bool CanUIEditor { get; set; }
    }

    public class GcPropLayout
    {
        public string Name { get; set; }
    }
}
