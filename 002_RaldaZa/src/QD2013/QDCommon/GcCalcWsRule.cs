/*
 * Eleven public int fields, each named with a Ws prefix, one setting per kind of figure; a field
 * that is never set stays 0, the int default.
 */
using RaldaZa.GDUtils;

namespace RaldaZa.QD2013.QDCommon
{
    public class GcCalcWsRule
    {
        public int WsZhdj;
        public int WsGcl;
        public int WsGczj;
        public int WsXmhj;
        public int WsFycxhj;
        public int WsZhdjfycxhj;
        public int WsHltotal;
        public int WsHlhj;
        public int WsHldj;
        public int WsHlSl;
        public int WsQtxmhj;
        internal static GcCalcWsRule instance;
    }
}
