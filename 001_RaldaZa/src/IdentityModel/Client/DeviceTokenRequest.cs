/*
 * Adds the device code to the TokenRequest base for a device code grant; the setter stores any
 * value, null included, without checking it.
 */
namespace IdentityModel.Client
{
    /// <summary>
    /// Models a token request using the device code grant
    /// </summary>
    public class DeviceTokenRequest : TokenRequest
    {
        private string _deviceCode;

        /// <summary>
        /// Gets or sets the device code.
        /// </summary>
        /// <value>
        /// The device code.
        /// </value>
        public string DeviceCode
        {
            get { return _deviceCode;}
            set
            {
                 _deviceCode = value;
            }
        }
    }
}
