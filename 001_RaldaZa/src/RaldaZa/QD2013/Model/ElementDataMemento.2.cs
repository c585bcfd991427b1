/*
 * A serializable ElementMemento that keeps its data in a MemoryStream field.
 */
using System;
using System.IO;
using Newtonsoft.Json;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public class ElementDataMemento : ElementMemento
    {
        private MemoryStream dataStream;
    }
}
