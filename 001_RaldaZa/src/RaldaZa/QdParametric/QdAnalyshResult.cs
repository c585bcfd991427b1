/*
 * Holds the input and output of a bill-item analysis. QdAnalyseContext carries a Qdbh and a
 * property map; QdAnalyseResult carries the Qdbh, its components and a success flag set through
 * Fail or Succeed.
 */
using System.Collections.Generic;

namespace RaldaZa.QdParametric
{
    public class QdAnalyseContext
    {
        public string Qdbh { get; set; }

        public Dictionary<string, string> Properties { get; set; }
    }

    /// <summary>
    /// 清单解析
    /// </summary>
    public class QdAnalyseResult
    {
        public string Qdbh { get; set; }
        /// <summary>
        /// Starts as an empty list, so a Fail result exposes an empty list rather than null, with
        /// Qdbh null. The public constructor alone also leaves Success false.
        /// </summary>
        public List<QdComponent> Components { get; set; } = new List<QdComponent>();

        /// <summary>
        /// 解析是否成功
        /// </summary>
        public bool Success { get; private set; }

        public static QdAnalyseResult Fail()
        {
            var r = new QdAnalyseResult();
            r.Success = false;

            return r;
        }

        public static QdAnalyseResult Succeed(string qdbh, List<QdComponent> components) {
            var r = new QdAnalyseResult();
            r.Qdbh = qdbh;
            r.Components = components;
            r.Success = true;

            return r;
        }

        public QdAnalyseResult() { }
    }
}
