/*
 * Mutable pair of a key string and a value string with plain getters and setters. Nothing is
 * checked, so either may be null.
 */
namespace RaldaZa.QD2013.Model.ReadWrite
{
    internal class PkgKeyValue
    {
        private string key;
        private string value;
        internal string Key
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return key;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                key = value;
            }
        }

        internal string Value
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                // this.value names the field, and the bare value is the incoming setter value.
                this.value = value;
            }
        }
    }
}
