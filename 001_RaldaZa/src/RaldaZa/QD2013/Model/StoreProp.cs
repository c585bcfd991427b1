/*
 * A name and value pair that the multi-property memento uses to hold each captured property.
 */
using System;

namespace RaldaZa.QD2013.Model
{
	[Serializable]
	internal class StoreProp
	{
		public StoreProp()
		{
		}

		public string Name;

		public object Value;
	}
}
