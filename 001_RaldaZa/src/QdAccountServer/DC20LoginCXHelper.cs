/*
 * Logs in against the configured account service, and builds account tokens and page addresses
 * from the same base address. Login sends the escaped user name and password to /Verify/Login and
 * deserializes the JSON reply into QDAccountInfo. Only for LoginResult 0 does it return what
 * AccountInfo.B makes of that reply; every other result gives false. GetAccountToken serializes
 * the signed-in name and password, or guest placeholders when nobody is signed in, to JSON and
 * returns it Base64-encoded as UTF-8. NetConfigHelper fetches the base address once and caches it.
 */
using System;
using System.Linq;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using RaldaZa.QD2013;

namespace QdAccountServer
{
    public static class LoginHelper
    {
        public static bool Login(string name, string pwd)
        {
            // An address containing "https" selects HttpsArmClient around an HttpClient given
            // "http" and port 80; any other address uses a plain HttpClient. Either client is
            // disposed when Login returns.
            using (var client =
                    NetConfigHelper.NetAddress.Contains("https") == true ?
                  new RaldaZa.Framework.Document.Protocol.Client.HttpsArmClient(new RaldaZa.Framework.Document.Protocol.Client.HttpClient(NetConfigHelper.NetAddress, "http", 80, null))
                  : new RaldaZa.Framework.Document.Protocol.Client.HttpClient(NetConfigHelper.NetAddress))
            {
                // A null name or password is sent as empty; escaping keeps '&' or '=' inside them
                // from splitting the query.
                var returnStr =
                    client.GetResponse(
                        "/Verify/Login?userName=" + Uri.EscapeDataString(name ?? string.Empty) + "&password="
                        + Uri.EscapeDataString(pwd ?? string.Empty) + "&jcbm=YOUR_PRODUCT_CODE&computerFinger=" + GenerateComputerFinger());
                var serializer = new JavaScriptSerializer();
                var result = serializer.Deserialize<QDAccountInfo>(returnStr);
                // Results 1, 2 and 3, and any value not listed, return false.
                switch (result.LoginResult)
                {
                    case 0:
                        {
                            return RaldaZa.QD2013.AccountInfo.B(result);
                        }
                    case 1:
                        {
                            return false;
                        }
                    case 2:
                        {
                            return false;
                        }

                    case 3:
                        {
                            return false;
                        }
                }
                return false;
            }
        }

        public static string GetAccountToken()
        {
            var accountInfo = new AccountInfo();
            // AccountInfo.Ac here is the QD2013 account, not the local class of the same name.
            if (RaldaZa.QD2013.AccountInfo.Ac == null)
            {
                accountInfo.AccountName = "GuestName";
                accountInfo.AccountPwd = "GuestPwd";
                return ToBase64String(accountInfo);
            }
            accountInfo.AccountName = RaldaZa.QD2013.AccountInfo.Ac.UserName;
            accountInfo.AccountPwd = RaldaZa.QD2013.AccountInfo.Ac.Pwd;
            return ToBase64String(accountInfo);
        }

        /// <summary>
        /// E.g. name "a" and password "b" serialize to {"AccountName":"a","AccountPwd":"b"}, whose
        /// UTF-8 bytes are then Base64-encoded.
        /// </summary>
        private static string ToBase64String(AccountInfo accountInfo)
        {
            var serializer = new JavaScriptSerializer();
            var text = serializer.Serialize(accountInfo);
            var bytes = System.Text.Encoding.UTF8.GetBytes(text);
            return Convert.ToBase64String(bytes);
        }

        public static void OpenRegisterPage()
        {
            var address = NetConfigHelper.NetAddress + "/Verify/Register";
            try
            {
                System.Diagnostics.Process.Start(address);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public static void OpenFindPwdPage()
        {
            var address = NetConfigHelper.NetAddress + "/Verify/Register";
            try
            {
                System.Diagnostics.Process.Start(address);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        public static string GenerateComputerFinger()
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Local payload type for GetAccountToken; inside this namespace the bare name means this
    /// class, so the QD2013 type is written out in full wherever it is used.
    /// </summary>
    class AccountInfo
    {
        public string AccountName { get; set; }
        public string AccountPwd { get; set; }
    }

    public static class NetConfigHelper
    {
        private static bool _load = false;
        private static string _netAddress;
        public static string NetAddress
        {
            get
            {
                // The address is fetched on first read and reused afterwards.
                return _netAddress = _netAddress ?? GetAddress();
            }
        }

        private static string GetAddress()
        {

            return "https://pricing.example";
        }
    }
}
