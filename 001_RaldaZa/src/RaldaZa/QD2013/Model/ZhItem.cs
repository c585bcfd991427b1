namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// An element kind whose property changes the undo part records like an XmItem's
    /// (ElementPropsMementoBuilder, MementoMonitorVistor.NotifyElementChangedValue). Nothing in the
    /// tree creates one yet.
    /// </summary>
    public class ZhItem : Element
    {
    }

    /// <summary>
    /// An element kind whose property changes the undo part records like an XmItem's
    /// (ElementPropsMementoBuilder, MementoMonitorVistor.NotifyElementChangedValue). Nothing in the
    /// tree creates one yet.
    /// </summary>
    public class JeItem : Element
    {
    }
}
