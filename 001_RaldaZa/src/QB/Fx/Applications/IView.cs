/*
 * Base view contract whose only member is the view's DataContext, held as an untyped object.
 */
namespace QB.Fx.Applications
{
	public interface IView
	{
		object DataContext { get; set; }
	}
}
