/*
 * Holds one set of scoring conditions: three flags and the string Jss, each a plain read-write
 * property with no checks or change events; EvalItem keeps a list of these.
 */
namespace QB.Main.Modules.Domain
{
    /// <summary>
    /// 打分条件
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class Evabjpc
    {
        public bool IsJGC
        {
            get;
            set;
        }

        public bool IsZGJ
        {
            get;
            set;
        }

        public bool IsZLJ
        {
            get;
            set;
        }

        private string _Jss;
        public string Jss
        {
            get { return _Jss; }
            set { _Jss = value; }
        }
    }

}
