/*
 * Abstract XML handler base specializing HandlerBase for IXml hosts and IXmlHandler handlers.
 */
using System;
using RaldaZa.Framework.Core.Serialization.Interface;

namespace RaldaZa.Framework.Core.Serialization.Xml
{
    public abstract class XmlHandlerBase : HandlerBase<IXml, IXmlHandler>, IXmlHandler, IHandler<IXml>,
        IComparable<IHandler<IXml>>
    {
    }
}
