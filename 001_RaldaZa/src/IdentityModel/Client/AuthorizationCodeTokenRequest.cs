/*
 * Holds the inputs of an authorization code token request on top of the TokenRequest base: the
 * code, redirect URI, requested resources and an optional code verifier. Only the code verifier is
 * checked when set. The other setters store whatever they are given, null included.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace IdentityModel.Client
{
    /// <summary>
    /// Models an token request using the authorization code grant
    /// </summary>
    public class AuthorizationCodeTokenRequest : TokenRequest
    {
        private string _code;
        private string _redirectUri;
        private string _codeVerifier;

        /// <summary>
        /// The code
        /// </summary>
        public string Code
        {
            get { return _code;}
            set
            {
                _code = value;
            }
        }

        /// <summary>
        /// The redirect URI
        /// </summary>
        public string RedirectUri
        {
            get { return _redirectUri;}
            set
            {
                _redirectUri = value;
            }
        }

        /// <summary>
        /// Gets or sets the requested resources.
        /// </summary>
        /// <value>
        /// The resources.
        /// </value>
        public ICollection<string> Resources { get; set; }

        /// <summary>
        /// Gets or sets the code verifier.
        /// </summary>
        /// <value>
        /// The code verifier.
        /// </value>
        public string CodeVerifier
        {
            get { return _codeVerifier; }
            set
            {
                // The verifier must be 43 to 128 characters, all from the pattern's character set.
                // For example, a 42-character value throws and a 43-character one is stored. Null
                // skips the check and clears the field.
                var regex = new Regex("^[a-zA-Z0-9-._~]{43,128}$");
                if (value != null && !regex.Match(value).Success)
                {
                    throw new ArgumentException("The code verifier does not match the required format.", "value");
                }
                _codeVerifier = value;
            }
        }
    }
}
