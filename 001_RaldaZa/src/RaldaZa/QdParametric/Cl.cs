/*
 * Holds one material row (code, name, spec, unit, price and an untyped item) with the Qdbh it
 * belongs to.
 */
namespace RaldaZa.QdParametric
{
    public class Cl
    {
        public string ClBh { get; set; }
        public string ClMc { get; set; }
        public string ClGg { get; set; }
        public string ClDw { get; set; }
        public double ClDj { get; set; }

        public object ClItem { get; set; }

        public override string ToString()
        {
            // Fields are separated by two spaces and the price always shows two decimals, e.g. 3.5
            // prints as "3.50"; a null field prints as empty text.
            var bj = string.Format("{0}  {1}  {2}  {3}  {4:f2}", ClBh, ClMc, ClGg, ClDw, ClDj);

            return bj;
        }

        /// <summary>
        /// 所属清单的编码
        /// </summary>
        public string Qdbh { get; set; }
    }
}
