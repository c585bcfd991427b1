/*
 * A frame owns its own operand stack, and the handler record keeps three integers describing one
 * exception clause.
 */
using System.Collections.Generic;

namespace ab
{
    public class VmStackFrame
    {
        /// <summary>
        /// Last-in-first-out operands for this frame; it starts empty for each new frame.
        /// </summary>
        public Stack<VmValue> EvaluationStack;

        public VmStackFrame()
        {
            EvaluationStack = new Stack<VmValue>();
        }
    }

    public class VmExceptionHandler
    {
        private int _type;
        private int _handler;
        private int _filter;

        public VmExceptionHandler(int type, int handler, int filter)
        {
            _type = type;
            _handler = handler;
            _filter = filter;
        }
    }
}
