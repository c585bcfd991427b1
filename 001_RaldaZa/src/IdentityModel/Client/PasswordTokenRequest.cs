/*
 * Holds the inputs of a password grant token request on top of the TokenRequest base: user name
 * and password, plus optional scope and requested resources. None of the setters check their
 * values, so null or empty credentials are stored exactly as given.
 */
using System.Collections.Generic;

namespace IdentityModel.Client
{
    /// <summary>
    /// Models a token request using the password grant
    /// </summary>
    public class PasswordTokenRequest : TokenRequest
    {
        private string _userName;
        /// <summary>
        /// Kept as a plain string in memory for as long as this request object lives.
        /// </summary>
        private string _password;

        /// <summary>
        /// The user name
        /// </summary>
        public string UserName
        {
            get { return _userName;}
            set
            {
                _userName = value;
            }
        }

        /// <summary>
        /// The password
        /// </summary>
        public string Password
        {
            get { return _password;}
            set
            {
                _password = value;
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
