/*
 * Exposes one static Hashtable through Ht, shared process-wide and null until assigned.
 */
using System.Collections;

namespace RaldaZa.QD2013.Model.扩展
{
	public static class JssExchange
	{
		private static Hashtable _ht;

		public static Hashtable Ht
		{
			get
			{
				return JssExchange._ht;
			}
			set
			{
				JssExchange._ht = value;
			}
		}
	}
}
