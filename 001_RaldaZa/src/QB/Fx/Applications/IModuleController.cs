/*
 * Lifecycle contract for a module, with Initialize, Run and Shutdown steps.
 */
namespace QB.Fx.Applications
{
	public interface IModuleController
	{
		void Initialize();

		void Run();

		void Shutdown();
	}
}
