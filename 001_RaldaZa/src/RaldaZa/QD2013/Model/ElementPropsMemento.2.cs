/*
 * A serializable ElementMemento holding a dictionary from string keys to object values.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public class ElementPropsMemento : ElementMemento
    {
        private Dictionary<string, object> propValues;
    }
}
