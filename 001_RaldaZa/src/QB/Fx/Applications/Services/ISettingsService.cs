namespace QB.Fx.Applications.Services
{
	/// <summary>
	/// Settings service interface
	/// </summary>
	public interface ISettingsService
	{
		/// <summary>
		/// Settings file name
		/// </summary>
		string FileName { get; set; }

		/// <summary>
		/// Settings error occur event
		/// (raise by every failed operation)
		/// </summary>
		event System.EventHandler<SettingsErrorEventArgs> ErrorOccurred;

        /// <summary>
        /// Get settings by type
        /// </summary>
		T Get<T>()
			where T : class, new();

		/// <summary>
		/// Save settings to file
		/// </summary>
		void Save();

		/// <summary>
		/// Get the settings stored under key in the named section
		/// </summary>
		T GetValue<T>(string section, string key);
		/// <summary>
		/// The settings of type T kept under the key (their defaults when none are kept).
		/// </summary>
		T Import<T>(string key)
			where T : class, new();
	}
}
