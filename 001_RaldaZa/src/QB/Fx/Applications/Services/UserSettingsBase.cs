using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace QB.Fx.Applications.Services
{
	/// <summary>
	/// Provides a strongly-typed base class for storing, retrieving and working with user settings or application preferences.
	/// <see cref="UserSettingsBase"/> instances can be serialized using the <see cref="DataContractSerializer">data contract serializer</see>
	/// for persistence of user's settings and preferences.
	/// <para>User settings classes should either inherit the <c>UserSettingsBase</c> class.</para>
	/// </summary>
	/// <remarks>
	/// Extra data is preserved when settings are serialized or descrialized by implementing the
	/// <see cref="IExtensibleDataObject"/> interface.
	/// <see cref="SetDefaultValues"/> is called automatically during deserialization.
	/// </remarks>
	[DataContract]
	[ComVisible(false)]
	public abstract class UserSettingsBase : IExtensibleDataObject
	{
		ExtensionDataObject extensionDataObject;


		/// <summary>
		/// Sets properties of the user's settings to their default values.
		/// </summary>
		protected abstract void SetDefaultValues();


		/// <summary>
		/// Initializes a new instance of an object inheriting the <c>UserSettingsBase</c> class.
		/// Properties of the inheriting class can be set to their default values by overriding the <see cref="SetDefaultValues"/> method.
		/// </summary>
		protected UserSettingsBase()
		{
			// This is a virtual call from the base constructor, so overrides run before the
			// derived constructor body. They must not rely on anything that body sets.
			SetDefaultValues();
		}


		/// <summary>
		/// Holds members this type does not know, so they are written back unchanged on the next
		/// save.
		/// </summary>
		ExtensionDataObject IExtensibleDataObject.ExtensionData
		{
			get { return extensionDataObject; }
			set { extensionDataObject = value; }
		}

		/// <summary>
		/// DataContractSerializer skips constructors. Applying defaults first means members missing
		/// from the stream keep defaults instead of zero or null.
		/// </summary>
		[OnDeserializing]
		void OnDeserializing(StreamingContext context)
		{
			SetDefaultValues();
		}
		/// <summary>
		/// Raised when a setting changes.
		/// </summary>
		[field: System.NonSerialized]
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
		{
			System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
