using System;

using RaldaZa.Framework.Core;

namespace RaldaZa.Framework.AppManager.Security
{
    /// <summary>
    /// The rules that keep protected files out of the lists a client shows.
    /// </summary>
    public interface IRcCryptListLimit
    {
        void RegAddFilter(Func<IRcCryptInfo, bool> filter);
    }
}
