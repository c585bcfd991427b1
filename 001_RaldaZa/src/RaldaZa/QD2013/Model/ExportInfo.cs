/*
 * An import/export record on the export side, with no members beyond its base.
 */
using System;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public sealed class ExportInfo : ImExportBaseInfo
    {
        public ExportInfo() : base()
        {
        }

        public ExportInfo(object owner) : base(owner)
        {
        }

    }
}
