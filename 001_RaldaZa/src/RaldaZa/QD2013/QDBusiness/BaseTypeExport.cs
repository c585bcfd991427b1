/*
 * Abstract exporter, generic over an ExportOption type, whose subclasses each implement
 * ExportToFile to write a workspace to the named file.
 */
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.QDCommon;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QDBusiness
{
    public abstract class BaseTypeExport<TOption> where TOption : ExportOption
    {
        private TOption _option;

        public abstract void ExportToFile(IDocumentWorkspace workspace, string filename);

    }


}
