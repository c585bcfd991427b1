/*
 * A ValueSerializer for DateTime values. Since it has no members of its own, all its behaviour is
 * inherited from ValueSerializer<DateTime>.
 */
using System;
using RaldaZa.QD2013.ModelControls.Project.Extend;
using CalcEngine;
using Newtonsoft.Json;
using RaldaZa.QD2013.ModelControls;
using App.ProjectLedger;
using RaldaZa.QD2013.Runtime;
using App.ProjectCommands;
using App.CellStyles;
using App.Registry;
using App.Serializers;

namespace App.DateStore
{
	internal class DateTimeSerializer : ValueSerializer<DateTime>
	{ 
	}
}
