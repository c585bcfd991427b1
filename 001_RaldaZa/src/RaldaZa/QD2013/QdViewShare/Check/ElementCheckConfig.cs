/*
 * Loads the element-check schema from an XML file once, in the static constructor, and exposes it
 * as a shared list of plans. Each EngineeringCheck element becomes an ElementCheckItem stored by
 * Name. Each Plan becomes an ElementCheckPlan whose groups are built first from the Group
 * attributes and then filled by looking up every Item text in that name table. The same item
 * instance is therefore shared by every group and plan that lists it. The bool beside each item
 * starts as its HaveRepair value, while the bool beside each group is its IsDefaultCheck value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Linq;

namespace RaldaZa.QD2013.QdViewShare.Check
{
    public static class ElementCheckConfig
    {
        /// <summary>
        /// This path resolves against the application's base directory, not the process's current
        /// directory, so a changed working directory does not affect the load.
        /// </summary>
        private static string _conifgPath = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Xml/Check/ElementCheck.xml");
        /// <summary>
        /// Built by LoadConfig and handed out as is by GetCheckPlans, so every caller sees and
        /// changes this one list.
        /// </summary>
        private static List<ElementCheckPlan> _elementCheckPlans;
        /// <summary>
        /// Keyed by item Name; it must be filled before the plans are read, since plan items are
        /// resolved only through it.
        /// </summary>
        private static Dictionary<string, ElementCheckItem> _elementCheckItems;

        /// <summary>
        /// Runs LoadConfig before the first use of the class; if the file is missing or malformed,
        /// the exception surfaces as a TypeInitializationException on this and every later access.
        /// </summary>
        static ElementCheckConfig()
        {
            LoadConfig();
        }

        private static void LoadConfig()
        {
            _elementCheckItems = new Dictionary<string, ElementCheckItem>();
            _elementCheckPlans = new List<ElementCheckPlan>();

            XDocument xDocument = XDocument.Load(_conifgPath);
            // Each child must have ElementType, Match, FieldName, CheckModel, ErrorInfo and
            // HaveRepair elements, or the ElementCheckItem constructor throws
            // NullReferenceException.
            var v = xDocument.Element("EngineeringCheckSchema").Element("EngineeringChecks").Elements("EngineeringCheck").Select(xElement => new ElementCheckItem(xElement)).ToList();
            foreach (var keyValuePair in v)
            {
                // Dictionary.Add throws on a repeated name, and on the null name left by an item
                // without a Name element, so names must be present and unique.
                _elementCheckItems.Add(keyValuePair.Name, keyValuePair);
            }

            foreach (var plan in xDocument.Element("EngineeringCheckSchema").Element("CheckPlans").Elements("Plan"))
            {
                ElementCheckPlan planTemp = new ElementCheckPlan(plan);
                foreach (var group in plan.Element("Groups").Elements("Group"))
                {
                    foreach (var item in group.Element("Items").Elements("Item"))
                    {
                        // The item text must equal a Name from EngineeringChecks exactly;
                        // otherwise the indexer throws KeyNotFoundException.
                        var thisItem = _elementCheckItems[item.Value];
                        // Finds the group the plan constructor built for this Group element by
                        // matching names; if names repeat, First takes the earliest one.
                        var planGroup = planTemp.ElementCheckGroups.First(x => x.Key.Name == group.Attribute("Name").Value).Key;
                        // ElementCheckItem does not override equality, so these tests compare
                        // instances; because every lookup returns the shared instance, an item
                        // listed twice is added once.
                        if (!planGroup.CheckItems.ContainsKey(thisItem))
                        {
                            // The stored bool starts as HaveRepair, and
                            // ElementCheckHelper.CheckAction runs only entries whose bool is true.
                            planGroup.CheckItems.Add(thisItem, thisItem.HaveRepair);
                        }
                        if (!planTemp.ElementCheckItems.ContainsKey(thisItem))
                        {
                            // The plan also keeps a flat set of every item across all its groups.
                            planTemp.ElementCheckItems.Add(thisItem, thisItem.HaveRepair);
                        }
                    }
                }

                _elementCheckPlans.Add(planTemp);
            }
        }

        public static List<ElementCheckPlan> GetCheckPlans()
        {
            return _elementCheckPlans;
        }
    }

    /// <summary>
    /// A named set of check items, each paired with an enabled flag; plans key groups by instance.
    /// </summary>
    public class ElementCheckGroup
    {
        private string name;
        private bool isDefaultCheck;
        private Dictionary<ElementCheckItem, bool> checkItems;

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public bool IsDefaultCheck
        {
            get
            {
                return isDefaultCheck;
            }
            set
            {
                isDefaultCheck = value;
            }
        }

        public Dictionary<ElementCheckItem, bool> CheckItems
        {
            get
            {
                return checkItems;
            }
            set
            {
                checkItems = value;
            }
        }
    }

    /// <summary>
    /// One configured check rule read from an EngineeringCheck element; its Name links it to an
    /// IElementCheck whose CheckItem equals it.
    /// </summary>
    public class ElementCheckItem
    {
        private string name;
        private CheckElementType elementType;
        private string _match;
        private string fieldName;
        private string checkModel;
        private string errorInfo;
        private bool haveRepair;

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public CheckElementType ElementType
        {
            get
            {
                return elementType;
            }
            set
            {
                elementType = value;
            }
        }

        public string Match
        {
            get
            {
                return _match;
            }
            set
            {
                _match = value;
            }
        }

        public string FieldName
        {
            get
            {
                return fieldName;
            }
            set
            {
                fieldName = value;
            }
        }

        public string CheckModel
        {
            get
            {
                return checkModel;
            }
            set
            {
                checkModel = value;
            }
        }

        public string ErrorInfo
        {
            get
            {
                return errorInfo;
            }
            set
            {
                errorInfo = value;
            }
        }

        public bool HaveRepair
        {
            get
            {
                return haveRepair;
            }
            set
            {
                haveRepair = value;
            }
        }

        /// <summary>
        /// Enum.Parse is case-sensitive here and throws ArgumentException for text that is not a
        /// CheckElementType member.
        /// </summary>
        public static CheckElementType GetEnumName(string description)
        {
            return (CheckElementType)Enum.Parse(typeof(CheckElementType), description);
        }

        /// <summary>
        /// Splits a '|'-separated list of names and ORs each parsed value into None. An empty segment,
        /// such as a trailing '|', makes Enum.Parse throw.
        /// </summary>
        private static CheckElementType GetEnumNames(string descriptions)
        {
            CheckElementType names = CheckElementType.None;

            foreach (string description in descriptions.Split('|'))
            {
                names |= GetEnumName(description);
            }

            return names;
        }

        public ElementCheckItem(XElement x)
        {
            // A missing Name element yields null rather than an exception; every other child is
            // required.
            name = x.Element("Name") != null ? x.Element("Name").Value : null;
            // For example, ElementType text 定额|材料 gives 定额 | 材料, so the item passes CheckAction's
            // mask test for both kinds.
            elementType = GetEnumNames(x.Element("ElementType").Value);
            _match = x.Element("Match").Value;
            fieldName = x.Element("FieldName").Value;
            checkModel = x.Element("CheckModel").Value;
            errorInfo = x.Element("ErrorInfo").Value;
            // Convert.ToBoolean accepts True or False in any case, with surrounding spaces, and
            // throws FormatException otherwise.
            haveRepair = Convert.ToBoolean(x.Element("HaveRepair").Value);
        }

        /// <summary>
        /// An item made in code (Document.CheckAll: one of the 一键检查 check items by name).
        /// </summary>
        public ElementCheckItem()
        {
        }
    }

    public class ElementCheckPlan
    {
        private string name;
        private Dictionary<ElementCheckGroup, bool> elementCheckGroups;
        private Dictionary<ElementCheckItem, bool> elementCheckItems;

        /// <summary>
        /// Leaves both dictionaries null, so ElementCheckGroups and ElementCheckItems must be set
        /// before the plan is used.
        /// </summary>
        public ElementCheckPlan()
        {

        }

        public ElementCheckPlan(XElement x)
        {
            name = x.Attribute("Name").Value;
            // Each Group needs Name and IsDefaultCheck attributes; groups start with empty
            // CheckItems that LoadConfig fills, and the dictionary value decides whether
            // CheckAction visits the group.
            elementCheckGroups = x.Element("Groups").Elements("Group").Select(ec => new ElementCheckGroup
            {
                Name = ec.Attribute("Name").Value,
                IsDefaultCheck = Convert.ToBoolean(ec.Attribute("IsDefaultCheck").Value),
                CheckItems = new Dictionary<ElementCheckItem, bool>()
            }).ToDictionary(xx => xx, xx => xx.IsDefaultCheck);
            elementCheckItems = new Dictionary<ElementCheckItem, bool>();
        }

        public string Name { get { return name; } set { name = value; } }
        public Dictionary<ElementCheckGroup, bool> ElementCheckGroups
        {
            get
            {
                return elementCheckGroups;
            }
            set
            {
                elementCheckGroups = value;
            }
        }
        public Dictionary<ElementCheckItem, bool> ElementCheckItems
        {
            get
            {
                return elementCheckItems;
            }
            set
            {
                elementCheckItems = value;
            }
        }
    }
}
