/*
 * One conversion row: a factor Value that converts unit Dw1 into unit Dw2.
 */
namespace RaldaZa.QdParametric
{
    public class UnitItem
    {
        public string Dw1 { get; set; }
        public string Dw2 { get; set; }
        public double Value { get; set; }
    }
}
