using System.Collections.Generic;

namespace RaldaZa.QdParametric
{
    /// <summary>
    /// 可重新加载的数据存储
    /// </summary>
    public interface IStore
    {
        /// <summary>
        /// 重新加载
        /// </summary>
        void Reload();
    }

    /// <summary>
    /// 清单对应的定额
    /// </summary>
    public interface IRationStore : IStore
    {
        IEnumerable<Ration> GetRations(string qdybh);

        void Insert(string qdbh, string debh, Ration ration);
    }

    /// <summary>
    /// 清单参数（特征项）
    /// </summary>
    public interface IListingPropertyStore : IStore
    {
        IEnumerable<ListingProperty> GetProperties(string qdybh);

        /// <summary>
        /// 按 SQL 条件查找
        /// </summary>
        IEnumerable<ListingProperty> Find(string sqlConditions);
    }

    /// <summary>
    /// 清单的工作内容
    /// </summary>
    public interface IWorkContentStore
    {
        IEnumerable<WorkContent> GetWorkContents(string qdybh);
    }

    /// <summary>
    /// 其他工作内容
    /// </summary>
    public interface IOtherWorkContentStore : IStore
    {
    }

    /// <summary>
    /// 工程量系数，null 表示未保存
    /// </summary>
    public interface IGclXsStore
    {
        double? GetGclXs(string qdybh, string debh);
    }

    /// <summary>
    /// 主材使用频率，null 表示未保存
    /// </summary>
    public interface IZcFreqStore
    {
        double? GetZcFreq(string qdbh, string debh);
    }

    /// <summary>
    /// 定额属性
    /// </summary>
    public interface IRationPropertyStore
    {
        IEnumerable<RationProperty> Find(string debh);
    }

    /// <summary>
    /// 清单参数项：名称、值及参数表达式
    /// </summary>
    public class ListingProperty
    {
        public string Name { get; set; }

        public string Value { get; set; }

        public string Exp { get; set; }
    }

    /// <summary>
    /// 工作内容
    /// </summary>
    public class WorkContent
    {
    }

    /// <summary>
    /// 定额属性
    /// </summary>
    public class RationProperty
    {
    }
}
