using System;

namespace QB.Core.Helpers
{
    /// <summary>
    /// 字段信息：属性对应的表格列名
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class FieldInfoAttribute : Attribute
    {
        /// <summary>
        /// The column name a property is matched by.
        /// </summary>
        public string Name { get; set; }
    }
}
