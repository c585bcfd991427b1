/*
 * Wraps another stream and, after each Read, raises ProgressChanged with the whole-number
 * percentage of Position over Length, but only when that percentage differs from the last one
 * reported.
 */
using System.Collections.Concurrent;
using System.ComponentModel;

namespace RaldaZa.Framework.Serialization
{
    public class ReadProgressStream : ContainerStream    //读取时报告进度的流
    {
        private int _lastProgress;

        public ReadProgressStream(System.IO.Stream stream) : base(stream)
        {
        }

        public event ProgressChangedEventHandler ProgressChanged;        //进度更改事件

        public override int Read(byte[] buffer, int offset, int count)   //read底层读取缓存请求数，但实际读取的总数有可能小于设置的缓存区总字节数
        {
            int num = this.ContainedStream.Read(buffer, offset, count);      //将数据从流缓存中读入到缓冲区
            // Integer division truncates, so Position 250 of Length 1000 gives 25; a non-seekable
            // stream or a Length of 0 or 1 gives 0.
            long num2 = (this.CanSeek && (this.Length > 1L)) ? ((100L * this.Position) / this.Length) : 0L;    //可定位且长度大于1时，计算当前位置占总长度的百分比，否则为0
            if (num2 != _lastProgress)                  //进度有变化
            {
                if (ProgressChanged != null)            //有订阅者
                    this.ProgressChanged(this, new ProgressChangedEventArgs((int)num2, null));    //进度条改变
                _lastProgress = (int)num2;              //记录当前进度
            }
            return num;
        }
    }
}
