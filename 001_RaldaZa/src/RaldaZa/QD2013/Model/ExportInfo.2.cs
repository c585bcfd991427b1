/*
 * A sealed, serializable ImExportBaseInfo subclass that adds no members of its own.
 */
using System;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public sealed class ExportInfo : ImExportBaseInfo
    {
    }
}
