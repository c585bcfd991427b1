/*
 * Saves an XmTz's TzValue on Store and writes that same value back on ReCall.
 */
using System.Runtime.CompilerServices;

namespace RaldaZa.QD2013.Model
{
    public partial class XmTzValueRecall : ElementRecall<XmTz>
    {
        protected override void ReCall()
        {
            this.Model.TzValue = TzValue;
        }

        protected override void Store()
        {
            TzValue = this.Model.TzValue;
        }

    }
}
