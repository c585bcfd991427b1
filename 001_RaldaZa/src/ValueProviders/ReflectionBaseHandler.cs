/*
 * Abstract base keeping a Type per instance and a static object, syncRoot, shared by all
 * subclasses; subclasses supply ResolveValue.
 */
using System;

namespace ValueProviders
{
    internal abstract class ReflectionBaseHandler
    {
        private static readonly object syncRoot;
        private readonly Type targetType;
        protected abstract object ResolveValue();
    }
}
