/*
 * A disposable builder holding an Element and a dictionary from string keys to object values.
 */
using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    public class ElementPropsMementoBuilder : IDisposable
    {
        private Element element;
        private Dictionary<string, object> propValues;
    }
}
