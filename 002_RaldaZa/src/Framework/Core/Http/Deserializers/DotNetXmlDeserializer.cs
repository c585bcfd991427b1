#pragma warning disable CS1591
#pragma warning disable RCS1036
#pragma warning disable RCS1018
namespace RaldaZa.Framework.Core.Http.Deserializers
{
    using RaldaZa.Framework.Core.Http.Serialization;
    using RaldaZa.Framework.Core.Http.Serialization.Xml;
    using System.Diagnostics;
    using System.Text;

    public class DotNetXmlDeserializer : IXmlDeserializer, IDeserializer, IWithRootElement
    {
        /// <summary>
        /// The DebuggerBrowsable attribute hides this field from debugger variable windows, as it
        /// does for the three settings below.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Encoding encoding;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string firstSetting;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string secondSetting;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string thirdSetting;
        internal static DotNetXmlDeserializer defaultInstance;

        public string RootElement { get; set; }
    }
}
#pragma warning restore RCS1018
#pragma warning restore RCS1036
#pragma warning restore CS1591
