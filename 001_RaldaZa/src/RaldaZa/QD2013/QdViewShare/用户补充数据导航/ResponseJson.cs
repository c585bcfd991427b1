/*
 * Collects the outcome of an operation that may run in steps. It starts successful, and AddResult
 * folds each step's result and message into it.
 */
namespace RaldaZa.QD2013.QdViewShare.用户补充数据导航
{
    /// <summary>
    /// 一次操作的结果：成否、错误信息、所得数据与目标
    /// </summary>
    public class ResponseJson
    {
        public bool Result { get; set; }
        public string ErrMsg { get; set; }
        public object Data { get; set; }
        public string TargetId { get; set; }

        /// <summary>
        /// 并入一步的结果：有一步不成即不成，错误信息接在后面
        /// </summary>
        public void AddResult(ResponseJson step)
        {
            // A null step changes nothing.
            if (step == null)
                return;
            // Once any step fails, Result stays false.
            Result = Result && step.Result;
            // Messages join with line breaks, for example "A" then "B" gives "A\r\nB". Empty
            // messages are skipped.
            if (!string.IsNullOrEmpty(step.ErrMsg))
                ErrMsg = string.IsNullOrEmpty(ErrMsg) ? step.ErrMsg : ErrMsg + "\r\n" + step.ErrMsg;
        }

        public ResponseJson()
        {
            Result = true;
        }
    }
}
