using System;

using RaldaZa.Framework.UIInterface;

namespace RaldaZa.Framework.AppManager
{
    /// <summary>
    /// Names a component for IComponentModule: the protocol it answers to, a display name and the
    /// full name of the class that implements it.
    /// </summary>
    public class ComponentDescriptor
    {
        public String ProtocalName { get; set; }

        public String Name { get; set; }

        public String ClassName { get; set; }

        public ShowUIType ShowUIType { get; set; }
    }
}
