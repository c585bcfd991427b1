namespace IdentityModel.Client
{
    /// <summary>
    /// Models a UserInfo request
    /// </summary>
    public class UserInfoRequest : ProtocolRequest
    {
        private string _token;

        /// <summary>
        /// Gets or sets the token.
        /// </summary>
        /// <value>
        /// The token.
        /// </value>
        public string Token
        {
            get { return _token; }
            set
            {
                _token = value;
            }
        }
    }
}
