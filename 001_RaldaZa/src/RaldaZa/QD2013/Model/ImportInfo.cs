/*
 * An import/export record on the import side, with no members beyond its base.
 */
using System;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public sealed class ImportInfo : ImExportBaseInfo
    {
        public ImportInfo() : base()
        {

        }

        public ImportInfo(object owner) : base(owner)
        {
        }
    }
}
