/*
 * Holds the refresh token for a refresh grant request on top of the TokenRequest base, with
 * optional scope and requested resources. The setter stores any value unchecked, so a null or
 * empty token is kept as given.
 */
using System.Collections.Generic;

namespace IdentityModel.Client
{
    /// <summary>
    /// Models an token request using a refresh token
    /// </summary>
    public class RefreshTokenRequest : TokenRequest
    {
        private string _refreshToken;

        /// <summary>
        /// The refresh token
        /// </summary>
        public string RefreshToken
        {
            get { return _refreshToken;}
            set
            {
                _refreshToken = value;
            }
        }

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
