using RaldaZa.Framework.Core;
using System;

namespace RaldaZa.QD2013
{
    public partial class AppWait : IAppWait, IDisposable
    {
    }
}
