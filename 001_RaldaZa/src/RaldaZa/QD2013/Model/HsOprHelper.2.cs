/*
 * Holds the operation list Oprs; OprCount reports its Count.
 */
using System;

namespace RaldaZa.QD2013.Model
{
    public partial class HsOprHelper : IDisposable
    {
        public int OprCount
        {
            get { return this.Oprs.Count; }
        }
        public HsOprList Oprs;
    }
}
