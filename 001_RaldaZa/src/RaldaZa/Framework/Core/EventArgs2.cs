namespace RaldaZa.Framework.Core
{
    using System;

    /// <summary>
    /// Event data of two values (an element and the change that made it).
    /// </summary>
    public class EventArgs<TArg1, TArg2> : EventArgs
    {
        public EventArgs(TArg1 arg1, TArg2 arg2)
        {
            this.Arg1 = arg1;
            this.Arg2 = arg2;
        }

        public TArg1 Arg1 { get; private set; }

        public TArg2 Arg2 { get; private set; }
    }
}
