namespace RaldaZa.UIControl
{
    /// <summary>
    /// An entry of a list column's drop-down (SetSuperColumn): the text shown and the value it stands for.
    /// </summary>
    public class ComListBoxItem
    {
        public ComListBoxItem(string text, string value)
        {
            Text = text;
            Value = value;
        }

        public string Text { get; private set; }

        public string Value { get; private set; }

        public override string ToString()
        {
            return Text;
        }

        public override bool Equals(object obj)
        {
            ComListBoxItem other = obj as ComListBoxItem;
            return other != null && other.Value == Value;
        }

        public override int GetHashCode()
        {
            return Value == null ? 0 : Value.GetHashCode();
        }
    }
}
