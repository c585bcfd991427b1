/*
 * Build makes one WhereClause per predicate and walks its body once, with each visit method
 * appending SQL to _sql and values to _parameters as it goes. Condition is the entry for anything
 * used as a truth value, so a bare bool column becomes a comparison. A member read directly on the
 * lambda's row parameter (through any Convert) is written as a [column]. Any other subtree that is
 * not an operator is compiled and run at Build time, and its result becomes the next @w parameter.
 */
using System;
using System.Linq.Expressions;
using System.Text;

namespace Dapper.Rainbow
{
    /// <summary>
    /// Turns a predicate on a table's row type into the WHERE text of a query, each value going in as a parameter
    /// (@w0, @w1, ...): comparisons, &amp;&amp;, ||, !, null tests, bool members and string Contains/StartsWith/EndsWith.
    /// </summary>
    internal sealed class WhereClause : ExpressionVisitor
    {
        private readonly StringBuilder _sql = new StringBuilder();
        private readonly DynamicParameters _parameters = new DynamicParameters();
        private readonly ParameterExpression _row;
        private int _count;

        private WhereClause(ParameterExpression row)
        {
            _row = row;
        }

        public static string Build<T>(Expression<Func<T, bool>> predicate, out DynamicParameters parameters)
        {
            var clause = new WhereClause(predicate.Parameters[0]);
            // Uses Condition rather than Visit, so a body like r => r.Active yields "[Active] =
            // 1".
            clause.Condition(predicate.Body);
            parameters = clause._parameters;
            return clause._sql.ToString();
        }

        private void Condition(Expression node)
        {
            if (IsColumn(node) && node.Type == typeof(bool))
            {
                Visit(node);
                _sql.Append(" = 1");
            }
            else
            {
                Visit(node);
            }
        }

        protected override Expression VisitBinary(BinaryExpression node)
        {
            // Both sides are wrapped in one pair of parentheses, so nested && and || keep their C#
            // grouping. Each side goes through Condition, so a bool column on either side still
            // gets "= 1".
            if (node.NodeType == ExpressionType.AndAlso || node.NodeType == ExpressionType.OrElse)
            {
                _sql.Append('(');
                Condition(node.Left);
                _sql.Append(node.NodeType == ExpressionType.AndAlso ? " AND " : " OR ");
                Condition(node.Right);
                _sql.Append(')');
                return node;
            }
            // For r.Name == null this writes "[Name] IS NULL". Writing "[Name] = @w0" with a null
            // value would match no row in SQL.
            bool leftNull = IsNull(node.Left), rightNull = IsNull(node.Right);
            if ((leftNull || rightNull) && (node.NodeType == ExpressionType.Equal || node.NodeType == ExpressionType.NotEqual))
            {
                Visit(leftNull ? node.Right : node.Left);
                _sql.Append(node.NodeType == ExpressionType.Equal ? " IS NULL" : " IS NOT NULL");
                return node;
            }
            _sql.Append('(');
            Visit(node.Left);
            _sql.Append(Operator(node.NodeType));
            Visit(node.Right);
            _sql.Append(')');
            return node;
        }

        protected override Expression VisitUnary(UnaryExpression node)
        {
            if (node.NodeType == ExpressionType.Not)
            {
                _sql.Append("NOT (");
                Condition(node.Operand);
                _sql.Append(')');
                return node;
            }
            // Convert of a column, such as a nullable or enum column, writes the bare column name.
            if (node.NodeType == ExpressionType.Convert && IsColumn(node.Operand))
                return Visit(node.Operand);
            // Any other unary expression, such as a negated captured value, is evaluated whole
            // into one parameter.
            return Value(node);
        }

        protected override Expression VisitMember(MemberExpression node)
        {
            if (IsColumn(node))
            {
                _sql.Append('[').Append(node.Member.Name).Append(']');
                return node;
            }
            // A member not read directly on the row, such as a captured local, is sent as a
            // parameter value.
            return Value(node);
        }

        protected override Expression VisitConstant(ConstantExpression node) => Value(node);

        protected override Expression VisitMethodCall(MethodCallExpression node)
        {
            if (node.Object != null && node.Object.Type == typeof(string) && IsColumn(node.Object) && node.Arguments.Count == 1
                && (node.Method.Name == "Contains" || node.Method.Name == "StartsWith" || node.Method.Name == "EndsWith"))
            {
                // The argument is evaluated now. StartsWith("ab") gives "ab%", EndsWith gives
                // "%ab", and Contains gives "%ab%".
                var text = Convert.ToString(Evaluate(node.Arguments[0]));
                string pattern = node.Method.Name == "StartsWith" ? text + "%" : node.Method.Name == "EndsWith" ? "%" + text : "%" + text + "%";
                Visit(node.Object);
                _sql.Append(" LIKE ");
                AddParameter(pattern);
                return node;
            }
            return Value(node);
        }

        private Expression Value(Expression node)
        {
            AddParameter(Evaluate(node));
            return node;
        }

        private void AddParameter(object value)
        {
            var name = "w" + _count++;
            _parameters.Add(name, value);
            _sql.Append('@').Append(name);
        }

        private bool IsColumn(Expression node)
        {
            while (node is UnaryExpression unary && unary.NodeType == ExpressionType.Convert)
                node = unary.Operand;
            // Only members whose target is the row parameter itself count. For r.A.B the target is
            // r.A, so it is not a column.
            return node is MemberExpression member && member.Expression == _row;
        }

        /// <summary>
        /// The checks short-circuit, so Evaluate runs only on subtrees that do not use the row
        /// parameter. Evaluate compiles them with no parameters.
        /// </summary>
        private bool IsNull(Expression node) => !IsColumn(node) && !ReferencesRow(node) && Evaluate(node) == null;

        private bool ReferencesRow(Expression node)
        {
            var finder = new RowFinder(_row);
            finder.Visit(node);
            return finder.Found;
        }

        /// <summary>
        /// Builds and compiles a parameterless lambda on every call, so captured values are read at
        /// the moment Build runs.
        /// </summary>
        private static object Evaluate(Expression node) => Expression.Lambda(node).Compile().DynamicInvoke();

        private static string Operator(ExpressionType type)
        {
            switch (type)
            {
                case ExpressionType.Equal: return " = ";
                case ExpressionType.NotEqual: return " <> ";
                case ExpressionType.LessThan: return " < ";
                case ExpressionType.LessThanOrEqual: return " <= ";
                case ExpressionType.GreaterThan: return " > ";
                case ExpressionType.GreaterThanOrEqual: return " >= ";
                // Arithmetic and other binary operators are rejected rather than translated.
                default: throw new NotSupportedException("The operator " + type + " has no SQL form here.");
            }
        }

        private sealed class RowFinder : ExpressionVisitor
        {
            private readonly ParameterExpression _row;
            public bool Found;

            public RowFinder(ParameterExpression row)
            {
                _row = row;
            }

            protected override Expression VisitParameter(ParameterExpression node)
            {
                // The |= keeps Found true once any parameter in the subtree is the row.
                Found |= node == _row;
                return node;
            }
        }
    }
}
