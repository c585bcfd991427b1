using System.Collections.Generic;

namespace IdentityModel.Client
{
    /// <summary>
    /// Models a token request using the client_credentials grant
    /// </summary>
    public class ClientCredentialsTokenRequest : TokenRequest
    {
        /// <summary>
        /// Gets or sets the scope.
        /// </summary>
        /// <value>
        /// The scope.
        /// </value>
        public string Scope { get; set; }

        /// <summary>
        /// Gets or sets the resources.
        /// </summary>
        /// <value>
        /// The resources.
        /// </value>
        public ICollection<string> Resources { get; set; }
    }
}
