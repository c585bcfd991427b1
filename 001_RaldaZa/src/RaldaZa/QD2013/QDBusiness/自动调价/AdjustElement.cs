/*
 * Wraps a ClHzItem, XmItem, Fxgc or any other object so the automatic price adjustment can read
 * and write its numeric properties by reflection. The property used is the one whose name an
 * AdjustValueType maps to. GetValue and GetBaseKzjValue read a value as a double. AdjustValueTo
 * writes a value back in the property's own numeric type, and IsMathType tests the item's Name
 * against the requested element kinds. Explicit conversions go both ways between the wrapper and
 * the model types, and AdjustElementValues reads code, name, unit, price and quantity by fixed
 * property names, giving null where a field is absent.
 */
using RaldaZa.QD2013.Model;
using Modal = RaldaZa.QD2013.Model;
using System;
using System.Linq;
using System.Reflection;
using System.Linq.Expressions;

namespace RaldaZa.QD2013.QDBusiness.自动调价
{
    /// <summary>
    /// 可调整要素的包装类
    /// </summary>
    /// <remarks>提供可调整要素的通用扩展方法，并且提供将相应对象转换为可调整要素的能力</remarks>
    public class AdjustElement : ICanAdjustElement, ITargetValueElement
    {
        /// <summary>
        /// The wrapped model object, set only by the constructor taking an item. After the
        /// parameterless constructor it stays null, and GetValue, GetBaseKzjValue, GetPropertyValue
        /// and AdjustValueTo then throw.
        /// </summary>
        object _baseItem;

        private object BaseItem
        {
            set { _baseItem = value; }
            get { return _baseItem; }
        }

        /// <summary>
        /// No constructor or conversion here sets this, so it keeps the enum's default until a
        /// caller assigns it.
        /// </summary>
        TargetValuePlace _elementType;

