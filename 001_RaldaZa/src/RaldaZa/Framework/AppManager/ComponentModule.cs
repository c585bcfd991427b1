using System;
using System.Collections.Generic;
using System.Windows.Forms;

using RaldaZa.Framework.UIInterface;

namespace RaldaZa.Framework.AppManager
{
    /// <summary>
    /// Creates each component from its class name among the loaded assemblies and keeps it under
    /// its protocol name. A class that is not present gives null and nothing is kept.
    /// </summary>
    public class ComponentModule : IComponentModule
    {
        private readonly Dictionary<String, Object> _components = new Dictionary<String, Object>();

        public Object LoadComponent(ComponentDescriptor descriptor, bool showUI)
        {
            Object component;
            if (_components.TryGetValue(descriptor.ProtocalName, out component))
                return component;

            Type type = null;
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = assembly.GetType(descriptor.ClassName, false);
                if (type != null)
                    break;
            }
            if (type == null)
                return null;

            component = Activator.CreateInstance(type);
            _components[descriptor.ProtocalName] = component;

            var form = component as Form;
            if (showUI && form != null)
            {
                form.TopMost = descriptor.ShowUIType == ShowUIType.Top;
                form.Show();
            }
            return component;
        }
    }
}
