/*
 * Compares DynamicObject instances through the AbstractDynamicObjectsComprer base.
 */
using System;

namespace QB.Fx.Comparer.CustomComparers
{
    using System.Dynamic;

    internal class DynamicObjectComparer : AbstractDynamicObjectsComprer<DynamicObject>
    {
        private class FakeGetMemberBinder : GetMemberBinder
        {
            public FakeGetMemberBinder(string name, bool ignoreCase) : base(name, ignoreCase)
            {
            }

            /// <summary>
            /// Any fallback throws NotSupportedException; this binder only carries a member name
            /// and a case setting.
            /// </summary>
            public override DynamicMetaObject FallbackGetMember(DynamicMetaObject target, DynamicMetaObject errorSuggestion)
            {
                throw new NotSupportedException();
            }
        }
    }
}
