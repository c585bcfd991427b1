/*
 * A WinForms UserControl that keeps forty-eight untyped object fields, value01 to value48, and
 * declares no methods of its own. Every field starts as null until assigned.
 */
using System.Windows.Forms;
using RaldaZa.Framework.Common;
using RaldaZa.QD2013;
namespace SettingsPanels
{
    internal class SettingsPanel : UserControl
    {
        /// <summary>
        /// Each valueNN field is typed object, so storing an int or bool boxes it and reading it
        /// back needs a cast, which throws InvalidCastException when the stored type differs, such
        /// as (int) on a boxed long.
        /// </summary>
        private object value01;

        private object value02;

        private object value03;

        private object value04;

        private object value05;

        private object value06;

        private object value07;

        private object value08;

        private object value09;

        private object value10;

        private object value11;

        private object value12;

        private object value13;

        private object value14;

        private object value15;

        private object value16;

        private object value17;

        private object value18;

        private object value19;

        private object value20;

        private object value21;

        private object value22;

        private object value23;

        private object value24;

        private object value25;

        private object value26;

        private object value27;

        private object value28;

        private object value29;

        private object value30;

        private object value31;

        private object value32;

        private object value33;

        private object value34;

        private object value35;

        private object value36;

        private object value37;

        private object value38;

        private object value39;

        private object value40;

        private object value41;

        private object value42;

        private object value43;

        private object value44;

        private object value45;

        private object value46;

        private object value47;

        private object value48;
    }
}
