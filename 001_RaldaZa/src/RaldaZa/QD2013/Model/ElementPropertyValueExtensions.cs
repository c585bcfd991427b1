using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using RaldaZa.Framework.Model.API;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Values an element keeps by property, named through the property itself
    /// (this.GetPropertyValue(x => x.MC, "")). Each element has its own set; a property never set
    /// reads as the given default.
    /// </summary>
    public static class ElementPropertyValueExtensions
    {
        private static readonly ConditionalWeakTable<Element, Dictionary<string, object>> values =
            new ConditionalWeakTable<Element, Dictionary<string, object>>();

        public static TValue GetPropertyValue<TElement, TValue>(this TElement element, Expression<Func<TElement, TValue>> property, TValue defaultValue) where TElement : Element
        {
            object value;
            if (values.GetOrCreateValue(element).TryGetValue(QReflector.GetProperyByMember(property).Name, out value))
            {
                return (TValue)value;
            }
            return defaultValue;
        }

        public static void SetPropertyValue<TElement, TValue>(this TElement element, Expression<Func<TElement, TValue>> property, TValue value) where TElement : Element
        {
            values.GetOrCreateValue(element)[QReflector.GetProperyByMember(property).Name] = value;
        }
    }
}
