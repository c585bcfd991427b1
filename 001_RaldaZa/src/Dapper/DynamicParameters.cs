/*
 * Collects named parameter values for a command and exposes them through Dapper's parameter lookup
 * and callback interfaces. Values live in the parameters dictionary keyed by name. The lookup
 * indexer reads from that dictionary, and OnCompleted walks it after execution to hand each output
 * target to its callback. A static cache keyed by query identity is shared by every instance,
 * while templates and output callbacks belong to one instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Collections;
using System.Runtime.CompilerServices;

namespace Dapper
{
    /// <summary>
    /// A bag of parameters that can be passed to the Dapper Query and Execute methods
    /// </summary>
    public partial class DynamicParameters : SqlMapper.IDynamicParameters, SqlMapper.IParameterLookup, SqlMapper.IParameterCallbacks
    {
        /// <summary>
        /// Static, so one cache keyed by SqlMapper.Identity serves every DynamicParameters instance
        /// in the process.
        /// </summary>
        private static Dictionary<SqlMapper.Identity, Action<IDbCommand, object>> paramReaderCache = new Dictionary<SqlMapper.Identity, Action<IDbCommand, object>>();

        /// <summary>
        /// Uses the default string comparer, which is case-sensitive, so names differing only in
        /// case are separate entries.
        /// </summary>
        private Dictionary<string, ParamInfo> parameters = new Dictionary<string, ParamInfo>();
        private List<object> templates;
        private List<Action> outputCallbacks;
        private readonly Dictionary<string, Action<object, DynamicParameters>> outputHandlers;

        object SqlMapper.IParameterLookup.this[string member]
        {
            get
            {
                ParamInfo param;
                // A name with no entry yields null, the same as an entry whose value is null.
                return parameters.TryGetValue(member, out param) ? param.Value : null;
            }
        }

        private class ParamInfo
        {
            public string Name { get; set; }
            public object Value { get; set; }
            public ParameterDirection ParameterDirection { get; set; }
            public DbType? DbType { get; set; }
            public int? Size { get; set; }
            public IDbDataParameter AttachedParam { get; set; }
            public Action<object, DynamicParameters> OutputCallback { get; set; }
            public object OutputTarget { get; set; }
            public bool CameFromTemplate { get; set; }
            public byte? Precision { get; set; }
            public byte? Scale { get; set; }
        }

        internal static class HandlerCache<T>
        {
            /// <summary>
            /// Each closed HandlerCache&lt;T&gt; has its own static table, one per type argument.
            /// </summary>
            public static readonly Hashtable handlers;
        }

        void SqlMapper.IDynamicParameters.AddParameters(IDbCommand command, SqlMapper.Identity identity)
        {
            AddParameters(command, identity);
        }

        /// <summary>
        /// If true, the command-text is inspected and only values that are clearly used are included on the connection
        /// </summary>
        public bool RemoveUnused { get; set; }

        void SqlMapper.IParameterCallbacks.OnCompleted()
        {
            foreach (var param in from p in parameters select p.Value)
            {
                // Entries without a callback are skipped, and the callbacks run in the
                // dictionary's enumeration order.
                param.OutputCallback?.Invoke(
                    param.OutputTarget,
                    this);
            }
        }
    }
}
