/*
 * Builds a tree of nodes that mirrors a catalog's sub-catalog hierarchy, wrapping each sub-catalog
 * in a JNodeElement. The root catalog itself is left out, so its direct sub-catalogs become the
 * returned top-level list.
 */
using System;
using System.Collections.Generic;
using RaldaZa.Nomen;
using RaldaZa.Nomen.Rule;

namespace RaldaZa.QD2013.Model
{
    public class JNodeBuilder
    {


        public List<JNode> GenNodes(GcCatalog catalog)
        {
            List<JNode> totalNodes = new List<JNode>(); ;

            // Declared as null first so the lambda can call itself by name.
            Action<GcCatalog, IList<JNode>> loopAction = null;
            loopAction = (gcCatalog, mynodes) =>
            {
                foreach (GcCatalog subCatalog in gcCatalog.SubCatalogs)
                {
                    JNodeElement<GcCatalog> subNode = new JNodeElement<GcCatalog>();
                    subNode.Element = subCatalog;

                    mynodes.Add(subNode);

                    // Fills this node's children depth-first before moving on to the next sibling.
                    loopAction(subCatalog, subNode.Nodes);

                }
            };

            loopAction(catalog, totalNodes);

            return totalNodes;
        }
    }
}
