/*
 * Event argument type that carries no data beyond EventArgs.
 */
using System;
using System.Runtime.InteropServices;

namespace QB.Core.Controllers
{
    [ComVisible(false)]
    public class ProjectSettingsEventArgs : EventArgs
    {
        public ProjectSettingsEventArgs()
        {
        }
    }
}
