using System;

namespace RaldaZa.Framework.AppManager
{
    /// <summary>
    /// Loads the components of the application by descriptor.
    /// </summary>
    public interface IComponentModule
    {
        Object LoadComponent(ComponentDescriptor descriptor, bool showUI);
    }
}
