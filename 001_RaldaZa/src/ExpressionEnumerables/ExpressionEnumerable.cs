/*
 * An Expression that also implements non-generic IEnumerable, so foreach can walk it; it keeps one
 * untyped field, items.
 */
using CalcEngine;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Common;
using RaldaZa.QD2013.Model;
using ListViewSorting;
using Utilities;
using System.Collections;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using 晨曦项目编辑软件;
using SJTools;

namespace ExpressionEnumerables
{
    internal class ExpressionEnumerable : Expression,IEnumerable
    {
        private object items;
    }
}
