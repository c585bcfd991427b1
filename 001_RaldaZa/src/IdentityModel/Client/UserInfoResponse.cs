/*
 * Fills user claims from a JSON body once the base class calls InitializeAsync. The body's own
 * code field decides success; on success the claims come from the nested data object. On failure
 * the message field becomes the error message.
 */
using System;

namespace IdentityModel.Client
{
    /// <summary>
    /// Models a UserInfo response
    /// </summary>
    public class UserInfoResponse : ProtocolResponse
    {
        protected override async System.Threading.Tasks.Task InitializeAsync(object initializationData = null)
        {
            try
            {
                if (Json is null)
                {
                    return;
                }

                // Only the string 200 counts as success, whatever the HTTP status was. For
                // example, code 200 gives no error, while code 401 or a missing code gives an
                // error with the message copied.
                IsError = Json["code"]?.ToString() != "200";

                if (!IsError)
                {
                    UcToken = Json["UCToken"]?.ToString() ?? default;

                    var data = Json["data"] ?? default;

                    // With no data object, only UcToken is set and the claim properties stay null
                    // while IsError remains false.
                    if (data != null)
                    {
                        Sub = data[OidcConstants.UserInfoResponse.Subject]?.ToString() ?? default;
                        OrgId = data[OidcConstants.UserInfoResponse.OrgId]?.ToString() ?? default;
                        Org = data[OidcConstants.UserInfoResponse.Org]?.ToString() ?? default;
                        Role = data[OidcConstants.UserInfoResponse.Role]?.ToString() ?? default;
                        Name = data[OidcConstants.UserInfoResponse.Name]?.ToString() ?? default;

                        UserName = data[OidcConstants.UserInfoResponse.UserName]?.ToString() ?? default;
                    }
                }
                else
                {
                    ErrorMessage = Json["message"]?.ToString() ?? default;
                }
            }
            catch (Exception Ex)
            {
                // Any exception while reading the body, such as a data value that cannot be
                // indexed by key, becomes an error result instead of escaping.
                IsError = true;
                ErrorType = ResponseErrorType.Exception;
                ErrorMessage = Ex.Message;
                Exception = Ex;
            }


        }
        public string Sub { get; set; }
        public string OrgId { get; set; }
        public string Org { get; set; }
        public string Role { get; set; }


        public string Name { get; set; }

        public string UserName { get; set; }
        public string UcToken { get; set; }
    }
}
