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

		public VariableExpression(IDictionary<string, object> variables, object name)
		{
			this.variables = variables;
			this.name = name;
		}

		/// <summary>
		/// Reads the variable when evaluated, so a changed value is seen without parsing again.
		/// </summary>
		public override object Evaluate()
		{
			return this.variables[(string)this.name];
		}
	}
}
