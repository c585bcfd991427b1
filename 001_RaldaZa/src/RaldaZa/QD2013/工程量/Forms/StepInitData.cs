using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.工程量.Forms
{
    /// <summary>
    /// Finds where a new precast component of a kind goes.
    /// </summary>
    public static class StepInitData
    {
        /// <summary>
        /// The item under the component item that holds components of the kind (code bh); the component item
        /// itself when none does.
        /// </summary>
        public static void InitializeParentUnique(string bh, XmItem item, out XmItem parent)
        {
            parent = item.XmItems.FirstOrDefault(child => child.XmItems.Any(x => x.ModelType_Type_Child == bh)) ?? item;
        }
    }
}
