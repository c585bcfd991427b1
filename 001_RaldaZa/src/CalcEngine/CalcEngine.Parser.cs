/*
 * Turns formula text into an Expression tree and evaluates it. Parse resets the cursor fields
 * _input, _len and _ptr, and GetToken advances them and leaves the next token in _token. Each
 * Parse method starts with _token on its first token and returns with _token on the first token it
 * did not use. ParseCompare is the entry for the whole text and for every parenthesis and function
 * parameter. Identifiers resolve while parsing, in this order: functions, then Variables, then
 * data context properties, then external objects.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using QB.Fx.CalcEngine;

namespace CalcEngine
{
    /// <summary>
    /// Parsing and evaluation: a tokenizer over _input and a recursive-descent parser, one level
    /// per operator precedence (comparison, add/subtract, multiply/divide, power, unary, atom).
    /// </summary>
    public partial class CalcEngine
    {
        #region ** ctor

        /// <summary>
        /// Function and variable names match without regard to case, so SUM, Sum and sum name one
        /// function; built-ins are registered after _fnTbl exists, and a later RegisterFunction of
        /// the same name replaces one.
        /// </summary>
        public CalcEngine()
        {
            _chDecimal = '.';
            _chEscape = '"';
            _idChars = "_$@";
            _tkTbl = GetSymbolTable();
            _fnTbl = new Dictionary<string, FunctionDefinition>(StringComparer.OrdinalIgnoreCase);
            _vars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            _expCache = new Lookup.ExpressionRegistry(this);
            _optimize = true;
            CacheExpressions = true;
            RegisterBuiltinFunctions();
        }

        #endregion

        #region ** object model

        /// <summary>
        /// Parses a string into an <see cref="Expression"/>.
        /// </summary>
        public Expression Parse(string expression)
        {
            // Null text is treated as empty, which fails in ParseAtom because an expression needs
            // at least one atom.
            _input = expression ?? string.Empty;
            _len = _input.Length;
            _ptr = 0;

            // an initial '=' is allowed, as in a spreadsheet cell
            if (_len > 0 && _input[0] == '=')
            {
                _ptr++;
            }

            GetToken();
            var expr = ParseCompare();
            // A token left over after a full comparison, such as the second number in "1 2", means
            // the text went on past the expression.
            if (_token.ID != TKID.END)
            {
                Throw("Unexpected token '" + _token.Value + "'.");
            }
            // Optimizing evaluates constant subtrees, so an error in one, such as converting "a"
            // to a number in 1+"a", is raised here during Parse rather than at evaluation.
            return _optimize ? expr.Optimize() : expr;
        }

        /// <summary>
        /// Evaluates a string; parsed expressions are reused when <see cref="CacheExpressions"/> is set.
        /// </summary>
        public object Evaluate(string expression)
        {
            // With CacheExpressions set, the tree is taken from _expCache by the text; otherwise
            // the text is parsed again on every call.
            var x = CacheExpressions ? _expCache[expression] : Parse(expression);
            return x.Evaluate();
        }

        /// <summary>
        /// Gets or sets whether constant parts of expressions are computed once while parsing.
        /// </summary>
        public bool OptimizeExpressions
        {
            get { return _optimize; }
            set { _optimize = value; }
        }

        /// <summary>
        /// Gets the variables that expressions may name (names are not case-sensitive).
        /// </summary>
        public IDictionary<string, object> Variables
        {
            get { return _vars; }
        }

        /// <summary>
        /// Adds a function to the table, or replaces the one of that name.
        /// </summary>
        public void RegisterFunction(string functionName, int parmMin, int parmMax, CalcEngineFunction fn)
        {
            // Only text parsed afterwards sees a replacement, since a FunctionExpression keeps the
            // FunctionDefinition it was built with.
            _fnTbl[functionName] = new FunctionDefinition(parmMin, parmMax, fn);
        }

        /// <summary>
        /// Gets or sets a resolver for names that are neither variables nor data context members.
        /// </summary>
        public Func<string, object> NameResolver
        {
            get { return _fnResolveName; }
            set { _fnResolveName = value; }
        }

        #endregion

        #region ** parser

        /// <summary>
        /// Comparisons bind loosest and chain left to right: 1 &lt; 2 = true parses as (1 &lt; 2) =
        /// true, comparing the bool result with true.
        /// </summary>
        Expression ParseCompare()
        {
            var x = ParseAddSub();
            while (_token.Type == TKTYPE.COMPARE)
            {
                var t = _token;
                GetToken();
                x = new BinaryExpression(t, x, ParseAddSub());
            }
            return x;
        }
        Expression ParseAddSub()
        {
            var x = ParseMulDiv();
            while (_token.Type == TKTYPE.ADDSUB)
            {
                var t = _token;
                GetToken();
                x = new BinaryExpression(t, x, ParseMulDiv());
            }
            return x;
        }
        Expression ParseMulDiv()
        {
            var x = ParsePower();
            while (_token.Type == TKTYPE.MULDIV)
            {
                var t = _token;
                GetToken();
                x = new BinaryExpression(t, x, ParsePower());
            }
            return x;
        }
        /// <summary>
        /// Power is a left-to-right loop too, so 2^3^2 is (2^3)^2 = 64, and it binds tighter than
        /// multiplication: 2*3^2 is 18.
        /// </summary>
        Expression ParsePower()
        {
            var x = ParseUnary();
            while (_token.Type == TKTYPE.POWER)
            {
                var t = _token;
                GetToken();
                x = new BinaryExpression(t, x, ParseUnary());
            }
            return x;
        }
        /// <summary>
        /// A sign applies only to the atom after it, below the power level, so -2^2 is (-2)^2 = 4;
        /// a second sign, as in --2, reaches ParseAtom as an operator and fails as a syntax error.
        /// </summary>
        Expression ParseUnary()
        {
            if (_token.ID == TKID.ADD || _token.ID == TKID.SUB)
            {
                var t = _token;
                GetToken();
                return new UnaryExpression(t, ParseAtom());
            }
            return ParseAtom();
        }
        /// <summary>
        /// Each case leaves _token on the atom's last token and the shared GetToken at the end
        /// steps past it. For a group or a call with a list, that token is the closing parenthesis.
        /// Without a list, GetParameters has moved _ptr back, so the final GetToken reads the token
        /// after the name again.
        /// </summary>
        Expression ParseAtom()
        {
            Expression x = null;
            switch (_token.Type)
            {
                case TKTYPE.LITERAL:
                    x = new Expression(_token);
                    break;

                case TKTYPE.IDENTIFIER:
                    var id = (string)_token.Value;

                    // function call
                    FunctionDefinition fnDef;
                    // Function names win over every other kind of name, and a name without
                    // parentheses counts as zero parameters, so PI and PI() both parse.
                    if (_fnTbl.TryGetValue(id, out fnDef))
                    {
                        var parms = GetParameters();
                        var count = parms == null ? 0 : parms.Count;
                        // SUM accepts any count from one up, while SUM() fails with a count of 0.
                        if (count < fnDef.ParmMin || (fnDef.ParmMax >= 0 && count > fnDef.ParmMax))
                        {
                            Throw(string.Format("Wrong parameter count for function '{0}'.", id));
                        }
                        x = new FunctionExpression(fnDef, parms ?? new List<Expression>());
                        break;
                    }

                    // variable
                    if (_vars.ContainsKey(id))
                    {
                        // A name becomes a variable only if it is in Variables when the text is
                        // parsed.
                        x = new App.Formulas.VariableExpression(_vars, id);
                        break;
                    }

                    // member of the data context, read when evaluated
                    var dc = DataContext;
                    if (dc != null && dc.GetType().GetProperty(id) != null)
                    {
                        var pi = dc.GetType().GetProperty(id);
                        // The closure captures this dc and pi, so each evaluation reads the object
                        // that was the data context at parse time, even if DataContext changes
                        // later; the property lookup by name is case-sensitive.
                        x = new NameExpression(() => pi.GetValue(dc, null));
                        break;
                    }

                    // name known to the resolver (or to a derived engine), read when evaluated;
                    // an object that holds a value gives that value
                    if (GetExternalObject(id) != null)
                    {
                        // GetExternalObject runs once while parsing to check the name, and again
                        // at every evaluation to read the current object, which is unwrapped
                        // through GetValue when it is an IValueObject.
                        x = new NameExpression(() =>
                        {
                            var ext = GetExternalObject(id);
                            var vo = ext as QB.Fx.CalcEngine.IValueObject;
                            return vo != null ? vo.GetValue() : ext;
                        });
                        break;
                    }
                    Throw("Unexpected identifier '" + id + "'.");
                    break;

                case TKTYPE.GROUP:
                    // The END token is typed GROUP too, so running out of text where an atom is
                    // due, or a stray ')', ends here with "Expression expected.".
                    if (_token.ID != TKID.OPEN)
                    {
                        Throw("Expression expected.");
                    }
                    GetToken();
                    x = ParseCompare();
                    // Anything but ')' here, such as the end of text in "(1+2", is reported as
                    // unbalanced.
                    if (_token.ID != TKID.CLOSE)
                    {
                        Throw("Unbalanced parenthesis.");
                    }
                    break;
            }
            // x stays null for tokens that cannot start an atom, such as the '*' in "1 + * 2".
            if (x == null)
            {
                Throw(_token.ID == TKID.END ? "Unexpected end of expression." : "Syntax error.");
            }
            GetToken();
            return x;
        }

        /// <summary>
        /// Reads "(p1, p2, ...)" after a function name; null when no parenthesis follows.
        /// </summary>
        List<Expression> GetParameters()
        {
            var pos = _ptr;
            GetToken();
            if (_token.ID != TKID.OPEN)
            {
                _ptr = pos;
                return null;
            }

            // empty parameter list
            pos = _ptr;
            // A second lookahead checks for an immediate ')'; otherwise _ptr goes back so that the
            // loop's first GetToken reads the first parameter.
            GetToken();
            if (_token.ID == TKID.CLOSE)
            {
                return new List<Expression>();
            }
            _ptr = pos;

            var parms = new List<Expression>();
            for (;;)
            {
                // Each GetToken replaces the '(' or comma just read with the first token of the
                // next parameter; an empty parameter, as in SUM(1,), puts ')' into ParseAtom,
                // which fails.
                GetToken();
                parms.Add(ParseCompare());
                if (_token.ID == TKID.CLOSE)
                {
                    return parms;
                }
                if (_token.ID != TKID.COMMA)
                {
                    Throw("Syntax error in parameter list.");
                }
            }
        }

        #endregion

        #region ** tokenizer

        /// <summary>
        /// Keys are the operator texts; GetToken tries two characters before one, so "&lt;=" and
        /// "&lt;&gt;" are never split at "&lt;".
        /// </summary>
        static Dictionary<object, Token> GetSymbolTable()
        {
            var tbl = new Dictionary<object, Token>();
            Action<string, TKID, TKTYPE> add = (s, id, type) => tbl.Add(s, new Token(s, id, type));
            add("+", TKID.ADD, TKTYPE.ADDSUB);
            add("-", TKID.SUB, TKTYPE.ADDSUB);
            add("(", TKID.OPEN, TKTYPE.GROUP);
            add(")", TKID.CLOSE, TKTYPE.GROUP);
            add("*", TKID.MUL, TKTYPE.MULDIV);
            add("/", TKID.DIV, TKTYPE.MULDIV);
            add("\\", TKID.DIVINT, TKTYPE.MULDIV);
            add("%", TKID.MOD, TKTYPE.MULDIV);
            add("^", TKID.POWER, TKTYPE.POWER);
            add("=", TKID.EQ, TKTYPE.COMPARE);
            add("<>", TKID.NE, TKTYPE.COMPARE);
            add(">", TKID.GT, TKTYPE.COMPARE);
            add("<", TKID.LT, TKTYPE.COMPARE);
            add(">=", TKID.GE, TKTYPE.COMPARE);
            add("<=", TKID.LE, TKTYPE.COMPARE);
            return tbl;
        }

        void GetToken()
        {
            while (_ptr < _len && char.IsWhiteSpace(_input[_ptr]))
            {
                _ptr++;
            }
            if (_ptr >= _len)
            {
                _token = new Token(null, TKID.END, TKTYPE.GROUP);
                return;
            }

            var c = _input[_ptr];

            // parameter separator
            if (c == _chListSep)
            {
                _token = new Token(c, TKID.COMMA, TKTYPE.GROUP);
                _ptr++;
                return;
            }

            // number: digits, group separators, decimal separator, exponent
            var isDecimal = c == _chDecimal && _ptr + 1 < _len && char.IsDigit(_input[_ptr + 1]);
            // A number may start with the decimal separator only when a digit follows, so .5 reads
            // as 0.5 while a lone separator is not a number.
            if (char.IsDigit(c) || isDecimal)
            {
                var sb = new StringBuilder();
                // sb always gets '.' as the decimal point and 'E' for the exponent, whatever the
                // engine's characters, so the invariant-culture parse below reads it: 1.5e-3
                // becomes "1.5E-3", which is 0.0015.
                var seenDecimal = false;
                for (; _ptr < _len; _ptr++)
                {
                    c = _input[_ptr];
                    if (char.IsDigit(c))
                    {
                        sb.Append(c);
                    }
                    else if (c == _chDecimal && !seenDecimal)
                    {
                        // Once a decimal point or exponent is seen, a second decimal separator or
                        // a group separator ends the number.
                        seenDecimal = true;
                        sb.Append('.');
                    }
                    else if (c == _chGroupSep && _chGroupSep != '\0' && !seenDecimal)
                    {
                        // group separators are skipped
                    }
                    else if ((c == 'e' || c == 'E') && _ptr + 1 < _len
                        && (char.IsDigit(_input[_ptr + 1]) || ((_input[_ptr + 1] == '+' || _input[_ptr + 1] == '-')
                            && _ptr + 2 < _len && char.IsDigit(_input[_ptr + 2]))))
                    {
                        // The exponent letter takes its following sign or digit with it, and
                        // seenDecimal is set so that no separator is accepted after the exponent.
                        sb.Append('E').Append(_input[++_ptr]);
                        seenDecimal = true;
                    }
                    else
                    {
                        break;
                    }
                }
                _token = new Token(double.Parse(sb.ToString(), CultureInfo.InvariantCulture), TKID.ATOM, TKTYPE.LITERAL);
                return;
            }

            // string literal; the escape character before a quote keeps the quote
            if (c == '"')
            {
                var sb = new StringBuilder();
                for (_ptr++; ; _ptr++)
                {
                    if (_ptr >= _len)
                    {
                        Throw("Can't find final quote.");
                    }
                    c = _input[_ptr];
                    // With _chEscape set to a quote, a doubled quote stands for one quote, so "say
                    // ""hi""" reads as say "hi"; this test comes before the closing-quote test so
                    // that the pair does not end the string.
                    if (c == _chEscape && _ptr + 1 < _len && _input[_ptr + 1] == '"')
                    {
                        sb.Append('"');
                        _ptr++;
                        continue;
                    }
                    if (c == '"')
                    {
                        break;
                    }
                    sb.Append(c);
                }
                _ptr++;
                _token = new Token(sb.ToString(), TKID.ATOM, TKTYPE.LITERAL);
                return;
            }

            // identifier
            if (char.IsLetter(c) || _idChars.IndexOf(c) >= 0)
            {
                var start = _ptr;
                // Later characters may be digits, so x1 is one identifier, while 1x reads as the
                // number 1 followed by the identifier x.
                while (_ptr < _len && (char.IsLetterOrDigit(_input[_ptr]) || _idChars.IndexOf(_input[_ptr]) >= 0))
                {
                    _ptr++;
                }
                var id = _input.Substring(start, _ptr - start);
                // true and false in any case become bool literals, which bool.Parse accepts, so
                // they never name a variable or function.
                if (string.Equals(id, "true", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(id, "false", StringComparison.OrdinalIgnoreCase))
                {
                    _token = new Token(bool.Parse(id), TKID.ATOM, TKTYPE.LITERAL);
                    return;
                }
                _token = new Token(id, TKID.ATOM, TKTYPE.IDENTIFIER);
                return;
            }

            // operators, two-character ones first
            Token tk;
            if (_ptr + 1 < _len && _tkTbl.TryGetValue(_input.Substring(_ptr, 2), out tk))
            {
                _ptr += 2;
                _token = tk;
                return;
            }
            if (_tkTbl.TryGetValue(c.ToString(), out tk))
            {
                _ptr++;
                _token = tk;
                return;
            }
            Throw("Unexpected character '" + c + "'.");
        }

        void Throw(string msg)
        {
            _errorMsg = msg;
            throw new Exception(msg);
        }

        #endregion
    }
}
