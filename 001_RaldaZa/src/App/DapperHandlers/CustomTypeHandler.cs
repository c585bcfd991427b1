using Dapper;
using System.Windows.Forms;
using RaldaZa.QD2013.Service;
using RaldaZa.QD2013.ModelControls.Project;
using DevExpress.XtraTreeList.Nodes;
using CalcEngine;

namespace App.DapperHandlers
{
	internal sealed partial class CustomTypeHandler : SqlMapper.ITypeHandler
	{ 
	}
}
