using System;
using System.Linq.Expressions;
using System.Reflection;

namespace RaldaZa.Framework.Model.API
{
    /// <summary>
    /// Names and descriptors of properties taken from lambdas over them, so that a change
    /// notification stays right when a property is renamed.
    /// </summary>
    public static class QReflector
    {
        /// <summary>
        /// The name of the property (or field) the lambda reads, as in () => this.XZ.
        /// </summary>
        public static string GetPropertyNameFast<T>(Expression<Func<T>> expression)
        {
            return GetMember(expression).Name;
        }

        /// <summary>
        /// The property the lambda reads from its argument, as in (ClHzBaseItem t) => t.XZ.
        /// </summary>
        public static PropertyInfo GetProperyByMember<TObject, TValue>(Expression<Func<TObject, TValue>> expression)
        {
            PropertyInfo property = GetMember(expression) as PropertyInfo;
            if (property == null)
            {
                throw new ArgumentException("The expression does not read a property.", "expression");
            }
            return property;
        }

        private static MemberInfo GetMember(LambdaExpression expression)
        {
            if (expression == null)
            {
                throw new ArgumentNullException("expression");
            }
            Expression body = expression.Body;
            UnaryExpression convert = body as UnaryExpression;
            if (convert != null && convert.NodeType == ExpressionType.Convert)
            {
                body = convert.Operand;
            }
            MemberExpression member = body as MemberExpression;
            if (member == null)
            {
                throw new ArgumentException("The expression does not read a member.", "expression");
            }
            return member.Member;
        }
    }
}
