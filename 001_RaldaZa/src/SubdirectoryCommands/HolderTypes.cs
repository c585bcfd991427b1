namespace ValueHolding
{
	/// <summary>
	/// The base of the value holders (CharHolder, FloatHolder, ByteHolder, ValueHolder, ListWrapper):
	/// a holder of one value of type T.
	/// </summary>
	internal class HolderBase<T>
	{
	}
}
namespace DeflateResults
{
	/// <summary>
	/// The result of one deflate step, returned by a compression context's flush handler.
	/// </summary>
	internal class DeflateResult
	{
	}
}
namespace DeflateTrees
{
	/// <summary>
	/// The tree configuration a deflate block is written with.
	/// </summary>
	internal class TreeConfig
	{
	}
}
namespace ItemModels
{
	/// <summary>
	/// One item of an item collection.
	/// </summary>
	internal class CollectionItem
	{
	}
}
namespace App.Styling
{
	/// <summary>
	/// The base of the styled models (the service models).
	/// </summary>
	internal class StyledModel
	{
	}
}
namespace StreamStates
{
	/// <summary>
	/// Whether a stream context reads or writes.
	/// </summary>
	internal enum StreamMode
	{
		Read,
		Write
	}
}
