/*
 * A ValueSerializer for ulong values. Since it has no members of its own, all its behaviour is
 * inherited from ValueSerializer<ulong>.
 */
using Newtonsoft.Json;
using RaldaZa.QD2013.Excel.Core;
using RaldaZa.QD2013.Excel;
using RaldaZa.QD2013.ModelControls.Project;
using RaldaZa.QD2013.Model.计价文件属性.ClxmProperty;
using CalcEngine;
using DevExpress.XtraGrid.Columns;
using App.ProjectCommands;
using App.Serializers;

namespace App.Ulongs
{
	internal class UlongSerializer : ValueSerializer<ulong>
	{ 
	}
}
