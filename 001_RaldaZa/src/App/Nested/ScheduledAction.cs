/*
 * A BaseAction with two nested classes, Worker and Options; Options keeps a static instance field.
 */
using RaldaZa.Framework.Core;
using System.Timers;
using Microsoft.Win32;
using App.Registry;
using App.BaseActions;

namespace App.Nested
{
	internal class ScheduledAction : BaseAction
	{ 
		internal class Worker
		{ 
		}
		internal class Options
		{ 
			private static object instance;
		}
	}
}
