/*
 * Names the crypt kinds a package can be saved with and holds settings for each save: HeadInfo
 * starts false and CryptKind starts as the default, "2002".
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace RaldaZa.QD2013.Model
{
    public class PkgSaveOption
    {
        public const string DefaultCryptKind = CryptKind2002;
        public const string CryptKind3000 = "3000";
        public const string CryptKind3002 = "3002";
        public const string CryptKind3003 = "3003";
        public const string CryptKind3015 = "3015";
        public const string CryptKind2002 = "2002";
        public const string CryptKind15 = "2015";
        public const string SslockCryptKind = "2201";
        public static string UseCryptKind = DefaultCryptKind;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static PkgSaveOption()
        { 
            // Every branch of the year switch assigns CryptKind2002, the same value as
            // DefaultCryptKind, so the static UseCryptKind ends up "2002" whatever the current
            // year is. It is a static field shared by all instances and can be changed later.
            int year = DateTime
                .Now
                .Year;
            UseCryptKind = DefaultCryptKind;
            switch (year)
            {
                case 2021:
                case 2022:
                case 2023:
                case 2024:
                case 2025:
                    UseCryptKind =CryptKind2002;
                    break;
            }
        } 
        public bool HeadInfo = !true;
        public string CryptKind = DefaultCryptKind;
    }
}
