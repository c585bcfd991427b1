/*
 * Wraps an int cost state in a value type that compares, hashes and prints as that int. Ints
 * convert to it implicitly, which is how the two named states are built.
 */
using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The cost state a project review runs in (the workspace's E_CXCOST_STATE): a number, with
    /// the two limited states named.
    /// </summary>
    [Serializable]
    public struct CXCOST_STATE : IEquatable<CXCOST_STATE>
    {
        /// <summary>
        /// Built through the implicit int conversion. default(CXCOST_STATE) holds 0 and equals
        /// neither named state.
        /// </summary>
        public static readonly CXCOST_STATE Limit_2 = 2;

        public static readonly CXCOST_STATE Limit_3 = 3;

        private readonly int _value;

        public CXCOST_STATE(int value)
        {
            _value = value;
        }

        public int Value
        {
            get { return _value; }
        }

        public static implicit operator CXCOST_STATE(int value)
        {
            return new CXCOST_STATE(value);
        }

        public bool Equals(CXCOST_STATE other)
        {
            return _value == other._value;
        }

        public override bool Equals(object obj)
        {
            return obj is CXCOST_STATE && Equals((CXCOST_STATE)obj);
        }

        public override int GetHashCode()
        {
            // The value itself is the hash, so equal states always hash alike.
            return _value;
        }

        public override string ToString()
        {
            return _value.ToString();
        }
    }
}
