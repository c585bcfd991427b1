/*
 * Holds one SqLiteDbHelper instance in a private field.
 */
using RaldaZa.Framework.FileRecycle;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    public class sqlhelper
    {
        private SqLiteDbHelper dbHelper;
    }
}
