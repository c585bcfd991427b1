/*
 * Shared pieces of an XML object serializer: marker interfaces that let objects exclude members,
 * the name of the attribute that holds an object's type, the settings, and a per-type member
 * cache. XShareData decides which types can be written as a single string. It also builds a
 * name-to-member lookup once per type for reading. VirtualMemberData wraps one field or property
 * with its type, its attributes and its resolved element name. The read lookup comes from
 * ReflectionUtils.GetMembers, skips members marked XmlIgnore, and files each member under its own
 * name and its element name, so reading accepts either.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Serialization;

namespace RaldaZa.Framework.Serialization
{
    /// <summary>
    /// 对象实现此接口时，XDocSerializer 按类型名登记它，并跳过它列出的成员
    /// </summary>
    public interface IXDocSerializer
    {
        /// <summary>
        /// 不序列化的成员；null 表示全部序列化
        /// </summary>
        IEnumerable<MemberInfo> IgnoreMembers { get; }
    }

    /// <summary>
    /// 成员的值实现此接口时不被序列化
    /// </summary>
    public interface IXDocIgnore
    {
    }

    /// <summary>
    /// XDocSerializer 读写共用的名称
    /// </summary>
    public static class XShare
    {
        /// <summary>
        /// 元素上记录对象类型全名的属性名
        /// </summary>
        public const string TypeNs = "type";
    }

    /// <summary>
    /// XDocSerializer 的设置
    /// </summary>
    public class XDocSerializerConfiguration
    {
        /// <summary>
        /// 根对象为 null 时是否写出空的 NullValue 元素
        /// </summary>
        public bool SerializeNullValues;

        /// <summary>
        /// Created once per configuration and never replaced, so its caches live as long as the
        /// configuration object.
        /// </summary>
        public readonly XShareData XShareData = new XShareData();
    }

    /// <summary>
    /// 类型判断与按类型缓存的成员表，供读写共用
    /// </summary>
    public class XShareData
    {
        /// <summary>
        /// 写出时每个类型的成员表
        /// </summary>
        public readonly Dictionary<Type, List<VirtualMemberData>> SerializeMemberCaches = new Dictionary<Type, List<VirtualMemberData>>();

        /// <summary>
        /// 读入时每个类型按元素名(或属性名)找成员的表
        /// </summary>
        private readonly Dictionary<Type, IDictionary<string, MemberInfo>> _readMemberCaches = new Dictionary<Type, IDictionary<string, MemberInfo>>();

        /// <summary>
        /// 写成元素内容而不是属性的简单类型
        /// </summary>
        public readonly Type DotNetArrayType = typeof(byte[]);

        /// <summary>
        /// Nullable forms are unwrapped first, so double? counts too. Integer types, long included,
        /// do not count here.
        /// </summary>
        public bool IsDecimalType(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type == typeof(decimal) || type == typeof(double) || type == typeof(float);
        }

        /// <summary>
        /// 能以一个字符串表述的类型：基本类型、字符串、小数、日期、枚举、Guid、字节数组及它们的可空形式
        /// </summary>
        public bool IsCtrlType(Type type)
        {
            // A null type gives false instead of throwing.
            if (type == null)
                return false;
            // Unwraps Nullable<T>, so int? or an enum? is judged by its underlying type.
            type = Nullable.GetUnderlyingType(type) ?? type;
            // IsPrimitive covers bool, char and the integral and floating types. string, decimal,
            // DateTime, TimeSpan, Guid and byte[] are added by hand because they are not
            // primitive. Arrays of any other element type fail.
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                || type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(Guid) || type == DotNetArrayType;
        }

        /// <summary>
        /// A thin wrapper over the GetTypeByMember extension, which also supplies
        /// VirtualMemberData.Type.
        /// </summary>
        public Type GetPropOrFieldType(MemberInfo member)
        {
            return member.GetTypeByMember();
        }

        /// <summary>
        /// 类型的公共字段与可读写属性，按写出时用的名称(XmlElement/XmlArray 的名称，否则成员名)索引；XmlIgnore 的成员不在其中
        /// </summary>
        public IDictionary<string, MemberInfo> GetMembersOfType(Type type)
        {
            IDictionary<string, MemberInfo> members;
            // The whole check, build and store sequence runs under the lock, so two threads asking
            // for the same type cannot both build and insert its table. The cached dictionary is
            // handed out shared, so callers must not modify it.
            lock (_readMemberCaches)
            {
                if (_readMemberCaches.TryGetValue(type, out members))
                    return members;

                members = new Dictionary<string, MemberInfo>();
                foreach (VirtualMemberData data in Core.Reflection.ReflectionUtils.GetMembers(type, BindingFlags.Public | BindingFlags.Instance))
                {
                    if (Attribute.IsDefined(data.MemberInfo, typeof(XmlIgnoreAttribute)))
                        continue;
                    // The member's real name is always a key, and a later member with the same
                    // Name overwrites the earlier entry.
                    members[data.MemberInfo.Name] = data.MemberInfo;
                    string elementName = data.ElementName;
                    // The element name is added only when it differs from the member name and is
                    // not yet taken, so it never replaces an existing key, while a real name
                    // always does. Example: property Price with [XmlElement("P")] gives the keys
                    // "Price" and "P".
                    if (elementName != data.MemberInfo.Name && !members.ContainsKey(elementName))
                        members[elementName] = data.MemberInfo;
                }
                // Types with no public members cache an empty dictionary, so the reflection scan
                // still happens only once per type.
                _readMemberCaches[type] = members;
                return members;
            }
        }
    }

    /// <summary>
    /// 一个要序列化的成员(字段或属性)
    /// </summary>
    public class VirtualMemberData
    {
        /// <summary>
        /// The type and attributes are read once here. GetCustomAttributes(true) includes inherited
        /// attributes, which ElementName then searches.
        /// </summary>
        public VirtualMemberData(MemberInfo memberInfo)
        {
            MemberInfo = memberInfo;
            Type = memberInfo.GetTypeByMember();
            Attributes = memberInfo.GetCustomAttributes(true);
        }

        public MemberInfo MemberInfo { get; private set; }

        public Type Type { get; private set; }

        public object[] Attributes { get; private set; }

        /// <summary>
        /// 写出时用的名称：XmlElement 的名称，其次 XmlArray 的名称，否则成员名
        /// </summary>
        public string ElementName
        {
            get
            {
                // An XmlElement with a non-empty name takes priority over XmlArray, even when
                // XmlArray comes earlier in the attribute array. Attributes with an empty name are
                // passed over.
                foreach (object attr in Attributes)
                {
                    var element = attr as XmlElementAttribute;
                    if (element != null && !string.IsNullOrEmpty(element.ElementName))
                        return element.ElementName;
                }
                foreach (object attr in Attributes)
                {
                    var array = attr as XmlArrayAttribute;
                    if (array != null && !string.IsNullOrEmpty(array.ElementName))
                        return array.ElementName;
                }
                return MemberInfo.Name;
            }
        }

        /// <summary>
        /// 成员在指定对象上的值
        /// </summary>
        public object GetValue(object target)
        {
            // Fields are read directly. Any other MemberInfo is cast to PropertyInfo and read
            // without index arguments, so a method or event member throws InvalidCastException.
            var field = MemberInfo as FieldInfo;
            if (field != null)
                return field.GetValue(target);
            return ((PropertyInfo)MemberInfo).GetValue(target, null);
        }
    }
}
