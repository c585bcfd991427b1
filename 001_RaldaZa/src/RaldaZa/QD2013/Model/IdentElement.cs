/*
 * Adds no state of its own to Element: both constructors pass straight to the base ones, and
 * OnItemAdded only calls the base handler.
 */
using System;
using System.Runtime.CompilerServices;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public class IdentElement : Element
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IdentElement() : base()
        { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IdentElement(object owner) : base(owner)
        { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnItemAdded()
        {          
            base.OnItemAdded();
        }
    }
}
