/*
 * Serializable pair of two public object fields; the values in them must be serializable too.
 */
using System;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace DataModels
{
    [Serializable]
    internal class KeyValueRecord
    {
        public object Key;

        public object Value;
    }
}
