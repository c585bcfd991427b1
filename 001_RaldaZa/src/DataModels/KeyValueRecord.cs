using System;
using DevExpress.XtraEditors;
using RaldaZa.QD2013.UserControls.DocSecurity;
using System.Windows.Forms;
using A8nJhEtaniFXiQlsXtV;
using QdDocSecurity.Override;

namespace DataModels
{
    /// <summary>
    /// Serializable key/value pair whose members are both typed as object.
    /// </summary>
    [Serializable]
    internal class KeyValueRecord
    {
        public object Key;

        public object Value;
    }
}
