namespace RaldaZa.QD2013.TemplateCenter
{
    /// <summary>
    /// 公共常量
    /// </summary>
    public struct PubConst
    {
        #region Template
        //分类模板
        public const string TEMPLATE_CLASSTEMPLATE = "5001";  //5001;
        //目录模板
        public const string TEMPLATE_DIRTEMPLATE = "5002";  //5002
        //工项总结模板
        public const string TEMPLATE_PROJECTSUMMARY = "5003";  //5003
        //消耗量定额
        public const string TEMPLATE_COSTRATION = "5004";  //5004
        //拼装法定额
        public const string TEMPLATE_COSTTEMPLATE = "5005";  //5005
        //单价法定额
        public const string TEMPLATE_INTEGRATEDPRICE = "5006";  //5006
        //其他费用定额
        public const string TEMPLATE_OTHERCOST = "5007";  //5007
        //复合造价定额
        public const string TEMPLATE_COMPLEXCOST = "5008";  //5008
        //费用定额
        public const string TEMPLATE_FEECONDITION = "5009";  //5009
        //管理费用定额
        public const string TEMPLATE_MANAGEMENTFEE = "5010";
        //套用带石壁工程内容的复合造价定额
        public const string TEMPLATE_COMPLEXCOSTWITHSB = "5011";
        #endregion
    }

}
