using System;

namespace RaldaZa.QD2013.Data.Common
{
    /// <summary>
    /// 标在实体属性上：列出属性名时跳过它（Ignore），或以 IndexName 代替属性名并按 Order 排序
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class IgnoreAttribute : Attribute
    {
        public IgnoreAttribute()
        {
        }

        public IgnoreAttribute(bool ignore)
        {
            Ignore = ignore;
        }

        /// <summary>
        /// 为 true 时不列出该属性
        /// </summary>
        public bool Ignore { get; set; }

        /// <summary>
        /// 列出时用的名称
        /// </summary>
        public string IndexName { get; set; }

        /// <summary>
        /// 顺序号；不大于 0 时按出现的次序编号
        /// </summary>
        public int Order { get; set; }
    }
}
