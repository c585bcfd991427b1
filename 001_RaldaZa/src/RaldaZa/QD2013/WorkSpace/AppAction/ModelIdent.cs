namespace RaldaZa.QD2013.Base
{
    /// <summary>
    /// Names an element of a project: its kind (XmItem, HlItem, ...) and its ident.
    /// </summary>
    public class ModelIdent
    {
        public ModelIdent(string itemType, string ident)
        {
            ItemType = itemType;
            Ident = ident;
        }

        public string ItemType { get; private set; }

        public string Ident { get; private set; }
    }

    /// <summary>
    /// The arguments an application command was started with.
    /// </summary>
    public class ActionArgument
    {
        public ActionArgument(params string[] args)
        {
            Args = args ?? new string[0];
        }

        public string[] Args { get; private set; }
    }
}
