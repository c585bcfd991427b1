// Stand-in for RazorEngine's template compiler: renders a Razor template by reading it, not by compiling C#.
// The subset it reads: text; @@; @* comments *@; @Model.A.B[0].C, @item.Name, @Model.Price.ToString("F2");
// @(expression); @Raw(x) and @Html.Raw(x) unencoded; @foreach (var x in list) { ... }; @if (condition) { ... }
// else if (...) { ... } else { ... }, conditions joined by && and ||, with ! and == != > < >= <=.
// Everything else is HTML-encoded text. @{ code blocks } are refused with a TemplateCompilationException.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;

namespace RazorEngine.Templating
{
    /// <summary>The template uses syntax the stand-in does not read, or names something the model lacks.</summary>
    public class TemplateCompilationException : Exception
    {
        public TemplateCompilationException(string message) : base(message) { }
    }

    internal static class TemplateRenderer
    {
        public static string Render(string template, object model)
        {
            var output = new StringBuilder();
            var scope = new Dictionary<string, object> { ["Model"] = model };
            RenderRange(template ?? string.Empty, 0, (template ?? string.Empty).Length, scope, output);
            return output.ToString();
        }

        private static void RenderRange(string s, int start, int end, Dictionary<string, object> scope, StringBuilder output)
        {
            int i = start;
            while (i < end)
            {
                char c = s[i];
                if (c != '@' || i + 1 >= end || (i > start && char.IsLetterOrDigit(s[i - 1])))
                {
                    output.Append(c);
                    i++;
                    continue;
                }
                char next = s[i + 1];
                if (next == '@') { output.Append('@'); i += 2; continue; }
                if (next == '*')
                {
                    int close = s.IndexOf("*@", i + 2, StringComparison.Ordinal);
                    // An @* with no closing *@ silently drops the rest of the range, while Razor
                    // stops with an unterminated-comment error.
                    i = close < 0 ? end : close + 2;
                    continue;
                }
                if (next == '(')
                {
                    int close = FindClose(s, i + 1, '(', ')');
                    output.Append(Encode(Evaluate(s.Substring(i + 2, close - i - 2), scope)));
                    i = close + 1;
                    continue;
                }
                if (next == '{')
                    throw new TemplateCompilationException("Code blocks (@{ ... }) are not read by the RazorEngine stand-in.");
                // An @ before a space or another character that cannot start a name is output as
                // it stands, while Razor reports an error for it.
                if (!char.IsLetter(next) && next != '_') { output.Append(c); i++; continue; }

                string word = ReadIdentifier(s, i + 1);
                if (word == "foreach") { i = RenderForeach(s, i + 1 + word.Length, scope, output); continue; }
                if (word == "if") { i = RenderIf(s, i + 1 + word.Length, scope, output); continue; }
                int exprEnd = ImplicitExpressionEnd(s, i + 1, end);
                string expression = s.Substring(i + 1, exprEnd - i - 1);
                bool raw = expression.StartsWith("Raw(", StringComparison.Ordinal) || expression.StartsWith("Html.Raw(", StringComparison.Ordinal);
                if (raw)
                {
                    int open = expression.IndexOf('(');
                    output.Append(Convert.ToString(Evaluate(expression.Substring(open + 1, expression.Length - open - 2), scope), CultureInfo.CurrentCulture));
                }
                else
                {
                    output.Append(Encode(Evaluate(expression, scope)));
                }
                i = exprEnd;
            }
        }

        private static int RenderForeach(string s, int i, Dictionary<string, object> scope, StringBuilder output)
        {
            int open = SkipSpace(s, i);
            Expect(s, open, '(');
            int close = FindClose(s, open, '(', ')');
            string header = s.Substring(open + 1, close - open - 1).Trim();
            int inAt = header.IndexOf(" in ", StringComparison.Ordinal);
            if (inAt < 0)
                throw new TemplateCompilationException("foreach needs 'variable in list': " + header);
            string variable = header.Substring(0, inAt).Trim().Split(' ').Last();
            var items = Evaluate(header.Substring(inAt + 4), scope) as IEnumerable;
            int bodyOpen = SkipSpace(s, close + 1);
            Expect(s, bodyOpen, '{');
            int bodyClose = FindClose(s, bodyOpen, '{', '}');
            // A null list renders nothing here, while the foreach Razor compiles throws
            // NullReferenceException on null.
            if (items != null)
            {
                foreach (var item in items)
                {
                    var inner = new Dictionary<string, object>(scope) { [variable] = item };
                    // The body is output as template text whatever it holds, so plain words with
                    // no tag appear as text, while Razor reads them as C# code.
                    RenderRange(s, bodyOpen + 1, bodyClose, inner, output);
                }
            }
            return bodyClose + 1;
        }

