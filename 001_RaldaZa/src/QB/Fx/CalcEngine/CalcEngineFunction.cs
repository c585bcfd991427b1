/*
 * A delegate for engine functions over parsed Expression arguments, and an interface for objects
 * that yield a value.
 */
using CalcEngine;
using System.Collections.Generic;

namespace QB.Fx.CalcEngine
{
	public delegate object CalcEngineFunction(List<Expression> parms);

	public interface IValueObject
	{
		object GetValue();
	}
}
