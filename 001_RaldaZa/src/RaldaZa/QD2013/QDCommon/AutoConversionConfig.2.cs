/*
 * Holds process-wide unit data: a static dictionary from string keys to double values, exposed
 * read-only, plus a public static Load flag that starts as true.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraEditors.Repository;
using Newtonsoft.Json;

namespace RaldaZa.QD2013.QDCommon
{
    public abstract class AutoConversionConfig
    {
        /// <summary>
        /// Returns the shared dictionary instance itself, so any entry a caller adds or changes is
        /// seen by every other user.
        /// </summary>
        public static Dictionary<string, double> UnitItems
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _unitItems;
            }
        }

        private static Dictionary<string, double> _unitItems;

        
        /// <summary>
        /// A mutable public static field: any code can change it, and the value is shared across
        /// the process.
        /// </summary>
        public static bool Load = true;
    }

}
