/*
 * Disposable owner of a TripleDES algorithm along with key and IV strings.
 */
using System;
using System.Security.Cryptography;

namespace RaldaZa.Framework.Core
{
	public partial class TripleDESService : IDisposable
	{
		private System.Security.Cryptography.TripleDES des;

		private string key;

		private string iv;

		internal static TripleDESService instance;

		/// <summary>
		/// Releases the algorithm.
		/// </summary>
		public void Dispose()
		{
			if (this.des != null)
			{
				this.des.Dispose();
				// Setting the field to null makes a repeated Dispose do nothing.
				this.des = null;
			}
		}
	}
}
