/*
 * Navigation node with a name and an optional item count that raises property-change
 * notifications.
 */
using System.ComponentModel;

namespace QB.Infrastructure.Interfaces.Applications
{
	public interface INavigationNode : INotifyPropertyChanged
	{
		string Name { get; }

		int? ItemCount { get; set; }
	}
}
