using System.Collections.Generic;

namespace CalcEngine
{
    /// <summary>
    /// Function that takes its parameters as expressions, so it can leave some unevaluated.
    /// </summary>
    public delegate object CalcEngineFunction(List<Expression> parms);

    /// <summary>
    /// Entry of the function table: parameter counts and the function itself.
    /// </summary>
    public class FunctionDefinition
    {
        /// <summary>
        /// Least and most parameters; a negative most means any number.
        /// </summary>
        public int ParmMin, ParmMax;
        public CalcEngineFunction Function;

        public FunctionDefinition(int parmMin, int parmMax, CalcEngineFunction function)
        {
            ParmMin = parmMin;
            ParmMax = parmMax;
            Function = function;
        }
    }
}
