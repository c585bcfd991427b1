/*
 * Collects IRcCryptInfo predicates; RegAddFilter appends under a lock on the list, so concurrent
 * registrations don't interfere, and duplicates are kept.
 */
using System;
using System.Collections.Generic;

using RaldaZa.Framework.Core;

namespace RaldaZa.Framework.AppManager.Security
{
    public class RcCryptListLimit : IRcCryptListLimit
    {
        private readonly List<Func<IRcCryptInfo, bool>> _filters = new List<Func<IRcCryptInfo, bool>>();

        public void RegAddFilter(Func<IRcCryptInfo, bool> filter)
        {
            lock (_filters)
            {
                _filters.Add(filter);
            }
        }
    }
}
