/*
 * A serializable ElementMemento that keeps an int index and an IElementList reference.
 */
using System;
using Newtonsoft.Json;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public class ElementDeleteMemento : ElementMemento
    {
        private int index;
        private IElementList ownerList;
    }
}
