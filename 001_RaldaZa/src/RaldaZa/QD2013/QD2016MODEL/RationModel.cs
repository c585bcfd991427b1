/*
 * A project item extended with the integer id of the ration catalog it is filed under.
 */
using System;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QD2016MODEL
{
    /// <summary>
    /// 存入自定义定额库的定额子目：带所属定额目录（RATCATID）的项目
    /// </summary>
    [Serializable]
    public class RationModel : XmItem
    {
        public int RATCATID { get; set; }
    }
}
