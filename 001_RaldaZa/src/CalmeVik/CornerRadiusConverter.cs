/*
 * Converts CornerRadius values for designers and property grids. An int becomes a uniform radius,
 * a CornerRadius becomes its ToString text, and every other case goes to the expandable base
 * converter. Because instance creation is supported, a grid edit of one corner builds a fresh
 * CornerRadius from all four values.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;

namespace CalmeVik;

public class CornerRadiusConverter : ExpandableObjectConverter
{
    public override bool CanConvertFrom(ITypeDescriptorContext? context, Type sourceType)
    {
        if (sourceType == typeof(int))
        {
            return true;
        }
        return base.CanConvertFrom(context, sourceType);
    }

    /// <summary>
    /// Negative ints are clamped to 0 by the CornerRadius constructor, so -4 converts to an
    /// all-zero radius.
    /// </summary>
    public override object? ConvertFrom(ITypeDescriptorContext? context, CultureInfo? culture, object value)
    {
        if (value is int radius)
        {
            return new CornerRadius(radius);
        }
        return base.ConvertFrom(context, culture, value);
    }

    public override bool CanConvertTo(ITypeDescriptorContext? context, Type? destinationType)
    {
        if (destinationType == typeof(string))
        {
            return true;
        }
        return base.CanConvertTo(context, destinationType);
    }

    public override object? ConvertTo(ITypeDescriptorContext? context, CultureInfo? culture, object? value, Type? destinationType)
    {
        if (destinationType == typeof(string) && value is CornerRadius cornerRadius)
        {
            return cornerRadius.ToString();
        }
        return base.ConvertTo(context, culture, value, destinationType);
    }

    public override bool GetCreateInstanceSupported(ITypeDescriptorContext? context)
    {
        return true;
    }

    /// <summary>
    /// Each of the four corner entries must be a boxed int, or the unboxing cast throws; the values
    /// pass through the four-argument constructor, so negatives become 0.
    /// </summary>
    public override object? CreateInstance(ITypeDescriptorContext? context, IDictionary propertyValues)
    {
        return new CornerRadius((int)propertyValues["TopLeft"], (int)propertyValues["TopRight"], (int)propertyValues["BottomRight"], (int)propertyValues["BottomLeft"]);
    }
}