        private static int RenderIf(string s, int i, Dictionary<string, object> scope, StringBuilder output)
        {
            bool done = false;
            while (true)
            {
                int open = SkipSpace(s, i);
                bool hasCondition = open < s.Length && s[open] == '(';
                bool take = false;
                int bodyOpen = open;
                if (hasCondition)
                {
                    int close = FindClose(s, open, '(', ')');
                    take = !done && IsTrue(Evaluate(s.Substring(open + 1, close - open - 1), scope));
                    bodyOpen = SkipSpace(s, close + 1);
                }
                else
                {
                    take = !done;
                }
                Expect(s, bodyOpen, '{');
                int bodyClose = FindClose(s, bodyOpen, '{', '}');
                if (take)
                {
                    RenderRange(s, bodyOpen + 1, bodyClose, scope, output);
                    done = true;
                }
                int after = SkipSpace(s, bodyClose + 1);
                if (!hasCondition || !(ReadIdentifier(s, after) == "else"))
                    return bodyClose + 1;
                i = SkipSpace(s, after + 4);
                if (ReadIdentifier(s, i) == "if")
                    i += 2;
            }
        }

        private static object Evaluate(string expression, Dictionary<string, object> scope)
        {
            string e = expression.Trim();
            int at = FindTopLevel(e, "||");
            if (at >= 0) return IsTrue(Evaluate(e.Substring(0, at), scope)) || IsTrue(Evaluate(e.Substring(at + 2), scope));
            at = FindTopLevel(e, "&&");
            if (at >= 0) return IsTrue(Evaluate(e.Substring(0, at), scope)) && IsTrue(Evaluate(e.Substring(at + 2), scope));
            foreach (var op in new[] { "==", "!=", ">=", "<=", ">", "<" })
            {
                at = FindTopLevel(e, op);
                if (at >= 0)
                    return Compare(Evaluate(e.Substring(0, at), scope), Evaluate(e.Substring(at + op.Length), scope), op);
            }
            if (e.StartsWith("!", StringComparison.Ordinal)) return !IsTrue(Evaluate(e.Substring(1), scope));
            if (e.StartsWith("(", StringComparison.Ordinal) && FindClose(e, 0, '(', ')') == e.Length - 1) return Evaluate(e.Substring(1, e.Length - 2), scope);
            return EvaluatePrimary(e, scope);
        }

        private static object EvaluatePrimary(string e, Dictionary<string, object> scope)
        {
            if (e.Length == 0) return null;
            // Only an escaped quote is unescaped in a string literal; a backslash-n and other
            // escapes stay as typed, unlike C#.
            if (e[0] == '"') return e.Substring(1, e.Length - 2).Replace("\\\"", "\"");
            if (e == "true") return true;
            if (e == "false") return false;
            if (e == "null") return null;
            // Every number literal, with or without an m or d suffix, becomes a double, while C#
            // makes 3 an int and 3m a decimal.
            if (char.IsDigit(e[0]) || (e[0] == '-' && e.Length > 1))
                return double.Parse(e.TrimEnd('m', 'M', 'd', 'D'), CultureInfo.InvariantCulture);

