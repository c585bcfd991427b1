/*
 * Windows Forms user control holding six untyped data slots and a read-only Kind of type
 * InvokeDataActionKind.
 */
namespace DataActionHost
{
    using RaldaZa.QD2013.QDCommon;
    using System.Windows.Forms;

    internal class InvokeDataActionHost : UserControl
    {
        private object data1;
        private object data2;
        private object data3;
        private object data4;
        private object data5;
        private object data6;

        public InvokeDataActionKind Kind { get; }
    }
}
