namespace RaldaZa.Framework.AppManager
{
    /// <summary>
    /// The branches that issue licences, with the code a licence carries as YcCode.
    /// </summary>
    public class enumFenbanCode
    {
        public static readonly enumFenbanCode 孔UI郑州分UI制作 = new enumFenbanCode(4101m);

        private enumFenbanCode(decimal value)
        {
            DecimalValue = value;
        }

        public decimal DecimalValue { get; private set; }
    }
}
