/*
 * Names the two settings operations, opening and saving.
 */
namespace QB.Fx.Applications.Services
{
	public enum SettingsServiceAction
	{
		Open,
		Save
	}
}
