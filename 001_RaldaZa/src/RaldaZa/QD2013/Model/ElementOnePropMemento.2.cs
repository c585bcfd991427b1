/*
 * A serializable ElementMemento holding one property name and its old value as object.
 */
using System;
using Newtonsoft.Json;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public class ElementOnePropMemento : ElementMemento
    {
        private object oldValue;
        private string propName;
    }
}
