namespace RaldaZa.QD2013
{
    /// <summary>
    /// Adds nothing; has all of XmSelectionHelper's behaviour under its own type.
    /// </summary>
    public class XmSelector : XmSelectionHelper
    {
        public XmSelector()
        {
        }
    }
}
