/*
 * Declares an XML serializer that holds four string settings and a settable ContentType, with a
 * private static default instance; CS1591 missing-documentation warnings are switched off for the
 * file.
 */
#pragma warning disable CS1591
namespace RaldaZa.Framework.Core.Http.Serializers
{
    using RaldaZa.Framework.Core.Http.Serialization;
    using RaldaZa.Framework.Core.Http.Serialization.Xml;
    using System.Diagnostics;

    public class XmlSerializer : IXmlSerializer, ISerializer, IWithRootElement
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string firstSetting;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string secondSetting;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string thirdSetting;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string fourthSetting;
        /// <summary>
        /// This field is private, unlike the deserializer's internal default, so only this class
        /// can reach it.
        /// </summary>
        private static XmlSerializer defaultInstance;

        public string ContentType { get; set; }
    }
}
#pragma warning restore CS1591
