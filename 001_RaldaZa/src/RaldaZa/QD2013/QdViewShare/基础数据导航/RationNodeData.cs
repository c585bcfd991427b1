namespace RaldaZa.QD2013.QdViewShare.基础数据导航
{
    /// <summary>
    /// What a ration tree node carries: the ration's number.
    /// </summary>
    public class RationNodeData
    {
        public string Bh { get; set; }
    }
}
