/*
 * Derives from FjDzTranf and implements IFjDzTranf, adding no members.
 */
using RaldaZa.QD2013.Excel;
using RaldaZa.QD2013.Model.FileType;
using RaldaZa.Framework.Common;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.Excel.Core;

namespace App.FileTransfer
{
	internal class FileTypeTransfer : FjDzTranf, IFjDzTranf
	{ 
	}
}
