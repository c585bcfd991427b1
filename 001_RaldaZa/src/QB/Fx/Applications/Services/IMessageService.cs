/*
 * Shows messages over an owner at four levels, plus questions answered either as a nullable bool
 * or as a plain yes/no bool.
 */
namespace QB.Fx.Applications.Services
{
	public interface IMessageService
	{
		void ShowMessage(object owner, string message);

		void ShowInformation(object owner, string message);

		void ShowWarning(object owner, string message);

		void ShowError(object owner, string message);

		bool? ShowQuestion(object owner, string message);

		bool ShowYesNoQuestion(object owner, string message);
	}
}
