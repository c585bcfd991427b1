/*
 * Describes one tender-check location through read-only parts (content type, page, position,
 * origin URL and a correctness flag) plus a settable TargetNode. The static constructor fills a
 * shared map from property name to QBContentType. It scans the public properties of ClItem and
 * then XmItem, keeping those that carry a PropertySupportInfoAttribute whose BusinessType is
 * 投标文件检测.
 */
using System;
using System.Collections.Generic;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness.投标检测
{
    /// <summary>
    /// 投标文件校审对应工作簿位置的校正参数。几种情况，几种生成规则：
    /// 1.各种fytable：文档路径与文档工作簿名
    /// 2.工程选项设置：某个工作表的某个选项
    /// 3.工作表：文档路径与文档工作簿名
    /// 4.清单项目设置：清单类型与项目编码与清单项目的名称
    /// </summary>
    internal class QbLocateUrl
    {
        private readonly Dictionary<string, string> dicCorrectParam;

        private readonly Dictionary<string, string> dicLocateParam;

        /// <summary>
        /// Keys are bare property names from both ClItem and XmItem. Dictionary.Add throws on a
        /// repeated key, so a tagged name present on both types makes the type initializer fail and
        /// leaves QbLocateUrl unusable.
        /// </summary>
        private static readonly Dictionary<string, QBContentType> dicContentTypeMapping;

        /// <summary>
        /// 生成QbLocateUrl的对象表示，用于及时更改校正条件
        /// </summary>
        /// <param name="url"></param>
        public QbLocateUrl(string url)
        {
           
        }



        private readonly QBContentType contentType;

     

        public QBContentType ContentType
        {
            get { return this.contentType; }
        }

        private readonly bool isCorrect;

        public bool IsCorrect
        {
            get { return this.isCorrect; }
        }

        /// <summary>
        /// Has an initializer, so it reads as "" rather than null.
        /// </summary>
        private readonly string originUrl = "";

        public string OriginUrl
        {
            get { return this.originUrl; }
        }

        private readonly string page;

        public string Page
        {
            get { return this.page; }
        }

        private readonly string originPage;

        public string OriginPage
        {
            get { return this.originPage; }
        }

        private readonly string position;

        public string Position
        {
            get { return this.position; }
        }



        /// <summary>
        /// The only settable member, so a caller can attach the matched node after construction.
        /// </summary>
        private object targetNode;

        public object TargetNode
        {
            get { return this.targetNode; }
            set { this.targetNode = value; }
        }

        static QbLocateUrl()
        {

            dicContentTypeMapping = new Dictionary<string, QBContentType>();
            Type type = typeof(ClItem);
            PropertySupportInfoAttribute props;
            string contentType = "";
            string contentTypeUrl = "";
            // Properties without the attribute, or tagged for another business type, are skipped;
            // for the rest, the enum value from the attribute is stored under the property's name.
            foreach (var item in type.GetProperties())
            {
                props = Attribute.GetCustomAttribute(item, typeof(PropertySupportInfoAttribute)) as PropertySupportInfoAttribute;
                if (props != null && props.BusinessType == BusinessType.投标文件检测)
                {
                    contentType = ((QBContentType)(props.ContentType)).ToString();
                    contentTypeUrl = item.Name;
                    dicContentTypeMapping.Add(contentTypeUrl, (QBContentType)(props.ContentType));
                }
            }
            type = typeof(XmItem);
            foreach (var item in type.GetProperties())
            {
                props = Attribute.GetCustomAttribute(item, typeof(PropertySupportInfoAttribute)) as PropertySupportInfoAttribute;
                if (props != null && props.BusinessType == BusinessType.投标文件检测)
                {
                    contentType = ((QBContentType)(props.ContentType)).ToString();
                    contentTypeUrl = item.Name;
                    dicContentTypeMapping.Add(contentTypeUrl, (QBContentType)(props.ContentType));
                }
            }
        }
    }
}
