/*
 * Holds one settable string, VergionId, as the request's only data.
 */
namespace RaldaZa.QD2013.QdViewShare.智慧审核.WebApi
{
    public class AuditRequest
    {
        public string VergionId { get; set; }
    }
}
