// Stands in for the information-price download service of another version of the program (its client
// AccessClient<T>, the services DbBaseService.IDbBaseService / IDbBaseService3 and their data contracts
// XXJItemDto, XXJAreaDto, ReqId), which no registry serves and whose server can't be had. Every query
// answers nothing found: no areas, no information-price files.
using System.Collections.Generic;
using DevExpress.XtraEditors.Repository;

/// <summary>
/// The service client: Access gives the service of type T (here the stand-in, which finds nothing).
/// </summary>
public static class AccessClient<T> where T : class
{
    public static T Access
    {
        get { return DbBaseService.InfoPriceServiceStandIn.Instance as T; }
    }
}

/// <summary>
/// One information-price file the service lists.
/// </summary>
public class XXJItemDto
{
    public string Name { get; set; }
    public string FileTitle { get; set; }
    public string FileName { get; set; }
    public string PngIcon { get; set; }
    public string UpdateTime { get; set; }
    public int Month { get; set; }
    public int Gmmc { get; set; }
    public int Ggdl { get; set; }
    public int Done { get; set; }
    public string[] r2List { get; set; }
    public string fujian { get; set; }
    public string fuzhou { get; set; }
    public string displayArea { get; set; }
}

/// <summary>
/// One area of the service's area tree (province, city, district).
/// </summary>
public class XXJAreaDto
{
    private static readonly List<XXJAreaDto> _provinces = new List<XXJAreaDto>();

    /// <summary>The service's area tree: the stand-in has none.</summary>
    public static List<XXJAreaDto> Provinces
    {
        get { return _provinces; }
    }

    /// <summary>The area of the given id in the tree, or null.</summary>
    public static XXJAreaDto GetByPid(int pid)
    {
        foreach (var province in Provinces)
        {
            var found = province.Find(pid);
            if (found != null)
                return found;
        }
        return null;
    }

    private XXJAreaDto Find(int id)
    {
        if (Id == id)
            return this;
        foreach (var child in Children ?? new List<XXJAreaDto>())
        {
            var found = child.Find(id);
            if (found != null)
                return found;
        }
        return null;
    }

    public int Id { get; set; }
    public int PID { get; set; }
    public string Name { get; set; }
    public int Sort { get; set; }
    public bool IsSelected { get; set; }
    public List<string> ProjectCodeList { get; set; }
    public List<XXJAreaDto> Children { get; set; }
    public RepositoryItemTextEdit NameEditor { get; set; }

    public override string ToString()
    {
        return Name;
    }
}

namespace DbBaseService
{
    public interface IDbBaseService
    {
        List<XXJItemDto> GetXxjItems(dto.ReqId req);
    }

    public interface IDbBaseService3
    {
        List<XXJItemDto> GetXxjItemsBatch(List<int> areaIds, string beginTime, string endTime, string keyword, int pageCount, int pageNum);
    }

    /// <summary>
    /// The stand-in for both services: every query finds nothing.
    /// </summary>
    internal sealed class InfoPriceServiceStandIn : IDbBaseService, IDbBaseService3
    {
        internal static readonly InfoPriceServiceStandIn Instance = new InfoPriceServiceStandIn();

        public List<XXJItemDto> GetXxjItems(dto.ReqId req)
        {
            return new List<XXJItemDto>();
        }

        public List<XXJItemDto> GetXxjItemsBatch(List<int> areaIds, string beginTime, string endTime, string keyword, int pageCount, int pageNum)
        {
            return new List<XXJItemDto>();
        }
    }
}

namespace DbBaseService.dto
{
    /// <summary>
    /// A query of the service: area codes, period, keyword and page.
    /// </summary>
    public class ReqId
    {
        public string code { get; set; }
        public string qbegintime { get; set; }
        public string qkeyword { get; set; }
        public int PageCount { get; set; }
        public int qpagenum { get; set; }
        public string qxjworkspace { get; set; }
    }
}
