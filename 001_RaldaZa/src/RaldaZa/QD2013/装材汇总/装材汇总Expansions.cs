/*
 * Supplies the 装材汇总 document view to the expansion loader; GetExpansionInstances returns one
 * shared static array that holds a single view instance.
 */
using RaldaZa.Framework.Common;
using RaldaZa.QD2013;
using System.ComponentModel.Composition;

using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.装材汇总
{
    public class 装材汇总Expansions : IExpansionFactory<IDocumentViewExpansion>
    {
        #region Implementation of IExpansionFactory<IDocumentViewExpansion>

        private static readonly IDocumentViewExpansion[] expansions = new IDocumentViewExpansion[]
        {
           new 装材汇总(),
        };

        public IDocumentViewExpansion[] GetExpansionInstances()
        {
            return expansions;
        }
        #endregion Implementation of IExpansionFactory<IDocumentViewExpansion>
    }
}
