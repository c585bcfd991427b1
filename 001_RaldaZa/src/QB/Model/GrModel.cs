namespace QB.Model
{
    /// <summary>
    /// A wage (工日单价) read from the wage file: its name and the prices of its first three ranks.
    /// </summary>
    public class GrModel
    {
        public string GrName { get; set; }

        public double GrJeOne { get; set; }

        public double GrJeTwo { get; set; }

        public double GrJeThree { get; set; }
    }
}
