/*
 * Pairs a current ration with its recommended candidates and the candidate picked for it. It gives
 * the pair value equality, so two instances with the same contents compare equal. Equals and
 * GetHashCode read the same four fields. DesRation is derived from SelectedItem and so is covered
 * through it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QdParametric
{
    /// <summary>
    /// 清单工作内容与对应的可选定额的数据体
    /// </summary>
    [Serializable]
    public class WorkContentItemModel : IEquatable<WorkContentItemModel>
    {
        private string _name;
        private RationItemModel _selectedItem;
        private Ration _srcRation;
        private List<RationItemModel> _recommendItems;

        /// <summary>
        /// 现行定额的名称
        /// </summary>
        public string Name
        {
            get { return this._name; }
            set { this._name = value; }
        }
        /// <summary>
        /// 当前页面选中的数据体
        /// </summary>
        public RationItemModel SelectedItem
        {
            get { return this._selectedItem; }
            set { this._selectedItem = value; }
        }

        /// <summary>
        /// 目标定额
        /// </summary>
        public Ration DesRation
        {
            get
            {
                // Null until a candidate has been picked.
                return this.SelectedItem == null ? null : this.SelectedItem.Ration;
            }
        }

        /// <summary>
        /// 现行定额
        /// </summary>
        public Ration SrcRation
        {
            get
            {
                return this._srcRation;
            }
            set { this._srcRation = value; }
        }
        /// <summary>
        /// 该定额的推荐项
        /// </summary>
        public List<RationItemModel> RecommendItems
        {
            get { return this._recommendItems; }
            set { this._recommendItems = value; }
        }

        public bool Equals(WorkContentItemModel other)
        {
            if (other == null)
            {
                return false;
            }
            // Name compares by string value. SelectedItem and SrcRation go through object.Equals,
            // so they compare by whatever equality those types define, or by reference if they
            // define none.
            if (!string.Equals(_name, other._name) || !Equals(_selectedItem, other._selectedItem)
                || !Equals(_srcRation, other._srcRation))
            {
                return false;
            }
            // Two null lists are equal. A null list never equals a non-null one, even an empty
            // one.
            if (_recommendItems == null || other._recommendItems == null)
            {
                return _recommendItems == other._recommendItems;
            }
            if (_recommendItems.Count != other._recommendItems.Count)
            {
                return false;
            }
            // Both lists must hold equal items in the same order; the same items in another order
            // are not equal.
            for (int i = 0; i < _recommendItems.Count; i++)
            {
                if (!Equals(_recommendItems[i], other._recommendItems[i])) return false;
            }
            return true;
        }
        
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The runtime types must match exactly, so a subclass instance never equals a base
            // instance with the same contents.
            if (obj.GetType() != this.GetType()) return false;
            return Equals((WorkContentItemModel)obj);
        }

        public override int GetHashCode()
        {
            // unchecked lets the multiply-by-397 and XOR steps wrap on overflow instead of
            // throwing in a checked build.
            unchecked
            {
                int hashCode = (_name != null ? _name.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (_selectedItem != null ? _selectedItem.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (_srcRation != null ? _srcRation.GetHashCode() : 0);
                // The list is folded in order the same way, so equal lists hash alike. Null and
                // empty lists both contribute 0, which is allowed because unequal objects may
                // share a hash. The hash follows every field, so an instance must not change while
                // it is a key in a hash set or dictionary.
                hashCode = (hashCode * 397) ^ (_recommendItems != null ? _recommendItems.Aggregate(0, (h, item) => unchecked((h * 397) ^ (item != null ? item.GetHashCode() : 0))) : 0);
                return hashCode;
            }
        }
    }
}
