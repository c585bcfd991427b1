using System.Collections.Generic;

namespace RaldaZa.QD2013.PrjCalc
{
    /// <summary>
    /// The variables a fee-table calculator (FyCxCalctor, GsFyCxCalctor) reads beside the table's rows: its handler
    /// looks a variable up, and FbfxGcZjItems holds the sub-part works' cost values (分部分项工程造价) that the
    /// rows FBFXGCZJ and JSZ sum.
    /// </summary>
    public class VariableProc
    {
        public VariableProcHandler Handler { get; set; }

        public List<InfoItem> FbfxGcZjItems { get; } = new List<InfoItem>();

        /// <summary>
        /// The value of the variable as the handler gives it (the mark says which table's variables are read);
        /// false, with value left as it was, when there is no handler or it does not know the name.
        /// </summary>
        public bool FindPropertyValueByVarname(string varname, ref double value, string markCode)
        {
            if (Handler == null)
                return false;
            double found;
            bool founded;
            Handler(varname, out found, out founded);
            if (founded)
                value = found;
            return founded;
        }
    }
}
