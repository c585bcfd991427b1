/*
 * Declares a Windows Forms window class that holds an assembly-visible content host, several
 * untyped object fields, three boolean flags and a list of hosted controls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MainWindows
{
    internal class MainWindow : Form
    {
        internal Object ContentHost;
        private Object _primaryView;
        private bool _flag1;
        private bool _flag2;
        private bool _flag3;
        private Object _component1;
        private Object _component2;
        private List<Control> _hostedControls;
        private Object _component3;
    }
}
