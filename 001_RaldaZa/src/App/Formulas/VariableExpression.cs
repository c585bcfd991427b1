using System.Collections.Generic;
using CalcEngine;


namespace App.Formulas
{
	/// <summary>
	/// CalcEngine expression that looks its name up in a variables dictionary.
	/// </summary>
	internal class VariableExpression : CalcEngine.Expression
	{ 
		/// <summary>
		/// Variables by name; the lookup follows the dictionary's key comparer.
		/// </summary>
		private IDictionary<string, object> variables;
		private object name;
	}
}
