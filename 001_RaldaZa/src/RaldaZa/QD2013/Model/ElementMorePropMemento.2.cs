/*
 * A serializable ElementMemento holding a list of KeyValueRecord items alongside a sequence of
 * property names.
 */
using System;
using System.Collections.Generic;
using DataModels;
using Newtonsoft.Json;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public class ElementMorePropMemento : ElementMemento
    {
        private List<KeyValueRecord> propItems;
        private IEnumerable<string> propNames;
    }
}
