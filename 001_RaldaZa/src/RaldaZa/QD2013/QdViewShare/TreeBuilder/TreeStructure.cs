/*
 * Declares TreeStructure, which keeps TreeStructureItem entries in a dictionary keyed by Type.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.DataProcess;

using System.Windows.Forms;
using RaldaZa.QD2013.Model.DataCenter;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;

namespace RaldaZa.QD2013.QdViewShare.TreeBuilder
{
    public class TreeStructure
    {
        /// <summary>
        /// At most one item per Type; the field is null until it is assigned.
        /// </summary>
        private Dictionary<Type, TreeStructureItem> ItemsDict;
    }
}
