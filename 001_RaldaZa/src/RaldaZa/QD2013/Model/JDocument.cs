/*
 * Serializable document type that adds nothing to JDocumentBase.
 */
using System;

using RaldaZa.Framework;

using RaldaZa.QD2013.Model.工具类;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public class JDocument : JDocumentBase
    {
    }
}