            int i = 0;
            string root = ReadIdentifier(e, 0);
            // An unknown name fails only when rendering reaches it, so one inside a false @if or
            // an empty @foreach passes. RazorEngine rejects the whole template while compiling,
            // before any output.
            if (!scope.TryGetValue(root, out object value))
                throw new TemplateCompilationException("The name '" + root + "' is not known to the template.");
            i += root.Length;
            while (i < e.Length)
            {
                if (e[i] == '.')
                {
                    string member = ReadIdentifier(e, i + 1);
                    i += 1 + member.Length;
                    if (i < e.Length && e[i] == '(')
                    {
                        int close = FindClose(e, i, '(', ')');
                        var args = SplitTopLevel(e.Substring(i + 1, close - i - 1)).Select(a => Evaluate(a, scope)).ToArray();
                        value = CallMethod(value, member, args);
                        i = close + 1;
                    }
                    else
                    {
                        value = GetMember(value, member);
                    }
                }
                else if (e[i] == '[')
                {
                    int close = FindClose(e, i, '[', ']');
                    value = GetIndex(value, Evaluate(e.Substring(i + 1, close - i - 1), scope));
                    i = close + 1;
                }
                else
                {
                    throw new TemplateCompilationException("The template expression '" + e + "' is not read by the RazorEngine stand-in.");
                }
            }
            return value;
        }

        private static object GetMember(object target, string name)
        {
            if (target == null) throw new NullReferenceException("'" + name + "' was read from null in the template.");
            // A missing key gives null, and a DataRow column reads like a member. In C#, reading a
            // missing member of an ExpandoObject throws, and a DataRow has no such members.
            if (target is IDictionary<string, object> bag) return bag.TryGetValue(name, out var found) ? found : null;
            if (target is DataRow row && row.Table.Columns.Contains(name)) return row[name];
            var property = TypeDescriptor.GetProperties(target).Find(name, false);
            if (property != null) return property.GetValue(target);
            var field = target.GetType().GetField(name);
            if (field != null) return field.GetValue(target);
            throw new TemplateCompilationException("'" + target.GetType().Name + "' has no member '" + name + "'.");
        }

        private static object GetIndex(object target, object index)
        {
            switch (target)
            {
                case null: throw new NullReferenceException("An index was read from null in the template.");
                case DataRow row: return index is string column ? row[column] : row[Convert.ToInt32(index)];
                case IDictionary dictionary: return dictionary[index];
                case IList list: return list[Convert.ToInt32(index)];
                case string text: return text[Convert.ToInt32(index)];
            }
            var indexer = target.GetType().GetProperties().FirstOrDefault(p => p.GetIndexParameters().Length == 1);
            if (indexer == null) throw new TemplateCompilationException("'" + target.GetType().Name + "' has no indexer.");
            var parameterType = indexer.GetIndexParameters()[0].ParameterType;
            return indexer.GetValue(target, new[] { Convert.ChangeType(index, parameterType, CultureInfo.InvariantCulture) });
        }

