namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Forms
{
    /// <summary>
    /// A unit of measure of a ration line.
    /// </summary>
    public class Unit
    {
        public string Name { get; set; }
    }
}
