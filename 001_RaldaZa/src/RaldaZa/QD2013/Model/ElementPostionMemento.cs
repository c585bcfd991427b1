using System;
using Newtonsoft.Json;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Undo record for an element's position within its list.
    /// </summary>
    [Serializable]
    public class ElementPostionMemento : ElementMemento
    {
        private int position;
    }
}
