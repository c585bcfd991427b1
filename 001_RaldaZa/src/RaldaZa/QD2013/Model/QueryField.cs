using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A column a catalog query names (GcCatalog._.父级ID, XmItem._.序号): comparing it with a value makes the condition.
    /// </summary>
    public class QueryField
    {
        public QueryField(string name)
        {
            this.Name = name;
        }

        public string Name { get; private set; }

        public static QueryCondition operator ==(QueryField field, int value)
        {
            return new QueryCondition(field.Name, value, false);
        }

        public static QueryCondition operator !=(QueryField field, int value)
        {
            return new QueryCondition(field.Name, value, true);
        }

        public override bool Equals(object obj)
        {
            return ReferenceEquals(this, obj);
        }

        public override int GetHashCode()
        {
            return this.Name.GetHashCode();
        }
    }

    /// <summary>
    /// A column compared with a value: a catalog meets it when its column holds the value (or, negated, does not).
    /// </summary>
    public class QueryCondition
    {
        public QueryCondition(string name, int value, bool negated)
        {
            this.Name = name;
            this.Value = value;
            this.Negated = negated;
        }

        public string Name { get; private set; }
        public int Value { get; private set; }
        public bool Negated { get; private set; }

        public bool Matches(int actual)
        {
            return (actual == this.Value) != this.Negated;
        }
    }
}
