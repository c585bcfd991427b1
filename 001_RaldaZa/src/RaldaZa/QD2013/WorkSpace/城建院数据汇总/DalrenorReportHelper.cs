/*
 * Keeps two private static members, a counter starting at zero and an id, which every instance
 * shares.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;

namespace RaldaZa.QD2013.WorkSpace.城建院数据汇总 {
    public class DalrenorReportHelper {
        private static int counter = 0;

        private static int id { get; set; }
    }
}
