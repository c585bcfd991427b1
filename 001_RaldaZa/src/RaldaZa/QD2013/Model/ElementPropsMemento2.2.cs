/*
 * A second serializable ElementMemento with the same string-to-object dictionary field.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public class ElementPropsMemento2 : ElementMemento
    {
        private Dictionary<string, object> propValues;
    }
}
