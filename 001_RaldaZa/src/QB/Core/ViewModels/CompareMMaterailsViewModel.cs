/*
 * Holds the state of a materials comparison across bidders for an ICompareMMaterails view: the
 * source material lists, the lists actually shown, decimal range bounds, filter flags, a fixed
 * list of conditions to pick from and the bidder collection. Only the two shown lists announce
 * that they were replaced. Every other property is plain, so a change made in code reaches the
 * view only when it reads the property again.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Runtime.InteropServices;
using QB.Core.Services;
using QB.Fx.Applications;
using QB.Core.Views;
using QB.Model;
using QB.Core;
using QB.Core.DataModels;
using DevExpress.XtraEditors.Controls;
using DevExpress.Xpf.Core;
using System.Collections.ObjectModel;


namespace QB.Core.ViewModels
{
    [Export]
    [ComVisible(false)]
    public class CompareMMaterailsViewModel : ViewModel<ICompareMMaterails>
    {
    
        /// <summary>
        /// Neither this property nor the escape command below raises change notification, so a
        /// command assigned after the view has bound is not picked up.
        /// </summary>
        private ICommand _reappraisalcommand;
        public ICommand Reappraisalcommand
        {
            get { return _reappraisalcommand; }
            set { _reappraisalcommand = value; }
        }
        private ICommand _escapecommand;
        public ICommand Escapecommand
        {
            get { return _escapecommand; }
            set { _escapecommand = value; }
        }

        public event PropertyChangedEventHandler SelectionPropertyChanged;

        public List<MMaterails> MaterialsZGC
        {
            get;
            set;            
        }

        public List<MMaterails> MaterialsDWGC
        {
            get;
            set;
        }

        /// <summary>
        /// Starts as an empty list, so reading ShowmMaterails before any assignment never gives
        /// null, while ShowMaterialsZGC below stays null until it is set.
        /// </summary>
        private List<MMaterails> _showmMaterails = new List<MMaterails>();
        public List<MMaterails> ShowmMaterails
        {
            get
            {
                return _showmMaterails;
            }
            set
            {
               _showmMaterails = value;
                // Raised only when the whole list is replaced; adding or removing entries in place
                // goes unnoticed, since List<T> reports no changes.
                OnPropertyChanged("ShowmMaterails");
            }
        }

        private List<MMaterails> _showMaterialsZGC;
        public List<MMaterails> ShowMaterialsZGC
        {
            get { return _showMaterialsZGC; }
            set 
            {
                _showMaterialsZGC = value;
                OnPropertyChanged("ShowMaterialsZGC");
            }
        }

        /// <summary>
        /// This bound, like ZyclUpText, SlDownText, SlUpText and JxdownText, defaults to zero and
        /// stores its value without notification despite its Text suffix.
        /// </summary>
        decimal _zyclDownText;
        public decimal ZyclDownText
        {
            get { return _zyclDownText; }
            set { _zyclDownText = value; }
        }

        decimal _zyclUpText;
        public decimal ZyclUpText
        {
            get { return _zyclUpText; }
            set { _zyclUpText = value; }
        }

        decimal _slDownText;
        public decimal SlDownText
        {
            get { return _slDownText; }
            set { _slDownText = value; }
        }

        decimal _slUpText;
        public decimal SlUpText
        {
            get { return _slUpText; }
            set { _slUpText = value; }
        }

        public string Ident
        {
            get;
            set;
        }

        decimal _jxdownText;
        public decimal JxdownText
        {
            get { return _jxdownText; }
            set { _jxdownText = value; }
        }

        public void CreateColumns(ObservableCollection<Bidder> Bidders)
        {          
        }

        public void CreateTbSlColumns(ObservableCollection<Bidder> Bidders)
        {

        }

        public void CreateKZJColumns(ObservableCollection<Bidder> Bidders)
        {

        }

        // _dbtjList
        List<string> _dbtjList = new List<string>(){
            "不限",
            "符合范围条件",
            "不符合范围条件",
            "远高于均值",
            "远低于均值",
            "不符合明标价",
            "投标人报价缺失"
        };
        // DbtjList
        public List<string> DbtjList
        {
            get { return _dbtjList; }
            // Replacing the seven default entries raises no notification, so a bound view keeps
            // showing the old entries.
            set { _dbtjList = value; }
        }
        //comboxSelectItem
        public string ComboxSelectItem {
            get;
            set;
        }

        //unSatisfy
        public bool UnSatisfy
        {
            get;
            set;
        }
        //satisfy
        public bool Satisfy
        {
            get;
            set;
        }

        public bool IgnoreIdent
        {
            get;
            set;
        }
        //isNearCheck
        public bool IsNearCheck
        {
            get;
            set;
        }
        public int SelectedIndex
        {
            get;
            set;
        }

        /// <summary>
        /// Adding or removing bidders notifies bound views through ObservableCollection, but
        /// assigning a new collection to this property does not.
        /// </summary>
        public ObservableCollection<Bidder> Bidders
        {
            get;
            set;
        }
    }
}
