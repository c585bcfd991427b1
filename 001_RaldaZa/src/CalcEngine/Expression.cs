using System;
using System.Collections.Generic;
using System.Globalization;
using QB.Fx.CalcEngine;

namespace CalcEngine
{
    /// <summary>
    /// Node of a parsed formula. The base class holds a literal; derived classes evaluate
    /// operators, function calls and names.
    /// </summary>
    public class Expression
    {
        internal Token _token;

        /// <summary>
        /// The parameterless form gives an IDENTIFIER token, so FunctionExpression and
        /// NameExpression nodes never count as literals and are never folded by a parent's
        /// Optimize.
        /// </summary>
        internal Expression()
        {
            _token = new Token(null, TKID.ATOM, TKTYPE.IDENTIFIER);
        }
        internal Expression(object value)
        {
            _token = new Token(value, TKID.ATOM, TKTYPE.LITERAL);
        }
        internal Expression(Token tk)
        {
            _token = tk;
        }

        /// <summary>
        /// Evaluates the expression; a literal gives its value.
        /// </summary>
        public virtual object Evaluate()
        {
            if (_token.Type != TKTYPE.LITERAL)
            {
                throw new ArgumentException("Bad expression.");
            }
            return _token.Value;
        }

        /// <summary>
        /// Returns an expression with constant parts computed ahead.
        /// </summary>
        public virtual Expression Optimize()
        {
            return this;
        }

        #region ** implicit converters

        public static implicit operator string(Expression x)
        {
            var v = x.Evaluate();
            // Null becomes an empty string; other values are formatted with the current culture,
            // so 1.5 shows as "1,5" where the comma is the decimal separator.
            return v == null ? string.Empty : Convert.ToString(v, CultureInfo.CurrentCulture);
        }
        public static implicit operator double(Expression x)
        {
            return ToDouble(x.Evaluate());
        }
        public static implicit operator bool(Expression x)
        {
            return ToBool(x.Evaluate());
        }
        public static implicit operator DateTime(Expression x)
        {
            var v = x.Evaluate();
            if (v is DateTime)
            {
                return (DateTime)v;
            }
            if (v is double)
            {
                return DateTime.FromOADate((double)v);
            }
            return Convert.ToDateTime(v, CultureInfo.CurrentCulture);
        }

        internal static double ToDouble(object v)
        {
            if (v == null)
            {
                return 0;
            }
            if (v is double)
            {
                return (double)v;
            }
            if (v is bool)
            {
                return (bool)v ? 1 : 0;
            }
            if (v is DateTime)
            {
                return ((DateTime)v).ToOADate();
            }
            var s = v as string;
            if (s != null && s.Trim().Length == 0)
            {
                return 0;
            }
            return Convert.ToDouble(v, CultureInfo.CurrentCulture);
        }
        internal static bool ToBool(object v)
        {
            if (v is bool)
            {
                return (bool)v;
            }
            var s = v as string;
            if (s != null)
            {
                bool b;
                if (bool.TryParse(s, out b))
                {
                    return b;
                }
            }
            return ToDouble(v) != 0;
        }
        /// <summary>
        /// Null counts as a number, text only if it parses under NumberStyles.Any, and any other
        /// IConvertible value, bool and DateTime included, counts as a number too.
        /// </summary>
        internal static bool IsNumber(object v)
        {
            if (v is string || v == null)
            {
                double d;
                return v == null || double.TryParse((string)v, NumberStyles.Any, CultureInfo.CurrentCulture, out d);
            }
            return v is IConvertible;
        }

        #endregion
    }

    /// <summary>
    /// Unary plus or minus.
    /// </summary>
    internal class UnaryExpression : Expression
    {
        private readonly Expression _expr;

        public UnaryExpression(Token tk, Expression expr) : base(tk)
        {
            _expr = expr;
        }
        public override object Evaluate()
        {
            switch (_token.ID)
            {
                case TKID.ADD:
                    // Even plus converts to double, so +"3" gives 3.0 and +true gives 1.0.
                    return (double)_expr;
                case TKID.SUB:
                    return -(double)_expr;
            }
            throw new ArgumentException("Bad expression.");
        }
        public override Expression Optimize()
        {
            var expr = _expr.Optimize();
            var unary = new UnaryExpression(_token, expr);
            // Folds only when the optimized operand is a literal: -5 becomes the literal -5.0,
            // while -x stays a unary node.
            return expr._token.Type == TKTYPE.LITERAL ? new Expression(unary.Evaluate()) : unary;
        }
    }

