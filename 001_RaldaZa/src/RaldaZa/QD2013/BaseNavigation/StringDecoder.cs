/*
 * Decode always throws NotSupportedException for every id, with the requested id appended to the
 * message.
 */
using System;

namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// 程序中编码隐藏的文字（按编号）。编号对应的文字表不在此版本中，也不作解码：取用时报错。
    /// </summary>
    public static class StringDecoder
    {
        public static string Decode(int id)
        {
            throw new NotSupportedException("编码文字表不在此版本中: " + id);
        }
    }
}
