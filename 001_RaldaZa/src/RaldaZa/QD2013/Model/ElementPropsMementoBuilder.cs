/*
 * Takes a snapshot of an element's property values and later turns the values that changed since
 * then into one ElementPropsMemento2 holding the old values. The order is fixed: the constructor
 * records the values, the caller changes the element, then GenMemento compares. Which properties
 * count comes from the props class that matches the element's runtime type.
 */
using System;
using System.Collections.Generic;
using System.Linq;



namespace RaldaZa.QD2013.Model
{
    public class ElementPropsMementoBuilder:IDisposable
    {
        private Element _element;
        private Dictionary<string, Object> _propValues;

        public ElementPropsMementoBuilder(Element element)
        {
            _element = element;

            // XmItem, ZhItem and JeItem keep their auto-implemented values; any other element its
            // plain values (OtherElementProps).
            if (_element is XmItem)
            {
                // Keys are the property names from PTypes. Values are read through
                // GetPropertyValue at this moment, so the builder must be created before the
                // change.
                _propValues = new XmItemProps((XmItem) _element).PTypes.ToDictionary(p => p.Key, p => _element.GetPropertyValue(p.Key));
            }
            else if (_element is ZhItem)
            {
                _propValues = new ZhItemProps((ZhItem)_element).PTypes.ToDictionary(p => p.Key, p => _element.GetPropertyValue(p.Key));
            }
            else if (_element is JeItem)
            {
                _propValues = new JeItemProps((JeItem)_element).PTypes.ToDictionary(p => p.Key, p => _element.GetPropertyValue(p.Key));
            }
            else
            {
                _propValues = new OtherElementProps(_element).PTypes.ToDictionary(p => p.Key, p => _element.GetPropertyValue(p.Key));
            }
        }

        public void Dispose()
        {
        }

        public IMemento GenMemento()
        {
            if (_element is XmItem)
            {
                // Dw is never recorded for these three kinds. object.Equals compares boxed values
                // and treats two nulls as equal. Example: if Mc went from A to B and Dw changed
                // too, the memento holds only Mc with the value A.
                var propValues = new XmItemProps((XmItem) _element).PTypes
                    .Where(p => p.Key != "Dw" && !Equals(_propValues[p.Key], _element.GetPropertyValue(p.Key)))
                    .ToDictionary(p => p.Key, p => _propValues[p.Key]);
                // Returns null, not an empty memento, when nothing changed, so callers must allow
                // for null.
                if (propValues.Count == 0) return null;
                return
                    new ElementPropsMemento2(_element, propValues);
            }
            
            if (_element is ZhItem)
            {
                var propValues = new ZhItemProps((ZhItem)_element).PTypes
                    .Where(p => p.Key != "Dw" && !Equals(_propValues[p.Key], _element.GetPropertyValue(p.Key)))
                    .ToDictionary(p => p.Key, p => _propValues[p.Key]);
                if (propValues.Count == 0) return null;
                return
                    new ElementPropsMemento2(_element, propValues);
            }
            
            if (_element is JeItem)
            {
                var propValues = new JeItemProps((JeItem)_element).PTypes
                    .Where(p => p.Key != "Dw" && !Equals(_propValues[p.Key], _element.GetPropertyValue(p.Key)))
                    .ToDictionary(p => p.Key, p => _propValues[p.Key]);
                if (propValues.Count == 0) return null;
                return
                    new ElementPropsMemento2(_element, propValues);
            }

            // Other elements compare every snapshotted key, Dw included.
            var changed = _propValues.Where(p => !Equals(p.Value, _element.GetPropertyValue(p.Key))).ToDictionary(p => p.Key, p => p.Value);
            return changed.Count == 0 ? null : new ElementPropsMemento2(_element, changed);
        }
    }
}
