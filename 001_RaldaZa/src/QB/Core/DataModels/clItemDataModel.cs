/*
 * Pairs a path string with a ClItem in a serializable holder whose two values are fixed by the
 * constructor, kept in readonly fields and exposed through getters only.
 */
using System;
using QB.Model;

namespace QB.Core.DataModels
{
    [Serializable]
    public class ClItemDataModel
    {
        private readonly string _path;
        private readonly ClItem _clItem;
        public ClItemDataModel(string path, ClItem clItem)
        {
        	_path = path;
        	_clItem = clItem;
        }
        public string Path
        {
        	get
        	{
        		return _path;
        	}
        }
        public ClItem ClItem
        {
        	get
        	{
        		return _clItem;
        	}
        }
    }
}
