/*
 * Plain data holder for one price-file entry, as shown in the download popups and used by the
 * download helper.
 */
namespace RaldaZa.QD2013.计价依据.类
{
    public class JgwjItem
    {
        private long _Ident;
        private string jd;
        private string _Name;
        private string _filename;
        /// <summary>
        /// The helper uses this key both to look up download status and to request the file
        /// transfer.
        /// </summary>
        public long Ident
        {
            get
            {
                return _Ident;
            }
            set
            {
                _Ident = value;
            }
        }

        public string Dq
        {
            get { return jd; }
            set
            {
                jd = value;
            }
        }

        public string Name
        {
            get { return _Name; }
            set
            {
                _Name = value;
            }
        }

        public string FileName
        {
            get { return _filename; }
            set
            {
                _filename = value;
            }
        }

        /// <summary>
        /// The helper returns an instance built here when nothing is selected, so Ident is 0 and
        /// all strings are null.
        /// </summary>
        public JgwjItem()
        {
        }
    }
}
