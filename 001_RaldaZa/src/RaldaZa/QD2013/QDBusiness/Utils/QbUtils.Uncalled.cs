using RaldaZa.Framework.Core.Http;
using RaldaZa.Framework.Core.Http.Authenticators;

namespace RaldaZa.QD2013.QDBusiness.Utils
{
    // The part of QbUtils that nothing calls, moved unchanged out of QbUtils.cs: the authenticator of the
    // maker's web service, over an access-token model (RaldaZa4s4aAccessToken, DateTimeExtension) that
    // exists nowhere.
    public static partial class QbUtils
    {
        public class RaldaZaAuthenticator : AuthenticatorBase
        {
            /// <summary>
            /// One static lock shared by every authenticator instance, so only one thread at a time
            /// reads the token file or refreshes the token.
            /// </summary>
            private static readonly object TokenLock = new object();

            private static string GetHeader(string hash1, string hash2, Encoding encoding)
            {
                return null;
            }

            protected override Parameter GetAuthenticationParameter(string accessToken)
            {
                RaldaZa4s4aAccessToken fscToken = null;
                // Load and refresh stay under one lock, so two threads that both see an expired
                // token cannot both refresh it.
                lock (TokenLock) {
                    if (File.Exists(RaldaZa4s4aAccessToken.FilePath)) {
                        fscToken = RaldaZa4s4aAccessToken.Load(RaldaZa4s4aAccessToken.FilePath);
                    }
                    // Refresh when the file is missing, fails to load, or its AvailableTime is
                    // already in the past; otherwise reuse the stored token without a round trip.
                    if (fscToken == null || fscToken.AvailableTime < DateTimeExtension.Now()) {
                        fscToken = RaldaZa4s4aAccessToken.UpdateToken();
                    }
                }
                return default(Parameter); 
            }
        }
    }
}
