/*
 * Compiles a text match expression into a list of match items and tests sets of named values
 * against it. Compile peels tokens off the front of the expression using an ordered table of
 * regular expressions, and turns each token into a KvMatchItem, KvMatchItemFw or KvMatchItemBmFw.
 * The IsMatch methods then ask every item about the value found under its name, and any single
 * failure makes the whole match false. Compile, or New, has to run before any test, since the item
 * list is null until then.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    public class KvMatch
    {
        private List<IKvMatchItem> matchItems;

        /// <summary>
        /// A match compiled from exp (see Compile).
        /// </summary>
        public static KvMatch New(string exp)
        {
            KvMatch match = new KvMatch();
            match.Compile(exp);
            return match;
        }

        public void Compile(string exp)
        {
            // Full-width parentheses are turned into ASCII ones first, so the patterns in
            // GetMatchChar treat both forms alike.
            exp = exp.Replace("（", "(").Replace("）", ")");
            matchItems = new List<IKvMatchItem>();
            string ret;
            KvMatchKind retkind;

            // Each pass takes the token given by the first pattern that fits and removes that many
            // characters from the front. The loop ends when the text is empty or no pattern fits.
            while ((ret = this.GetMatchChar(exp, out retkind)) != null)
            {
                if (retkind == KvMatchKind.ItemFw1BmFw2)
                {
                    matchItems.Add(new KvMatchItemBmFw(ret, null));
                }
                else if (retkind == KvMatchKind.ItemFw1Fw2)
                {
                    // Example: "(a,b)" yields fw1 "a" and fw2 "b". A token that does not split
                    // into exactly two parts adds no item but is still consumed.
                    var lines = ret.TrimStart('(').TrimEnd(')').Split(',');
                    if (lines.Length == 2)
                        matchItems.Add(new KvMatchItemFw(lines[0], lines[1]));
                }
                else if (retkind == KvMatchKind.ItemFw1BmFw2Fw3)
                {
                    // Example: "x(y(z)" loses its last ')' and splits into "x", "y" and "z",
                    // giving fw1 "x" and fw2 "(z". Tokens with any other number of '(' add
                    // nothing.
                    var lines = ret.TrimEnd(')').Split('(');
                    if (lines.Length == 3)
                    {
                        matchItems.Add(new KvMatchItemBmFw(lines[0], string.Format("({0}", lines[2])));
                    }
                }
                else
                    matchItems.Add(new KvMatchItem { Kind = retkind, Name = ret, Value = null });
                exp = exp.Remove(0, ret.Length);
            }
            // Only plain KvMatchItem entries get a Value here, taken from DefaultValue.
            foreach (var rule in matchItems)
            {
                var item = rule as KvMatchItem;
                if (item != null)
                    item.Value = item.DefaultValue();
            }
        }

        /// <summary>
        /// Patterns are tried in order. A leading '*' is All, and a '(' group with one character
        /// after its comma is ItemFw1Fw2. A name followed by a '(' group running up to a ')' not
        /// preceded by a backslash is ItemFw1BmFw2Fw3. Otherwise the text up to the next '(', or
        /// failing that the rest of the text, is ItemFw1BmFw2. Null or empty text returns null,
        /// which ends Compile's loop.
        /// </summary>
        string GetMatchChar(string exp, out KvMatchKind kind)
        {
            kind = KvMatchKind.Item;
            if (string.IsNullOrEmpty(exp))
                return null;
            var regexps = new[]
            {
                new{Kind=KvMatchKind.All,Exp=  @"^\*"},
                new{Kind=KvMatchKind.ItemFw1Fw2,Exp=  @"^\([^\)\(]+,[^\)\(]{1}\)"},
                new{Kind=KvMatchKind.ItemFw1BmFw2Fw3,Exp=  @"^[^\(]+(?=\()\([^$]*?(?<!(\\))\)"},
                new{Kind=KvMatchKind.ItemFw1BmFw2,Exp=  @"^[^\(]+"},
                new{Kind=KvMatchKind.ItemFw1BmFw2,Exp=  @"^.+"},
            };

            foreach (var item in regexps)
            {
                var match = System.Text.RegularExpressions.Regex.Match(exp, item.Exp);
                if (match.Success)
                {
                    kind = item.Kind;
                    return match.Value;
                }
            }
            return null;
        }

        public bool IsMatch(IEnumerable<GcKeyValue> gcKeyValues, bool defalut = true)
        {
            // A name that is not among gcKeyValues is tested with null. When every item passes the
            // result is defalut, so passing false makes even a full match false.
            foreach (var matchItem in matchItems)
            {
                var found = gcKeyValues.FirstOrDefault(gcKeyValue => gcKeyValue.Name == matchItem.Name);
                if (!matchItem.IsMatch(found != null ? found.Value : null))
                    return false;
            }
            return defalut;
        }
        public bool IsMatch(IKvFinder finder,  bool defalut = true)
        {
            // Fw items are asked for through the pair fw1 and fw2 before the other items are
            // looked up by Name. KvMatchItemBmFw falls in the first group, since its base
            // constructor sets Kind to ItemFw1Fw2.
            var matches = matchItems.Where(x => x.Kind == KvMatchKind.ItemFw1Fw2);
            foreach (var matchItem in matches)
            {
                var value = finder.GetValue((matchItem as KvMatchItemFw)._fw1,(matchItem as KvMatchItemFw)._fw2);
                if (!matchItem.IsMatch(value))
                    return false;
            }
            matches = matchItems.Where(x => x.Kind != KvMatchKind.ItemFw1Fw2);
            foreach (var matchItem in matches)
            {
                {
                    var value = finder.GetValue(matchItem.Name);
                    if (!matchItem.IsMatch(value))
                        return false;
                }
            
            }
            return defalut;
        }

        /// <summary>
        /// Follows the same order as IsMatch(IKvFinder), but returns true when every item passes,
        /// with no default to pass in.
        /// </summary>
        public bool IsMatchAnalzeElement(IAnalzeElement obj)
        {
            var matches = matchItems.Where(x => x.Kind == KvMatchKind.ItemFw1Fw2);
            foreach (var matchItem in matches)
            {
                var value = obj.GetFwFieldValue((matchItem as KvMatchItemFw)._fw1, (matchItem as KvMatchItemFw)._fw2);
                if (!matchItem.IsMatch(value))
                    return false;
            }
            matches = matchItems.Where(x => x.Kind != KvMatchKind.ItemFw1Fw2);
            foreach (var matchItem in matches)
            {
                {
                    var value = obj.GetFieldValue(matchItem.Name);
                    if (!matchItem.IsMatch(value))
                        return false;
                }

            }
            return true;
        }

        public bool IsMatchObj(object obj, bool defalut = true)
        {
            // Public property values are read by reflection into a map keyed by property name.
            var mProperties = obj.GetType().GetProperties();
            var map=new Dictionary<string, object>();
            foreach (var mp in mProperties)
            {
                map.Add(mp.Name,mp.GetValue(obj,null));
            }
            foreach (var matchItem in matchItems)
            {
                    // An item whose Name is not a property of obj makes the whole match false. A
                    // null property value is compared as an empty string.
                    if (!map.ContainsKey(matchItem.Name))
                    {
                        return false;
                    }
                    if (!matchItem.IsMatch(map[matchItem.Name] != null ? map[matchItem.Name].ToString() : string.Empty))
                        return false;
                
            }
            return defalut;
        }
    }
    public class KvMatchItem : IKvMatchItem
    {
        string _value;
        public string Name { get; set; }
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }
        public KvMatchKind Kind { get; set; }
        /// <summary>
        /// Example: Item with Value "12" gives "12", and with "ab" gives "'ab'"; Like with "ab"
        /// gives "'ab%'". Kinds not listed, In among them, throw.
        /// </summary>
        public string DefaultValue()
        {
            if (Kind == KvMatchKind.Item)
            {
                int i = 0;
                var success = Int32.TryParse(Value, out i);
                if (success) return Value;
                else
                    return string.Format("'{0}'", Value);
            }
            else if (Kind == KvMatchKind.NotItem)
            {
                int i = 0;
                var success = Int32.TryParse(Value, out i);
                if (success) return Value;
                else
                    return string.Format("'{0}'", Value);
            }
            else if (Kind == KvMatchKind.Like)
            {
                return string.Format("'{0}%'", Value);
            }
            else if (Kind == KvMatchKind.All)
            {
                return string.Format("'%'", Value);
            }
            else if (Kind == KvMatchKind.GreaterThanOrEq)
            {
                return string.Format("'{0}'", Value);
            }
            else if (Kind == KvMatchKind.LessThen)
            {
                return string.Format("'{0}'", Value);
            }
            else if (Kind == KvMatchKind.ItemFw1Fw2)
            {
                return Value;
            }
            else if (Kind == KvMatchKind.Eq)
            {
                return Value;
            }
            throw new Exception("未识别的类型");
        }

        double? _fValue;
        string[] _CValues;
        /// <summary>
        /// Item and NotItem compare text ignoring case, and Like tests whether value starts with
        /// Value. The numeric kinds compare parsed numbers, and a value that does not parse never
        /// matches.
        /// </summary>
        private bool IsEqValue(string value)
        {
            switch (Kind)
            {
                case KvMatchKind.Item:
                    return string.Equals(Value, value, StringComparison.OrdinalIgnoreCase);
                case KvMatchKind.NotItem:
                    return !string.Equals(Value, value, StringComparison.OrdinalIgnoreCase);
                case KvMatchKind.Like:
                    return string.IsNullOrEmpty(value) ? false : value.StartsWith(Value, StringComparison.OrdinalIgnoreCase);
                case KvMatchKind.GreaterThanOrEq:
                    // Value is parsed only on the first numeric comparison and kept in _fValue,
                    // with 0 when it does not parse. The kept number is used from then on.
                    if (!_fValue.HasValue)
                    {
                        double v;
                        _fValue = double.TryParse(Value, out v) ? v : 0;
                    }
                    double fValue;
                    return double.TryParse(value, out fValue) ? (fValue >= _fValue.Value) : false;
                case KvMatchKind.LessThen:
                    if (!_fValue.HasValue)
                    {
                        double v;
                        _fValue = double.TryParse(Value, out v) ? v : 0;
                    }
                    return double.TryParse(value, out fValue) ? (fValue < _fValue.Value) : false;
                case KvMatchKind.Eq:
                    if (!_fValue.HasValue)
                    {
                        double v;
                        _fValue = double.TryParse(Value, out v) ? v : 0;
                    }
                    return double.TryParse(value, out fValue) ? (fValue == _fValue.Value) : false;
            }
            throw new Exception("未定义的类型");
        }
        /// <summary>
        /// All matches anything, the Fw kind uses the numeric equality alone, and every kind not
        /// handled here goes to IsEqValue.
        /// </summary>
        public bool IsMatch(string value)
        {
            if (Kind == KvMatchKind.All)
                return true;
            else if (Kind == KvMatchKind.Eq)
            {
                // Both the value tested and the number 1 must equal Value, so an Eq item can only
                // match when its Value parses to 1. Example: Value "1" accepts "1.0" and rejects
                // "2".
                if (IsEqValue(value) && IsEqValue("1")) return true;
                return false;
            }
            else if (Kind == KvMatchKind.ItemFw1Fw2)
            {
                return IsEqValue(value);
            }
            else if (Kind == KvMatchKind.In)
            {
                if (_CValues == null)
                {
                    // Value is split on commas once and kept, and a null Value gives one empty
                    // piece. Example: "a,B" accepts "b" but not "c", and any "*" piece accepts
                    // everything.
                    _CValues = (Value ?? string.Empty).Split(',');
                }
                if (_CValues.Contains("*"))
                    return true;
                foreach (var vs in _CValues)
                {
                    if (string.Equals(value, vs, StringComparison.OrdinalIgnoreCase))
                        return true;
                }
                return false;
            }
            return IsEqValue(value);
        }

    }
    /// <summary>
    /// Matches every value and offers no default.
    /// </summary>
    public class KvMatchItemAll : IKvMatchItem
    {
        public bool IsMatch(string value)
        {
            return true;
        }
        public string DefaultValue()
        {
            return null;
        }

        public string Name { get; set; }

        public KvMatchKind Kind { get; set; }
    }
    public class KvMatchItemFw : IKvMatchItem
    {
        internal string _fw1, _fw2;

        /// <summary>
        /// Both parts are trimmed, and Name is a new GUID text for each item, so no two such items
        /// share a name.
        /// </summary>
        public KvMatchItemFw(string fw1,string fw2)
        {
            Kind = KvMatchKind.ItemFw1Fw2;
            _fw1 = fw1.Trim();
            _fw2 = fw2.Trim();
            Name = Guid.NewGuid().ToString("N");
        }

        public virtual bool IsMatch(string value)
        {
            // Matches only when value parses to a number equal to 1, through an Eq rule whose
            // Value is "1". Example: "1" and "1.00" match; "0" and "yes" do not.
            var rule = new KvMatchItem() { Kind = KvMatchKind.Eq, Value = DefaultValue() };
            return rule.IsMatch(value);
        }

        public string DefaultValue()
        {
            return  "1";
        }

        KvMatchKind _kind;
        public KvMatchKind Kind
        {
            get { return _kind; }
            set { _kind = value; }
        }

        string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
    }

    public partial class KvMatchItemBmFw : KvMatchItemFw
    {
        public KvMatchItemBmFw(string fw1, string fw2)
            : base(fw1, fw2)
        {
        }

        /// <summary>
        /// Adds no test of its own; it matches exactly as KvMatchItemFw does.
        /// </summary>
        public override bool IsMatch(string value)
        {
            return base.IsMatch(value);
        }
    }
}
