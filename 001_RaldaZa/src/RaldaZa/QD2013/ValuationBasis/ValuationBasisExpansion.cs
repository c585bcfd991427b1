/*
 * Offers one document view named 计价依据 through a factory that always returns the same one-element
 * array.
 */
using System.Windows.Forms;
using RaldaZa.Framework.Common;

namespace RaldaZa.QD2013.ValuationBasis
{
    /// <summary>
    /// 计价依据 document view: each generated control is a new ValuationBasisForm.
    /// </summary>
    public class ValuationBasisExpansion : DocumentViewExpansion
    {
        public override Control GenerateControl()
        {
            // Each call builds a new form, so views never share controls.
            return new ValuationBasisForm();
        }

        public override string GetName()
        {
            return "计价依据";
        }
    }

    public class ValuationBasisExpansions : IExpansionFactory<IDocumentViewExpansion>
    {
        private static readonly IDocumentViewExpansion[] expansions = new IDocumentViewExpansion[]
        {
            new ValuationBasisExpansion()
        };

        public IDocumentViewExpansion[] GetExpansionInstances()
        {
            // The same array instance is returned every time, so a caller changing an element
            // changes it for all callers.
            return expansions;
        }
    }
}
