using System;
using QB.Fx.CalcEngine;

namespace CalcEngine
{
    /// <summary>
    /// Class describes a token in the CalcEngine tokenizer.
    /// </summary>
    internal class Token
    {
        // ** fields
        public TKID ID;
        public TKTYPE Type;
        public object Value;

        // ** ctor
        public Token(object value, TKID id, TKTYPE type)
        {
            // Values are stored as given; nothing checks that value fits id or type.
            this.Value = value;
            this.ID = id;
            this.Type = type;
        }
    }
}
