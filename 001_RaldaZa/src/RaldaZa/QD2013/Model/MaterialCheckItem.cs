namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A checked price of a material (材料明细): its source and price.
    /// </summary>
    public class MaterialCheckItem
    {
        public string Source { get; set; }

        public double Dj { get; set; }
    }
}
