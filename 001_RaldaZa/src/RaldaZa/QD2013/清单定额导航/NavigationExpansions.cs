using RaldaZa.Framework.Common;

namespace RaldaZa.QD2013.清单定额导航
{
    /// <summary>
    /// The listing and ration navigation panes offered to the bill item views (Plugin finds this
    /// factory by its interface).
    /// </summary>
    public class 清单定额导航Expansions : IExpansionFactory<IXmViewExpansion>
    {
        public IXmViewExpansion[] GetExpansionInstances()
        {
            return new IXmViewExpansion[]
            {
                new 目录导航.目录导航(),
                new 定额导航.定额导航(),
                new 清单导航.清单导航(),
                new 相同清单组价应用.相同清单组价应用(),
                new 新清单指引.新清单指引(),
                new 换算信息.换算信息(),
                new 补充定额.补充定额(),
                new 定额复用.定额复用(),
                new 企业数据.企业数据(),
                new 清单指引.清单指引()
            };
        }
    }
}
