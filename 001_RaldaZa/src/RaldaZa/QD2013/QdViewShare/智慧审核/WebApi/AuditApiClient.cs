/*
 * Declares the public AuditApiClient class, which has no members, so it holds no state and makes
 * no calls.
 */
using RaldaZa.QD2013.QDBusiness.Service;
using RaldaZa.QD2013.QDCommon;
using System.Security.Cryptography;
using DevExpress;
using DevExpress.XtraEditors;
using MessageBox = System.Windows.MessageBox;
using Newtonsoft.Json;

namespace RaldaZa.QD2013.QdViewShare.智慧审核.WebApi
{
    public class AuditApiClient
    {

    }
}
