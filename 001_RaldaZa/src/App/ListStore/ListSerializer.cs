/*
 * A ValueSerializer for any IList type TList. Since it has no members of its own, all its
 * behaviour is inherited from ValueSerializer<TList>.
 */
using System.Collections.Generic;
using RaldaZa.QD2013.Model.计价文件属性.ClxmProperty;
using CalcEngine;
using Newtonsoft.Json;
using RaldaZa.QD2013.ModelControls;
using App.ProjectLedger;
using RaldaZa.QD2013.Runtime;
using App.CellStyles;
using App.Registry;
using App.Serializers;

namespace App.ListStore
{
	internal class ListSerializer<TList> : ValueSerializer<TList> where TList : System.Collections.IList
	{ 
	}
}
