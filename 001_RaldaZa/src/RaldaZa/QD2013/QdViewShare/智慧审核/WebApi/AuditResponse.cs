/*
 * Result envelope made of a message, an error id, a status text and an arbitrary data object. It
 * is built through the Suss and Error factories or parsed from JSON with Json.NET. Suss sets the
 * success status text, and Error sets the failure status text plus an error id that defaults to 1.
 */
using RaldaZa.QD2013.QDBusiness.Service;
using RaldaZa.QD2013.QDCommon;
using DevExpress.Spreadsheet;
using System;
using System.Security.Policy;
using System.ServiceModel;
using System.Runtime.Serialization.Json;
using System.Runtime.Remoting.Messaging;
using System.Security.Cryptography;

using System.Web;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.SessionState;

using System.Web.Script.Serialization;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;

namespace RaldaZa.QD2013.QdViewShare.智慧审核.WebApi
{
    public class AuditResponse
    {
        /// <summary>
        /// These WCF message contract attributes mark Message and Status as headers and ErrId as a
        /// body member. They do not change how Json.NET maps fields in FromJson.
        /// </summary>
        [MessageHeader()]
        public string Message;
        [MessageBodyMember()]
        public int ErrId;
        [MessageHeader()]
        public string Status;
        /// <summary>
        /// Static, so one value is shared across all responses, and Json.NET does not read or write
        /// it with an instance.
        /// </summary>
        static string _VersionId;
        public static string VersionId
        {
            get
            {
                return _VersionId;
            }
            set
            {
                _VersionId = value;
            }
        }
        public object Data;
        public static AuditResponse FromJson(string json)
        {
            return JsonConvert.DeserializeObject<AuditResponse>(json);
        }

        public static AuditResponse Suss(object data, string msg)
        {
            return new AuditResponse
            {
                Message = msg,
                Status = "成功",
                Data = data
            };
        }

        public static AuditResponse Suss(string msg)
        {
            // The message-only overload leaves Data null.
            return Suss(null, msg);
        }

        public static AuditResponse Error(string msg = "", int errid = 1)
        {
            return new AuditResponse
            {
                Message = msg,
                ErrId = errid,
                Status = "失败"

            };
        }

        public static AuditResponse Error(Exception ex, int errid = 1)
        {
            // Only ex.Message is kept, so the exception type and stack trace are dropped.
            return Error(ex.Message, errid);
        }
    }
}
