namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// A pair of values shown as one row (a library code and its name).
    /// </summary>
    public class ValuePair<T1, T2>
    {
        public ValuePair(T1 item1, T2 item2)
        {
            Item1 = item1;
            Item2 = item2;
        }

        public T1 Item1 { get; private set; }

        public T2 Item2 { get; private set; }
    }
}
