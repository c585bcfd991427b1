using QB.Core.Dto;
using System.Windows;
using System.Windows.Controls;

namespace QB.App.Lite.View.Selectors
{
	/// <summary>
	/// Picks the detail row template for a QdRow: the XM template when IsXm is true, otherwise the
	/// CL template, found through the container's resources.
	/// </summary>
	public class CompareQdRowDetailTemplateSelector : DataTemplateSelector
	{
		public override DataTemplate SelectTemplate(object item, DependencyObject container)
		{
			FrameworkElement frameworkElement = container as FrameworkElement;
			return (item as QdRow).IsXm() ? frameworkElement.FindResource("CQD_XMSR_XMRowDetail") as DataTemplate : frameworkElement.FindResource("CQD_XMSR_CLRowDetail") as DataTemplate;
		}

		public CompareQdRowDetailTemplateSelector()
		{
		}
	}
}