        private static object CallMethod(object target, string name, object[] args)
        {
            if (target == null) throw new NullReferenceException("'" + name + "' was called on null in the template.");
            // Overloads are tried in reflection order, and the first whose arguments convert is
            // called. This need not be the overload C# overload resolution would pick.
            foreach (var method in target.GetType().GetMethods().Where(m => m.Name == name && m.GetParameters().Length == args.Length))
            {
                try
                {
                    var converted = method.GetParameters().Select((p, n) => args[n] == null || p.ParameterType.IsInstanceOfType(args[n])
                        ? args[n] : Convert.ChangeType(args[n], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
                    return method.Invoke(target, converted);
                }
                catch (Exception exception) when (exception is InvalidCastException || exception is FormatException)
                {
                }
            }
            throw new TemplateCompilationException("'" + target.GetType().Name + "' has no method '" + name + "' taking " + args.Length + " arguments.");
        }

        private static bool Compare(object left, object right, string op)
        {
            int order;
            // Non-numbers are compared by their invariant text. For ==, two distinct objects with
            // the same ToString match, while C# compares class instances without an operator by
            // reference. For > or <, dates and other values order by their text ordinally, not as
            // C# would compare them.
            if (IsNumber(left) && IsNumber(right))
                order = Convert.ToDouble(left, CultureInfo.InvariantCulture).CompareTo(Convert.ToDouble(right, CultureInfo.InvariantCulture));
            else if (op == "==" || op == "!=")
                order = Equals(Convert.ToString(left, CultureInfo.InvariantCulture), Convert.ToString(right, CultureInfo.InvariantCulture)) && (left == null) == (right == null) ? 0 : 1;
            else
                order = string.CompareOrdinal(Convert.ToString(left, CultureInfo.InvariantCulture), Convert.ToString(right, CultureInfo.InvariantCulture));
            switch (op)
            {
                case "==": return order == 0;
                case "!=": return order != 0;
                case ">=": return order >= 0;
                case "<=": return order <= 0;
                case ">": return order > 0;
                default: return order < 0;
            }
        }

        private static bool IsNumber(object value) => value is sbyte || value is byte || value is short || value is ushort || value is int
            || value is uint || value is long || value is ulong || value is float || value is double || value is decimal;

        /// <summary>
        /// Any non-null value counts as true, while a C# condition must be a bool.
        /// </summary>
        private static bool IsTrue(object value) => value is bool flag ? flag : value != null;

        private static string Encode(object value) => WebUtility.HtmlEncode(Convert.ToString(value, CultureInfo.CurrentCulture));

        private static string ReadIdentifier(string s, int i)
        {
            int j = i;
            while (j < s.Length && (char.IsLetterOrDigit(s[j]) || s[j] == '_')) j++;
            return s.Substring(i, j - i);
        }

        /// <summary>End of an implicit expression: identifiers joined by '.', with (...) and [...] after them.</summary>
        private static int ImplicitExpressionEnd(string s, int i, int end)
        {
            i += ReadIdentifier(s, i).Length;
            while (i < end)
            {
                if (s[i] == '.' && i + 1 < end && (char.IsLetter(s[i + 1]) || s[i + 1] == '_')) i += 1 + ReadIdentifier(s, i + 1).Length;
                else if (s[i] == '(') i = FindClose(s, i, '(', ')') + 1;
                else if (s[i] == '[') i = FindClose(s, i, '[', ']') + 1;
                else break;
            }
            return i;
        }

        private static int FindClose(string s, int open, char openChar, char closeChar)
        {
            int depth = 0;
            for (int i = open; i < s.Length; i++)
            {
                if (s[i] == '"')
                {
                    for (i++; i < s.Length && s[i] != '"'; i++)
                        if (s[i] == '\\') i++;
                    continue;
                }
                if (s[i] == openChar) depth++;
                else if (s[i] == closeChar && --depth == 0) return i;
            }
            throw new TemplateCompilationException("'" + openChar + "' at " + open + " is not closed.");
        }

        private static int FindTopLevel(string e, string op)
        {
            int depth = 0;
            for (int i = 0; i <= e.Length - op.Length; i++)
            {
                char c = e[i];
                if (c == '"') { for (i++; i < e.Length && e[i] != '"'; i++) if (e[i] == '\\') i++; continue; }
                if (c == '(' || c == '[') depth++;
                else if (c == ')' || c == ']') depth--;
                else if (depth == 0 && string.CompareOrdinal(e, i, op, 0, op.Length) == 0)
                {
                    bool partOfLonger = op.Length == 1 && i + 1 < e.Length && e[i + 1] == '=';
                    bool afterBang = (op == "=" ) || (op.Length == 1 && i > 0 && (e[i - 1] == '!' || e[i - 1] == '='));
                    if (!partOfLonger && !afterBang && i > 0) return i;
                }
            }
            return -1;
        }

        private static IEnumerable<string> SplitTopLevel(string args)
        {
            if (args.Trim().Length == 0) yield break;
            int depth = 0, start = 0;
            for (int i = 0; i < args.Length; i++)
            {
                char c = args[i];
                if (c == '"') { for (i++; i < args.Length && args[i] != '"'; i++) if (args[i] == '\\') i++; continue; }
                if (c == '(' || c == '[') depth++;
                else if (c == ')' || c == ']') depth--;
                else if (c == ',' && depth == 0) { yield return args.Substring(start, i - start); start = i + 1; }
            }
            yield return args.Substring(start);
        }

        private static int SkipSpace(string s, int i)
        {
            while (i < s.Length && char.IsWhiteSpace(s[i])) i++;
            return i;
        }

        private static void Expect(string s, int i, char c)
        {
            if (i >= s.Length || s[i] != c)
                throw new TemplateCompilationException("'" + c + "' expected at " + i + " of the template.");
        }
    }
}
