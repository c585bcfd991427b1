// Stands in for DevExpress.Utils.ToolboxTabNameAttribute of the DevExpress library: names the Visual Studio
// toolbox tab a control is listed under (design time only).
using System;

namespace DevExpress.Utils
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ToolboxTabNameAttribute : Attribute
    {
        public ToolboxTabNameAttribute(string tabName)
        {
            TabName = tabName;
        }

        public string TabName { get; }
    }
}
