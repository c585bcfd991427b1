/*
 * An empty internal base class; ScheduledAction derives from it.
 */
using RaldaZa.Framework.Core;

namespace App.BaseActions
{
	internal class BaseAction
	{ 
	}
}
