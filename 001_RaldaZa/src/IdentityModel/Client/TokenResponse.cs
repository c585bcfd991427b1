/*
 * Exposes the fields of a token endpoint reply as typed properties. Each one reads its value on
 * demand through the base class's TryGet or TryGetInt, keyed by the matching
 * OidcConstants.TokenResponse name, so nothing is cached and every read reflects the parsed
 * response held by the base.
 */
namespace IdentityModel.Client
{
    /// <summary>
    /// Models a token response
    /// </summary>
    public class TokenResponse : ProtocolResponse
    {
        /// <summary>
        /// Gets the access token.
        /// </summary>
        /// <value>
        /// The access token.
        /// </value>
        public string AccessToken
        {
            // Read-only, like every property here; the value comes solely from the parsed
            // response, and a token type or scope is not checked against it.
            get { return TryGet(OidcConstants.TokenResponse.AccessToken); }
        }

        /// <summary>
        /// Gets the identity token.
        /// </summary>
        /// <value>
        /// The identity token.
        /// </value>
        public string IdentityToken
        {
            get { return TryGet(OidcConstants.TokenResponse.IdentityToken); }
        }

        /// <summary>
        /// Gets the scope.
        /// </summary>
        /// <value>
        /// The scope.
        /// </value>
        public string Scope => TryGet(OidcConstants.TokenResponse.Scope);

        /// <summary>
        /// Gets the type of the issued token.
        /// </summary>
        /// <value>
        /// The type of the issued token.
        /// </value>
        public string IssuedTokenType => TryGet(OidcConstants.TokenResponse.IssuedTokenType);

        /// <summary>
        /// Gets the type of the token.
        /// </summary>
        /// <value>
        /// The type of the token.
        /// </value>
        public string TokenType
        {
            get { return TryGet(OidcConstants.TokenResponse.TokenType); }
        }

        /// <summary>
        /// Gets the refresh token.
        /// </summary>
        /// <value>
        /// The refresh token.
        /// </value>
        public string RefreshToken
        {
            get { return TryGet(OidcConstants.TokenResponse.RefreshToken); }
        }

        /// <summary>
        /// Gets the error description.
        /// </summary>
        /// <value>
        /// The error description.
        /// </value>
        public string ErrorDescription
        {
            // Read from the same parsed body as the tokens, so one response object serves both the
            // success and the error case.
            get { return TryGet(OidcConstants.TokenResponse.ErrorDescription); }
        }

        /// <summary>
        /// Gets the expires in.
        /// </summary>
        /// <value>
        /// The expires in.
        /// </value>
        public int ExpiresIn
        {
            get {
                // When TryGetInt yields null, ExpiresIn reports 0. A caller therefore cannot tell
                // an absent lifetime from one of zero seconds.
                return TryGetInt(OidcConstants.TokenResponse.ExpiresIn) ?? 0; 
            }
        }
    }
}
