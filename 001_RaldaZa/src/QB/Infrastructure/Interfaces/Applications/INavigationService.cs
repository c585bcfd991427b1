using System.Diagnostics.CodeAnalysis;
using System;

namespace QB.Infrastructure.Interfaces.Applications
{
	/// <summary>
	/// Navigation service interface
	/// </summary>
	public interface INavigationService
	{
        // Define methods

        /// <summary>
        /// Add new node to navigation collection
        /// </summary>
        INavigationNode AddNavigationNode(string name, Action showAction, Action closeAction, double group, double order);
	}
}
