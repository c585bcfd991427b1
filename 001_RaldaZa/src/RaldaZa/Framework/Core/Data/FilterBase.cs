/*
 * Runs a linked chain of filters over a shared context carrying a Packet, where any filter can
 * stop the chain, and finds a filter in the chain by type.
 */
using System;

namespace RaldaZa.Framework.Core.Data
{
    public class FilterContext
    {
        public virtual Packet Packet { get; set; }
    }

    public static class FilterHelper {

        public static IFilter Find(this IFilter filter, Type filterType) {
            var cur = filter;
                // Matches the exact runtime type, not subclasses, and returns null when the chain
                // ends without a match.
                while (cur != null && cur.GetType() != filterType) {
                    cur = cur.Next;
                }
            return cur;
        }
        
    }

    public abstract class FilterBase : IFilter
    {
        protected abstract bool OnExecute(FilterContext context);

        public IFilter Next
        {
            get;
            set;
        }

        public virtual void Execute(FilterContext context)
        {
            if (!OnExecute(context))
            {
               return;
            }
            if (Next != null)
            {
                Next.Execute(context);
            }
        }
    }
}
