/*
 * Declares data-contract report settings: an abstract ReportConfig that holds a template file name
 * and a list of ResultType entries, and seven concrete configs. The concrete configs differ only
 * in the resource key each one passes to the template registration call in its SetDefaultValues
 * override. Each override stores the value returned by that call in TemplateFileName. ResultType
 * groups three strings that serialize together with the config.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using QB.Fx.Applications.Services;

namespace QB.Core.Controllers.Reporting
{[System.Runtime.InteropServices.ComVisible(false)]
    public class CatalogReportConfig : ReportConfig
    {
        protected override void SetDefaultValues()
        {
            TemplateFileName = Infragistics_Bridge.RegisterTemplate(Constants.ResourceName.ReportCatalogTemplate);
        }
    }
    [System.Runtime.InteropServices.ComVisible(false)]
    public class BJUtyReportConfig : ReportConfig
    {

        protected override void SetDefaultValues()
        {
            TemplateFileName = Infragistics_Bridge.RegisterTemplate(Constants.ResourceName.BJUtyReportTemplate);
        }
    }
    [System.Runtime.InteropServices.ComVisible(false)]
    public class NonCompeteFeeReportConfig : ReportConfig
    {
        protected override void SetDefaultValues()
        {
            TemplateFileName = Infragistics_Bridge.RegisterTemplate(Constants.ResourceName.NonCompeteFeeReportTemplate);
        }
    }
    [System.Runtime.InteropServices.ComVisible(false)]
    public class QDReportConfig : ReportConfig
    {
        protected override void SetDefaultValues()
        {
            TemplateFileName = Infragistics_Bridge.RegisterTemplate(Constants.ResourceName.ReportQDTemplate);
        }
    }
    [System.Runtime.InteropServices.ComVisible(false)]
    public class BJNegetiveReportConfig : ReportConfig
    {
        protected override void SetDefaultValues()
        {
            TemplateFileName = Infragistics_Bridge.RegisterTemplate(Constants.ResourceName.ReportBJNegetiveTemplate);
        }
    }
    [System.Runtime.InteropServices.ComVisible(false)]
    public class MItemReportConfig : ReportConfig
    {
        protected override void SetDefaultValues()
        {
            TemplateFileName = Infragistics_Bridge.RegisterTemplate(Constants.ResourceName.MItemReportTemplate);
        }
    }
    [System.Runtime.InteropServices.ComVisible(false)]
    public class MMaterailsReportConfig : ReportConfig
    {
        protected override void SetDefaultValues()
        {
            TemplateFileName = Infragistics_Bridge.RegisterTemplate(Constants.ResourceName.MMaterailReportTemplate);
        }
    }
    /// <summary>
    /// Only members marked DataMember take part in data-contract serialization, so TemplateFileName
    /// and ResultTypes are the saved state. [Serializable] separately allows runtime serialization
    /// of the backing fields.
    /// </summary>
    [Serializable]
    [DataContract]
    [System.Runtime.InteropServices.ComVisible(false)]
    public abstract class ReportConfig :  UserSettingsBase
    {
        [DataMember]
        public string TemplateFileName
        {
            get;set;
        }

        /// <summary>
        /// Sets nothing itself, so ResultTypes stays null until a caller or deserialization assigns
        /// it.
        /// </summary>
        protected ReportConfig()
        {
        }

        [DataMember]
        public List<ResultType> ResultTypes
        {
            get;set;
        }
    }
    /// <summary>
    /// A plain holder of three DataMember strings. None of them is checked, so any may be null or
    /// empty.
    /// </summary>
    [DataContract]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ResultType
    {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Reason { get; set; }
        [DataMember]
        public string According { get; set; }
    }
}
