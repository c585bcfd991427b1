namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A bill item (清单) that 材料指引 makes for a material; Flag 1 marks one that is not offered.
    /// </summary>
    public class Qdgc : XmItem
    {
        public Qdgc()
        {
            this.Type = "清单";
        }
    }
}
