/*
 * Models a project as a bindable object whose descriptive setters raise change events only when
 * the value actually changes. IsOverdue and State are computed from the fields on every read, so
 * they are only refreshed through events raised by other setters. DataContract serialization
 * writes some values through their fields and others through their properties. DocumentRoot
 * supplies the bidders that GetValidTenderList filters, and Clone copies the descriptive and time
 * values but not the document, check state or settings.
 */
using QB.Fx;
using QB.Model;

using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using DevExpress.Spreadsheet;

namespace QB.Main.Modules.Domain
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [DataContract]
    public class Project : BindableBase
    {
        #region DataMember fields

        /// <summary>
        /// The data-member attributes sit on these fields rather than on the properties, so
        /// deserialization writes the fields directly and raises no change events.
        /// </summary>
        [DataMember]
        private string _name;

        [DataMember]
        private string _area;

        [DataMember]
        private string _category;

        [DataMember]
        private string _buildingType;

        [DataMember]
        private string _evaluationMethod;

        [DataMember]
        private DateTime? _deadline;
        #endregion

        #region private few
        private string _fileName;
        private string  _number;
        
        /// <summary>
        /// New projects start checked; because this field is not a data member and
        /// DataContractSerializer skips field initializers, a deserialized project reads false
        /// here.
        /// </summary>
        private bool _isChecked = true;

        /// <summary>
        /// Both timestamps take the construction time for new instances; Clone overwrites them with
        /// the source's values.
        /// </summary>
        private DateTime _created = DateTime.Now;

        private DateTime _historyTime = DateTime.Now;

        private DocumentRoot documentRoot;
        #endregion

        #region DataMember properties
        [DataMember]
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }
        [DataMember]
        public string Number
        {
            get { return _number; }
            set { _number = value; }
        }
        public string Name
        {
            get { return _name; }
            set
            {
                // The comparison keeps a repeated assignment of the same name from firing events;
                // DisplayName is raised too so anything bound to it refreshes along with the name.
                if (_name != value)
                {
                    _name = value;
                    RaisePropertyChanged("Name");
                    RaisePropertyChanged("DisplayName");
                }
            }
        }

        public string Area
        {
            get { return _area; }
            set
            {
                if (_area != value)
                {
                    _area = value;
                    RaisePropertyChanged("Area");
                }
            }
        }

        public string Category
        {
            get { return _category; }
            set
            {
                if (_category != value)
                {
                    _category = value;
                    RaisePropertyChanged("Category");
                }
            }
        }

        public string BuildingType
        {
            get { return _buildingType; }
            set
            {
                if (_buildingType != value)
                {
                    _buildingType = value;
                    RaisePropertyChanged("BuildingType");
                }
            }
        }

        public string EvaluationMethod
        {
            get { return _evaluationMethod; }
            set
            {
                if (_evaluationMethod != value)
                {
                    _evaluationMethod = value;
                    RaisePropertyChanged("EvaluationMethod");
                }
            }
        }

        public DateTime? Deadline
        {
            get { return _deadline; }
            set
            {
                // The nullable comparison treats null and null as equal and fires nothing;
                // IsOverdue is raised as well because it is derived from this field and has no
                // setter of its own.
                if (_deadline != value)
                {
                    _deadline = value;
                    RaisePropertyChanged("Deadline");
                    RaisePropertyChanged("IsOverdue");
                }
            }
        }

        public bool IsOverdue
        {
            get
            {
                // Only calendar days count: a deadline at any hour of day D is overdue from the
                // first moment of day D+1, not during day D itself.
                if (_deadline == null)
                    return false;

                return DateTime.Now.Date > _deadline.Value.Date;
            }
        }
        #endregion

        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                if (_isChecked != value)
                {
                    _isChecked = value;
                    RaisePropertyChanged("IsChecked");
                }
            }
        }

        #region State property

        public string State
        {
            get
            {
                // Only a null evaluation method gives the first text; an empty string counts as
                // set and gives the second.
                if (_evaluationMethod == null)
                    return "編輯中";

                return "評標中";
            }
        }
        #endregion
        [DataMember]
        public DateTime Created
        {
            get { return _created; }
            set { _created = value; }
        }
        [DataMember]
        public DateTime HistroyTime
        {
            get { return _historyTime; }
            set { _historyTime = value; }
        }

        /// <summary>
        /// The bidders taking part in the evaluation (valid, enabled, not withdrawn), in order.
        /// </summary>
        public System.Collections.Generic.List<Bidder> GetValidTenderList()
        {
            var bidders = new System.Collections.Generic.List<Bidder>();
            // With no document root the result is an empty list, not null; otherwise each bidder
            // that passes all three checks is kept in document order, with TobidderState counting
            // as clear only when null or empty. Each call builds a new list.
            if (documentRoot != null)
                foreach (Bidder bidder in documentRoot.Bidders)
                    if (bidder.BiddingCheck && bidder.Available && string.IsNullOrEmpty(bidder.TobidderState))
                        bidders.Add(bidder);
            return bidders;
        }

        [DataMember]
        public DocumentRoot DocumentRoot
        {
            get { return documentRoot; }
            set
            {
                documentRoot = value;
            }
        }

        /// <summary>
        /// Builds a plain Project through the setters; DocumentRoot, ProjectTemplates and Setting
        /// stay null and IsChecked stays true, so GetValidTenderList on the copy returns an empty
        /// list.
        /// </summary>
        public virtual Project Clone() 
        {
            Project project = new Project();

            project.Name = this.Name;
            project.BuildingType = this.BuildingType;
            project.Category = this.Category;
            project.Area = this.Area;
            project.EvaluationMethod = this.EvaluationMethod;
            project.Deadline = this.Deadline;
            project.Created = this.Created;
            project.HistroyTime = this.HistroyTime;
            project.FileName = this.FileName;
            project.Number = this.Number;

            return project;
        }

        /// <summary>
        /// 项目模板: the templates the project's deadline dialog offers (none until they are set).
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<ProjectTemplate> ProjectTemplates { get; set; }

        /// <summary>
        /// 评标参数: the project's settings (written to import/Setting/ProjectSetting.xml beside the project file).
        /// </summary>
        public ProjectSettings Setting { get; set; }
    }
}
