// Stand-in for the Palmthe GTA component library (Palmthe.Common.GTA, PalmCommon.GTA): the precast-component
// window hands a component and its part to it to open; the stand-in keeps what it was handed, in order.
using System.Collections.Generic;

namespace Palmthe.Common.GTA
{
    public static class Palmthe
    {
        public static class Excute
        {
            /// <summary>What was handed to Instanspection: the component and its part, in order.</summary>
            public static readonly List<object[]> Opened = new List<object[]>();

            /// <summary>Opens the part of the component (the stand-in notes them).</summary>
            public static void Instanspection(object component, object part)
            {
                Opened.Add(new[] { component, part });
            }
        }
    }
}

namespace PalmCommon
{
    public static class GTA
    {
        /// <summary>The model kind a precast component item is made of.</summary>
        public const string ModelType_Type = "预制构件";
    }
}
