// Stands in for the stepwise trial calculation (分层分步试算) of the ProjectLX calculation library: it keeps whether the
// trial data (送审) and the control price trial data (控制价) are made; making one marks it made, clearing it unmarks it.
namespace ProjectLX.Caculate.GLJ
{
    public static class PretrialControlPrice
    {
        /// <summary>The trial data is made.</summary>
        public static bool HasSqInfo { get; private set; }

        /// <summary>The control price trial data is made.</summary>
        public static bool HasKzjInfo { get; private set; }

        public static void GenerateSqInfo()
        {
            HasSqInfo = true;
        }

        public static void GenerateKzjInfo()
        {
            HasKzjInfo = true;
        }

        public static void ClearSqData()
        {
            HasSqInfo = false;
        }

        public static void ClearKzjData()
        {
            HasKzjInfo = false;
        }
    }
}
