namespace RaldaZa.Framework.Core.Base
{
	/// <summary>
	/// Two values kept together.
	/// </summary>
	public struct Pair<T, U>
	{
		public Pair(T first, U second)
		{
			this.First = first;
			this.Second = second;
		}

		public T First { get; }

		public U Second { get; }
	}
}
