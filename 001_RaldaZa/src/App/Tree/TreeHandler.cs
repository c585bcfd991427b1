/*
 * A ReflectionBaseHandler holding a static Instance and fields for a tree position: root, parent,
 * current node and children. It also has a readonly lock object.
 */
using RaldaZa.QD2013.Excel.Core;
using RaldaZa.QD2013.Excel.File;
using Newtonsoft.Json;
using RaldaZa.QD2013.Runtime;
using RaldaZa.QD2013.Excel.math;
using CalcEngine;
using RaldaZa.QD2013;
using App.Handlers;

namespace App.Tree
{
	internal class TreeHandler : ReflectionBaseHandler
	{ 
		public static readonly object Instance;
		private object root;
		private object parent;
		private object current;
		private object children;
		private readonly object lockObject;
	}
}
