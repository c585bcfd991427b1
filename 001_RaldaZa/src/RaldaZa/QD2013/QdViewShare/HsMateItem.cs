/*
 * Holds one Item of the first Mate in the mate file. The Name attribute fills both Name and
 * GroupName, Rule fills MateRule, And/Or come from optional attributes, and Value is true only for
 * "1".
 */
namespace RaldaZa.QD2013.QdViewShare
{
    public class HsMateItem
    {
        public string Name
        {
            get;
            set;
        }

        public string GroupName
        {
            get;
            set;
        }

        public string MateRule
        {
            get;
            set;
        }

        public string AndRuleName
        {
            get;
            set;
        }

        public string OrRuleName
        {
            get;
            set;
        }

        public bool Value
        {
            get;
            set;
        }
    }
}
