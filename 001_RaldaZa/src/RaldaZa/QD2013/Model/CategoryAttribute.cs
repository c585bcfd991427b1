/*
 * Attribute, allowed on any target, that tags code with a BuiltInCategory and an ElementType, both
 * fixed by the constructor and read-only afterwards.
 */
using System;

namespace RaldaZa.QD2013.Model
{
    [AttributeUsage(AttributeTargets.All)]
    public class CategoryAttribute : Attribute
    {
        public BuiltInCategory Category
        {
            get;
            private set;
        }

        public ElementType Type
        {
            get;
            private set;
        }

        public CategoryAttribute(BuiltInCategory category, ElementType type)
        {
            this.Category = category;
            this.Type = type;
        }
    }
}
