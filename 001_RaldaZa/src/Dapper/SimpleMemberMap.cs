using System;
using System.Reflection;

namespace Dapper
{
    /// <summary>
    /// Represents a simple member map for one of target parameter or property or field to source DataReader column
    /// </summary>
    public sealed class SimpleMemberMap : SqlMapper.IMemberMap
    {
        /// <summary>
        /// Exactly one of property, field or parameter is set. The constructor used decides which,
        /// and the other two stay null.
        /// </summary>
        private readonly string columnName;
        private readonly PropertyInfo property;
        private readonly FieldInfo field;
        /// <summary>
        /// MemberType checks field, then property, and reads parameter last without a null check.
        /// That is only sound because the constructors guarantee one member is non-null.
        /// </summary>
        private readonly ParameterInfo parameter;

        /// <summary>
        /// Creates instance for simple property mapping
        /// </summary>
        /// <param name="columnName">DataReader column name</param>
        /// <param name="property">Target property</param>
        public SimpleMemberMap(string columnName, PropertyInfo property)
        {
            // A null column name is rejected, so ColumnName is never null; an empty string is
            // still accepted.
            if (columnName == null)
                throw new ArgumentNullException("columnName");

            // Each constructor throws on a null member, so a map always has a target to write to.
            if (property == null)
                throw new ArgumentNullException("property");

            this.columnName = columnName;
            this.property = property;
        }

        /// <summary>
        /// Creates instance for simple field mapping
        /// </summary>
        /// <param name="columnName">DataReader column name</param>
        /// <param name="field">Target property</param>
        public SimpleMemberMap(string columnName, FieldInfo field)
        {
            if (columnName == null)
                throw new ArgumentNullException("columnName");

            if (field == null)
                throw new ArgumentNullException("field");

            this.columnName = columnName;
            this.field = field;
        }

        /// <summary>
        /// Creates instance for simple constructor parameter mapping
        /// </summary>
        /// <param name="columnName">DataReader column name</param>
        /// <param name="parameter">Target constructor parameter</param>
        public SimpleMemberMap(string columnName, ParameterInfo parameter)
        {
            if (columnName == null)
                throw new ArgumentNullException("columnName");

            if (parameter == null)
                throw new ArgumentNullException("parameter");

            this.columnName = columnName;
            this.parameter = parameter;
        }

        /// <summary>
        /// DataReader column name
        /// </summary>
        public string ColumnName => columnName;

        /// <summary>
        /// Target member type
        /// </summary>
        public Type MemberType => field?.FieldType ?? property?.PropertyType ?? parameter.ParameterType;

        /// <summary>
        /// Target property metadata
        /// </summary>
        public PropertyInfo Property => property;

        /// <summary>
        /// Target field metadata
        /// </summary>
        public FieldInfo Field => field;

        /// <summary>
        /// Target constructor parameter metadata
        /// </summary>
        public ParameterInfo Parameter => parameter;
    }
}
