/*
 * Partial check helper holding the user's plan, all check items and the workspace. Two
 * dictionaries index in opposite directions: each Element to its ElementCheckItem list, and each
 * ElementCheckItem to its Element list.
 */
using RaldaZa.QD2013.Model;
using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.QdViewShare.Check
{
	public partial class ElementCheckHelper : IDisposable
	{
		/// <summary>
		/// 用户选择的检查项目
		/// </summary>
		private readonly ElementCheckPlan _userCheck = null;

		/// <summary>
		/// 所有检查项目
		/// </summary>
		private readonly List<IElementCheck> _allCheckItems = new List<IElementCheck>();

		private Dictionary<Element, List<ElementCheckItem>> _elementError = new Dictionary<Element, List<ElementCheckItem>>();
		private Dictionary<ElementCheckItem, List<Element>> _checkItemEror = new Dictionary<ElementCheckItem, List<Element>>();

		private IDocumentWorkspace _workSpace;

		/// <summary>
		/// Dispose has an empty body, so calling it leaves this object's state unchanged.
		/// </summary>
		public void Dispose()
		{
		}
	}
}
