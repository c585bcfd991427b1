/*
 * A static helper class with no members of its own.
 */
using RaldaZa.QD2013.Excel.Core;

namespace App.Common
{
	internal static class WorkbookHelper
	{ 
	}
}
