/*
 * An undo snapshot of a single named property of one element, read by reflection when built and
 * again on each Store. GenMemento produces a fresh memento for the same property.
 */
using System;
using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.Model
{
	[Serializable]
	public class ElementOnePropMemento : ElementMemento
	{
		/// <summary>
		/// propName must name a public property of the element's runtime type, since a missing one
		/// makes GetProperty return null and GetValue throw.
		/// </summary>
		public ElementOnePropMemento(Element element, string propName) : base(element)
		{
			this._propName = propName;
			object value = element.GetType().GetProperty(propName).GetValue(element, null);
			bool flag = value is ElementList<Element>;
			if (flag)
			{
				// An ElementList<Element> value is replaced by its Clone() result before being
				// kept.
				value = ((ElementList<Element>)value).Clone();
			}
			this._propValue = value;
		}

		protected override void Dispose(bool disposing)
		{
		}

		/// <summary>
		/// Overwrites the single stored value after the base Store, in the same way the constructor
		/// first captured it.
		/// </summary>
		public override void Store(Element element)
		{
			base.Store(element);
			object value = element.GetType().GetProperty(this._propName).GetValue(element, null);
			bool flag = value is ElementList<Element>;
			if (flag)
			{
				value = ((ElementList<Element>)value).Clone();
			}
			this._propValue = value;
		}

		public override void UndoIt()
		{
		}

		public override IMemento GenMemento()
		{
			// A QuantitiesView owner keeps the memento on the same element. Any other owner gets
			// it on a clone.
			bool flag = base.Element.Owner is QuantitiesView;
			IMemento result;
			if (flag)
			{
				result = new ElementOnePropMemento(base.Element, this._propName);
			}
			else
			{
				result = new ElementOnePropMemento((Element)base.Element.Clone(), this._propName);
			}
			return result;
		}

		public override void FocusToElement(Action<object> focusAction)
		{
		}

		public override MementoKind GetKind()
		{
			return MementoKind.OneProp;
		}

		private object _propValue;

		private string _propName;
	}
}
