/*
 * Generic finder state: a function that derives a string key from each element, and a dictionary
 * from key to element.
 */
using System;
using System.Collections.Generic;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDCommon.Utils
{
	public partial class ElementFinder<TElement> : IElementFinder<TElement>
	{
		private readonly Func<TElement, string> _keySelector;
		private readonly Dictionary<string, TElement> _elements;
	}
}