    /// <summary>
    /// Binary operator: comparison, arithmetic or power.
    /// </summary>
    internal class BinaryExpression : Expression
    {
        private readonly Expression _lft;
        private readonly Expression _rgt;

        public BinaryExpression(Token tk, Expression exprLeft, Expression exprRight) : base(tk)
        {
            _lft = exprLeft;
            _rgt = exprRight;
        }
        public override object Evaluate()
        {
            if (_token.Type == TKTYPE.COMPARE)
            {
                var c = Compare(_lft.Evaluate(), _rgt.Evaluate());
                switch (_token.ID)
                {
                    case TKID.GT: return c > 0;
                    case TKID.LT: return c < 0;
                    case TKID.GE: return c >= 0;
                    case TKID.LE: return c <= 0;
                    case TKID.EQ: return c == 0;
                    case TKID.NE: return c != 0;
                }
            }
            // Both sides are converted to double, so "1" + "2" is 3, not "12"; \ truncates toward
            // zero (-7 \ 2 is -3), and % keeps the sign of the left side (-7 % 2 is -1).
            double a = _lft, b = _rgt;
            switch (_token.ID)
            {
                case TKID.ADD: return a + b;
                case TKID.SUB: return a - b;
                case TKID.MUL: return a * b;
                case TKID.DIV: return a / b;
                case TKID.DIVINT: return Math.Truncate(a / b);
                case TKID.MOD: return a % b;
                case TKID.POWER: return Math.Pow(a, b);
            }
            throw new ArgumentException("Bad expression.");
        }
        public override Expression Optimize()
        {
            var lft = _lft.Optimize();
            var rgt = _rgt.Optimize();
            var binary = new BinaryExpression(_token, lft, rgt);
            // 2*3+x becomes 6 + x, since only the product has two literal operands.
            return lft._token.Type == TKTYPE.LITERAL && rgt._token.Type == TKTYPE.LITERAL
                ? new Expression(binary.Evaluate())
                : binary;
        }

        /// <summary>
        /// Numbers compare by value, anything else as text without regard to case.
        /// </summary>
        private static int Compare(object a, object b)
        {
            // Numbers compare as doubles, so "10" > 9 is true; if either side is not numeric, both
            // become current-culture text compared without case, so "abc" = "ABC" is true.
            if (IsNumber(a) && IsNumber(b))
            {
                return ToDouble(a).CompareTo(ToDouble(b));
            }
            return string.Compare(Convert.ToString(a, CultureInfo.CurrentCulture), Convert.ToString(b, CultureInfo.CurrentCulture),
                StringComparison.CurrentCultureIgnoreCase);
        }
    }

    /// <summary>
    /// Call of a registered function; the function gets its parameters unevaluated.
    /// </summary>
    internal class FunctionExpression : Expression
    {
        private readonly FunctionDefinition _fn;
        private readonly List<Expression> _parms;

        public FunctionExpression(FunctionDefinition function, List<Expression> parms)
        {
            _fn = function;
            _parms = parms;
        }
        public override object Evaluate()
        {
            // The function receives the parameter expressions themselves and evaluates them
            // through casts as it needs them.
            return _fn.Function(_parms);
        }
        /// <summary>
        /// Parameters are optimized; the call itself stays, since a function may give another
        /// result each time.
        /// </summary>
        public override Expression Optimize()
        {
            var parms = new List<Expression>();
            foreach (var p in _parms)
            {
                parms.Add(p.Optimize());
            }
            return new FunctionExpression(_fn, parms);
        }
    }

    /// <summary>
    /// Name resolved when the expression is evaluated: a property of the data context or a
    /// value from the engine's name resolver.
    /// </summary>
    internal class NameExpression : Expression
    {
        private readonly Func<object> _getValue;

        public NameExpression(Func<object> getValue)
        {
            _getValue = getValue;
        }
        public override object Evaluate()
        {
            // The delegate runs on every evaluation, so the current value is read each time.
            return _getValue();
        }
    }
}
