/*
 * A partial, disposable helper holding an HLItem and an internal, read-only HlHsExpList.
 */
using System;

namespace RaldaZa.QD2013.Model
{
    public partial class HlHsExpHelper : IDisposable
    {
        private HLItem hlItem;
        internal readonly HlHsExpList expList;
    }
}
