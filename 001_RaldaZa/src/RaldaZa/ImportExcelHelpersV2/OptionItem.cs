/*
 * Represents a named option whose Value is a list of objects. When built from XML, it holds the
 * comma-separated strings of the Value attribute. When built for the list-recognition window, it
 * holds the checked state of a control. The window constructors also keep the control, the checked
 * flag and an optional dw2 value.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

/// <summary>
/// 为达到通用性，excel转FA文件
/// 在项目中为TZJ或者进度款时竖向栏目名称为 清单编码 而此次为 编码
/// 现在通过配制实现 将需调整的栏目名称+value写到配制文件中
/// 转换时替换即可
/// </summary>
namespace RaldaZa.ImportExcelHelpersV2
{
    /// <summary>
    /// 选项
    /// </summary>
    public class OptionItem : XeItem
    {
        #region Properties
        public string Name { get; set; }

        /// <summary>
        /// 单位工程,单项工程,项目工程
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// 当前值(Value 属性以逗号分隔)
        /// </summary>
        public List<object> Value { get; set; }

       #endregion

        #region Construector

        public OptionItem(XElement element)
        {
            LoadElement(element);
        }

        /// <summary>
        /// 清单识别窗口的选项:勾选框 control 对应配置名 name,checkedValue 为其勾选值
        /// </summary>
        internal OptionItem(System.Windows.Forms.Control control, string name, FrmExcelView form, bool checkedValue)
        {
            // Name and Key both take the configuration name, and Value holds the boxed
            // checkedValue, so GetOptionValueByName<bool> returns it.
            Control = control;
            Name = name;
            Key = name;
            Checked = checkedValue;
            Value = new List<object> { checkedValue };
        }

        /// <summary>extra:取工程名称的方法(dw2)或另一勾选值(bool)</summary>
        internal OptionItem(System.Windows.Forms.Control control, string name, FrmExcelView form, bool checkedValue, object extra)
            : this(control, name, form, checkedValue)
        {
            // A bool extra overrides Checked but not Value: checkedValue false with extra true
            // leaves Checked true and Value [false]. A dw2 extra is stored in GetGCName and sets
            // IdentGCName; any other extra leaves GetGCName null and IdentGCName false.
            if (extra is bool) Checked = (bool)extra;
            GetGCName = extra as dw2;
            IdentGCName = GetGCName != null;
        }

        internal System.Windows.Forms.Control Control { get; private set; }
        public bool Checked { get; set; }
        internal dw2 GetGCName { get; private set; }

        /// <summary>识别工程名称(从表中取)</summary>
        public bool IdentGCName { get; set; }

        /// <summary>工程名称取匹配配置的 GCMatch/GCMatchI/II/III</summary>
        public bool GCJL { get; set; }
        public bool GCJLI { get; set; }
        public bool GCJLII { get; set; }
        public bool GCJLIII { get; set; }

        /// <summary>可选的工程名称(以空格分隔)</summary>
        public string ProjectGCInfo { get; set; }
        #endregion

        public override void LoadElement(XElement element)
        {
            var name = element.Attribute("Name");
            var key = element.Attribute("Key");
            var value = element.Attribute("Value");
            Name = name != null ? name.Value : string.Empty;
            Key = key != null ? key.Value : string.Empty;
            // A missing Value attribute gives an empty list; "a,b" gives two untrimmed string
            // elements.
            Value = value != null ? value.Value.Split(',').Cast<object>().ToList() : new List<object>();
        }
    }
}
