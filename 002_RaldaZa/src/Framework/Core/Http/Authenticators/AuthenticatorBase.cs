namespace RaldaZa.Framework.Core.Http.Authenticators
{
    /// <summary>
    /// An authenticator that gives each request one parameter (e.g. an authorization header)
    /// made from the access token.
    /// </summary>
    public abstract class AuthenticatorBase
    {
        protected abstract Parameter GetAuthenticationParameter(string accessToken);
    }
}
