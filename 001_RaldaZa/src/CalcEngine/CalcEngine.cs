using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using System.Globalization;

namespace CalcEngine
{
    /// <summary>
    /// Implements a simple formula calculation engine.
    /// </summary>
    public partial class CalcEngine
    {
        #region ** object model

        /// <summary>
        /// Gets or sets a value that determines if this <see cref="CalcEngine"/> caches the
        /// parsing of expressions.
        /// </summary>
        public bool CacheExpressions { get; set; }
 
        #endregion

        #region ** fields

        /// <summary>
        /// _len must stay equal to _input.Length, and _ptr ranges from 0 to _len while a token is
        /// being read.
        /// </summary>
        private string _input;                  // input string while parsing
        private int _len;                       // length of input string
        private int _ptr;                       // pointer into input string
        private string _idChars;                // valid characters in identifiers
        private Token _token;              // current token being parsed            
        private Dictionary<object, Token> _cachedTokens;   // expression: to save parsing time
        private Dictionary<string, FunctionDefinition> _fnTbl;  // built-in and external function tables
        private IDictionary<string, object> _vars;              // variable table
        private object _dataContext;            // data context for expression values
        private bool _optimize;                 // optimize expressions (no conversion to string)
        /// <summary>
        /// Entries in a weak cache can be collected at any time, so a lookup may miss and force a
        /// reparse.
        /// </summary>
        private Lookup.ExpressionRegistry _cache;

        /// <summary>
        /// The decimal and parameter separators must differ; if both were ',' an input like "1,5"
        /// could not be split.
        /// </summary>
        private char _chDecimal;                // decimal separator for numbers
        private char _chSeparator;              // parameter separator
        private char _chEscape;                 // character escape for strings
        private Func<string, object> _propertyGet;
        #endregion //*** fields

        public partial class Person
        {
            /// <summary>
            /// The private setter means only Person itself can replace the dictionary, though
            /// callers can still change its contents.
            /// </summary>
            public Dictionary<string, Person> ChildrenDct { get; private set; }
            public DateTime Birth { get; set; }
        }

        /// <summary>
        /// The object a name stands for when it is neither a variable nor a data context member: the
        /// name resolver's value (null: the name is unknown). A derived engine adds its own names.
        /// </summary>
        public virtual object GetExternalObject(string identifier)
        {
            var resolve = _fnResolveName;
            return resolve != null ? resolve(identifier) : null;
        }
    }
}
