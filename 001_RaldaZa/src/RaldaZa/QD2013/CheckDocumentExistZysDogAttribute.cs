/*
 * A document check whose CanExecute returns true for every document; it may repeat on a class and
 * is not inherited.
 */
using System;
using RaldaZa.QD2013.Model;
using QDInteface;

namespace RaldaZa.QD2013
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
	public class CheckDocumentExistZysDogAttribute : CheckDocumentAttribute
	{
		public override bool CanExecute(Document document)
		{
			return true;
		}
	}
}
