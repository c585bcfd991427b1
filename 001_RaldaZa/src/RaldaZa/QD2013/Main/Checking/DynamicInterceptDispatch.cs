using System;

namespace RaldaZa.QD2013.Main.Checking
{
    /// <summary>
    /// What is dispatched: an action run, the connection, the operator's word.
    /// </summary>
    public enum DynamicType
    {
        Action,
        Connect,
        OperatorWord
    }

    /// <summary>
    /// The arguments of a dispatch: its kind, its target (a document or workspace), its arguments and
    /// the model check in force.
    /// </summary>
    public class DynamicDispatchEventArgs : EventArgs
    {
        public DynamicDispatchEventArgs(DynamicType type, object target, object[] args, ModelCheck modelCheck)
        {
            this.Type = type;
            this.Target = target;
            this.Args = args;
            this.ModelCheck = modelCheck;
        }

        public DynamicType Type { get; private set; }

        public object Target { get; private set; }

        public object[] Args { get; private set; }

        public ModelCheck ModelCheck { get; private set; }

        /// <summary>
        /// Set by an interceptor to keep the action from running.
        /// </summary>
        public bool Cancel { get; set; }
    }

    /// <summary>
    /// Passes actions, connection and operator changes through the interceptors that listen to
    /// Intercepting, then runs the action unless one of them cancels it.
    /// </summary>
    public static class DynamicInterceptDispatch
    {
        public static event EventHandler<DynamicDispatchEventArgs> Intercepting;

        public static void Dispatch(DynamicType type, object target)
        {
            Dispatch(type, target, new object[0], null);
        }

        /// <summary>
        /// Returns whether the action ran; the interceptors see the model check in force.
        /// </summary>
        public static bool Dispatch(DynamicType type, object target, object[] args, Action action)
        {
            ModelCheck modelCheck = DynamicRefUtil.Current;
            DynamicDispatchEventArgs e = new DynamicDispatchEventArgs(type, target, args, modelCheck);
            EventHandler<DynamicDispatchEventArgs> handler = Intercepting;
            if (handler != null)
            {
                handler(null, e);
            }
            if (e.Cancel)
            {
                return false;
            }
            if (action != null)
            {
                action();
            }
            return true;
        }
    }
}
