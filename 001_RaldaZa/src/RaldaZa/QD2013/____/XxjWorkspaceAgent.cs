using DevExpress.Spreadsheet;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.计价依据
{
    /// <summary>
    /// The information-price workbook the 选择询价文件 window looks in: its defined names 询价稿_地区_区县专业
    /// are the inquiry files it lists. The program opens no such workbook, so it holds none of them.
    /// </summary>
    public static class WorkspaceAgent
    {
        private static readonly Workbook _viewDoc = new Workbook();

        /// <summary>
        /// 信息价工作簿
        /// </summary>
        public static Workbook ViewDoc
        {
            get { return _viewDoc; }
        }

        /// <summary>
        /// The inquiry file downloaded for the county of the area; none is downloaded (null).
        /// </summary>
        public static InfoPrice GetDownLoadXxj(string area, string county)
        {
            return null;
        }
    }

    /// <summary>
    /// The program's place (its city).
    /// </summary>
    public static class CommonValues
    {
        /// <summary>
        /// 当前城市 (none set: empty)
        /// </summary>
        public static string City { get; set; } = "";
    }

    /// <summary>
    /// Whether a city (CityName) is one the inquiry files are kept for, and its province and city names.
    /// </summary>
    public static class CityCause
    {
        public static string CityName { get; set; }

        public static bool isFindCityValue { get; private set; }

        public static string ProvinceName { get; private set; }

        public static string City { get; private set; }

        /// <summary>
        /// Works out the province and city of CityName, written 省/市 (or 省市 with the 省 in it);
        /// isFindCityValue tells whether one was found.
        /// </summary>
        public static void FindCityValues()
        {
            ProvinceName = "";
            City = "";
            isFindCityValue = false;
            string name = (CityName ?? "").Trim();
            if (name.Length == 0)
                return;
            string[] parts = name.Split('/');
            if (parts.Length == 2)
            {
                ProvinceName = parts[0];
                City = parts[1];
            }
            else
            {
                int at = name.IndexOf('省');
                if (at < 0 || at == name.Length - 1)
                    return;
                ProvinceName = name.Substring(0, at + 1);
                City = name.Substring(at + 1);
            }
            isFindCityValue = ProvinceName.Length > 0 && City.Length > 0;
        }
    }
}
