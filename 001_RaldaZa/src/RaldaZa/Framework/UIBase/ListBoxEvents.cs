using System;

namespace RaldaZa.Framework.UIBase
{
    /// <summary>
    /// A message a <see cref="ListBoxList"/> holds, one per line of the list box.
    /// </summary>
    public class ParseMessageEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Tells that a message was added at the end of a <see cref="ListBoxList"/>.
    /// </summary>
    public delegate void AddedEventHandler(object sender, ParseMessageEventArgs item);

    /// <summary>
    /// Tells that a message was inserted into a <see cref="ListBoxList"/> at an index.
    /// </summary>
    public delegate void InsertEventHandler(object sender, int index, ParseMessageEventArgs item);

    /// <summary>
    /// Tells that a sub item of a <see cref="ListViewEx"/> was clicked or begins editing.
    /// </summary>
    public delegate void SubItemEventHandler(object sender, SubItemEventArgs e);

    /// <summary>
    /// Tells that editing a sub item of a <see cref="ListViewEx"/> ended.
    /// </summary>
    public delegate void SubItemEndEditingEventHandler(object sender, SubItemEndEditingEventArgs e);
}