        public TargetValuePlace ElementType
        {
            set { _elementType = value; }
            get { return _elementType; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public AdjustElement()
        {
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="item">可调整要素</param>
        public AdjustElement(object item)
        {
            BaseItem = item;
        }


        /// <summary>
        /// 从要素中直接获取此属性的值（针对直接可修改的属性）
        /// </summary>
        /// <param name="type">属性类型</param>
        /// <returns>要素的属性值</returns>
        public double GetValue(Modal.AdjustValueType type)
        {
            // 此处基于两个假设：
            // 1、要素的类型与属性名一一对应
            // 2、属性类型为数字类型
            string name = type.GetName();
            // Example: if the named property holds the int 12, the result is 12.0. A null property
            // value converts to 0. A name the item has no property for makes GetProperty return
            // null, and the call throws.
            return Convert.ToDouble(BaseItem.GetType().GetProperty(name).GetValue(BaseItem, null));
        }


        /// <summary>
        /// 从要素中获取基础控制价单价属性值（所有可修改类型）
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public double GetBaseKzjValue(Modal.AdjustValueType type)
        {
            // Same lookup as GetValue, but the name comes from GetBaseName instead of GetName, so
            // a different property of the same item is read.
            string name = type.GetBaseName();
            return Convert.ToDouble(BaseItem.GetType().GetProperty(name).GetValue(BaseItem, null));
        }

        public object GetPropertyValue(string name) 
        {
            // Returns the raw value without conversion, so callers get null, boxed numbers or
            // strings as stored.
            return BaseItem.GetType().GetProperty(name).GetValue(BaseItem, null);
        }


        /// <summary>
        /// 将要素调整到目标值（针对直接可修改的属性）
        /// </summary>
        /// <param name="type">属性类型</param>
        /// <param name="newValue">目标值</param>
        public void AdjustValueTo(Modal.AdjustValueType type, double newValue)
        {
            string name = type.GetName();
            // The declared property type decides how newValue is written below, because reflection
            // SetValue does not convert (a boxed double cannot be stored into a long property).
            var prop = BaseItem.GetType().GetProperty(name).PropertyType;
            // Marks writes of FxCjF, FxFl or FxLr on a Fxgc item, which must also set IsFxqgflOfMJ
            // once the value is stored.
            bool isMJ = BaseItem is Fxgc && (type == Modal.AdjustValueType.FxCjF || type == Modal.AdjustValueType.FxFl || type == Modal.AdjustValueType.FxLr);
            if (prop == typeof(Double))
            {
                BaseItem.GetType().GetProperty(name).SetValue(BaseItem, newValue, null);
                // The flag is set only after SetValue has returned, so a throwing write leaves
                // IsFxqgflOfMJ untouched.
                if (prop == typeof(Double) && isMJ) BaseItem.SetProp("IsFxqgflOfMJ",true);
            }
            else if (prop == typeof(Double?))
            {
                BaseItem.GetType().GetProperty(name).SetValue(BaseItem, (Double?)newValue, null);
                if (prop == typeof(Double?) && isMJ) BaseItem.SetProp("IsFxqgflOfMJ", true);
            }
            else
            {
                // Any other property type gets newValue rounded to a whole number; Convert.ToInt64
                // rounds halves to even, so 2.5 becomes 2 and 3.5 becomes 4. IsFxqgflOfMJ is never
                // set on this path.
                BaseItem.GetType().GetProperty(name).SetValue(BaseItem, Convert.ToInt64(newValue), null);
            }
        }

        /// <summary>
        /// 满足特定类型的要素
        /// </summary>
        /// <param name="type">类型</param>
        /// <returns></returns>
        /// <remarks>所有要素中，主材和clHz有名称属性，xm、dfXm有类型属性，
        /// yljx、wzsb有私有属性，所以扩展要素中可以添加相应的扩展属性，
        /// 但是不能以其他的来判定，因此只能以检查名称和类型两个属性为主</remarks>
        public bool IsMathType(Modal.ElementMatchType type)
        {
            // True when type carries every bit of All, so asking for All accepts any item without
            // reading it; otherwise only the rows below can match.
            if ((type | ElementMatchType.All) == type)
                return true;

            // Each row holds the property kind to test, the value it must equal, and whether the
            // caller's flags ask for that row. Three machine flags share the value 机械费, so asking
            // for any one of them accepts every item named 机械费.
            object[][] typeItem = new object[][]{
                new object[]{"名称","主材",type.HasFlag(ElementMatchType.主材)},
                new object[]{"名称","机械费",type.HasFlag(Modal.ElementMatchType.主要机械费)},
                new object[]{"名称","机械费",type.HasFlag(Modal.ElementMatchType.其他机械)},
                new object[]{"名称","机械费",type.HasFlag(Modal.ElementMatchType.自编机械)},
                new object[]{"名称","仪器仪表费",type.HasFlag(Modal.ElementMatchType.仪器仪表)},
            };

            foreach (var ti in typeItem)
            {
                int flag = 0x0;
                //名称
                if (ti[0].ToString() == "名称")
                {
                    // Items without a Name property never set the bit and so fail every row; a
                    // Name whose value is null throws on ToString.
                    var name = BaseItem.GetType().GetProperty("Name");
                    if (name != null && name.GetValue(BaseItem, null).ToString() == ti[1].ToString())
                        flag |= 0x1;
                }
                // Example: type = 仪器仪表 and Name 仪器仪表费 set bit 0x1 in the fifth row, whose flag is
                // true, so the result is true. The same item with type = 主材 fails every row and
                // reaches false.
                if ((bool)ti[2] == true && (flag | 0x1) == flag)
                    return true;
            }
            return false;
        }

        #region 显式转换

        public static explicit operator RaldaZa.QD2013.Model.工具类.ClHz.ClHzItem(AdjustElement value)
        {
            // Every AdjustElement is an ICanAdjustElement, so ele is null only when value is null.
            // The result is also null when GetAsItem's object is not a ClHzItem.
            var ele = value as ICanAdjustElement;
            if (ele != null)
            return ele.GetAsItem() as RaldaZa.QD2013.Model.工具类.ClHz.ClHzItem;
            else
                return null;
        }

        public static explicit operator RaldaZa.QD2013.Model.XmItem(AdjustElement value)
        {
            // Same pattern as the ClHzItem conversion; null unless GetAsItem yields an XmItem.
            var ele = value as ICanAdjustElement;
            if (ele != null)
                return ele.GetAsItem() as RaldaZa.QD2013.Model.XmItem;
            else
                return null;
        }

        public static explicit operator RaldaZa.QD2013.Model.Fxgc(AdjustElement value)
        {
            // Same pattern; null unless GetAsItem yields a Fxgc.
            var ele = value as ICanAdjustElement;
            if (ele != null)
                return ele.GetAsItem() as RaldaZa.QD2013.Model.Fxgc;
            else
                return null;
        }

        #endregion


        #region 转换为可调整要素


        public static explicit operator AdjustElement(RaldaZa.QD2013.Model.工具类.ClHz.ClHzItem item)
        {
            // Stores the item reference itself, so later AdjustValueTo writes land on the caller's
            // object.
            AdjustElement cis = new AdjustElement(item);
            return cis;
        }

        public static explicit operator AdjustElement(RaldaZa.QD2013.Model.XmItem item)
        {
            AdjustElement cis = new AdjustElement(item);
            return cis;
        }

        public static explicit operator AdjustElement(RaldaZa.QD2013.Model.Fxgc item)
        {
            AdjustElement cis = new AdjustElement(item);
            return cis;
        }



        #endregion

        /// <summary>
        /// Accepts any object, unlike the typed conversions; its type matters only once a member
        /// reads a property from it.
        /// </summary>
        public static AdjustElement FromObject(object item) 
        {
            return new AdjustElement(item);
        }

        /// <summary>
        /// The item this element wraps.
        /// </summary>
        public object Item
        {
            get { return BaseItem; }
        }

        /// <summary>
        /// The wrapped item's code, name, unit, price and quantity, read by name.
        /// </summary>
        public AdjustElementValues Element
        {
            // Builds a fresh reader on every get, so each access sees the wrapped item's current
            // values.
            get { return new AdjustElementValues(BaseItem); }
        }

        /// <summary>
        /// 含量: the wrapped item's quantity (SL), 0 where it has none.
        /// </summary>
        public double Coefficient
        {
            // Falls back to 0 when the item has no SL property or SL holds null; a value that
            // cannot convert to double throws.
            get { return Element.ApiRATE ?? 0; }
        }
    }
}

namespace RaldaZa.QD2013.QDBusiness.自动调价
{
    /// <summary>
    /// An adjustable item's code (BH), name (MC), unit (DW), unit price (DJ, ApiPRICE) and quantity
    /// (SL, ApiRATE), read by name from whatever item it is.
    /// </summary>
    public class AdjustElementValues
    {
        private readonly object _item;

        public AdjustElementValues(object item)
        {
            _item = item;
        }

        private object Read(string name)
        {
            // Gives null both for a null item and for a missing property, so absent fields never
            // throw in the getters below.
            var prop = _item == null ? null : _item.GetType().GetProperty(name);
            return prop == null ? null : prop.GetValue(_item, null);
        }

        /// <summary>
        /// Convert.ToString turns a missing field into an empty string rather than null.
        /// </summary>
        public string BH { get { return Convert.ToString(Read("BH")); } }

        public string MC { get { return Convert.ToString(Read("MC")); } }

        public string DW { get { return Convert.ToString(Read("DW")); } }

        public double? ApiPRICE { get { object v = Read("DJ"); return v == null ? (double?)null : Convert.ToDouble(v); } }

        public double? ApiRATE { get { object v = Read("SL"); return v == null ? (double?)null : Convert.ToDouble(v); } }
    }
}
