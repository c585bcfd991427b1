using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Forms
{
    /// <summary>
    /// A ration to insert with the same-ration navigation: the ration (De) and the entry it follows (RelMem).
    /// </summary>
    public class DeMachineMemento : XmItem
    {
        public XmItem De { get; set; }

        public DeMachineMemento RelMem { get; set; }
    }
}
