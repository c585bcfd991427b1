/*
 * Keeps a name and a value, both strings, as private fields.
 */
using System.Windows.Forms;
using RaldaZa.Framework.Common;
using RaldaZa.QD2013.Model;

namespace TextSettings
{
    internal class TextSettingsHolder
    {
        private string name;

        private string value;
    }
}
