/*
 * An undo snapshot of several named properties of one element. Values are read by reflection into
 * StoreProp pairs when the memento is built and again on each Store. GenMemento produces a fresh
 * memento over the same names.
 */
using System;
using System.Collections.Generic;
using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.Model
{
	[Serializable]
	public class ElementMorePropMemento : ElementMemento
	{
		/// <summary>
		/// Every name must be a public property of the element's runtime type. Otherwise
		/// GetProperty yields null and GetValue throws. propNames is kept as given and enumerated
		/// again by Store and GenMemento.
		/// </summary>
		public ElementMorePropMemento(Element element, IEnumerable<string> propNames) : base(element)
		{
			this._names = propNames;
			this._props = new List<StoreProp>();
			foreach (string text in propNames)
			{
				object value = element.GetType().GetProperty(text).GetValue(element, null);
				bool flag = value is ElementList<Element>;
				if (flag)
				{
					// For an ElementList<Element>, the result of Clone() is stored rather than the
					// live list object.
					value = ((ElementList<Element>)value).Clone();
				}
				this._props.Add(new StoreProp
				{
					Name = text,
					Value = value
				});
			}
		}

		protected override void Dispose(bool disposing)
		{
		}

		/// <summary>
		/// Calls the base Store first, then replaces the whole snapshot, so values from an earlier
		/// capture are dropped rather than merged.
		/// </summary>
		public override void Store(Element element)
		{
			base.Store(element);
			this._props.Clear();
			foreach (string text in this._names)
			{
				object value = element.GetType().GetProperty(text).GetValue(element, null);
				bool flag = value is ElementList<Element>;
				if (flag)
				{
					value = ((ElementList<Element>)value).Clone();
				}
				this._props.Add(new StoreProp
				{
					Name = text,
					Value = value
				});
			}
		}

		public override void UndoIt()
		{
		}

		public override IMemento GenMemento()
		{
			// An element owned by a QuantitiesView gets a memento on the element itself. Any other
			// element gets one on a clone of the element.
			bool flag = base.Element.Owner is QuantitiesView;
			IMemento result;
			if (flag)
			{
				result = new ElementMorePropMemento(base.Element, this._names);
			}
			else
			{
				result = new ElementMorePropMemento((Element)base.Element.Clone(), this._names);
			}
			return result;
		}

		public override void FocusToElement(Action<object> focusAction)
		{
		}

		public override MementoKind GetKind()
		{
			return MementoKind.More;
		}

		private List<StoreProp> _props;

		private IEnumerable<string> _names;
	}
}
