/*
 * Keeps a list of ActionExt entries and a private static instance.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QDCommon
{
    public class ActionExtConifg
    {
        private List<ActionExt> actionExts;
        private static ActionExtConifg instance;
    }
}
