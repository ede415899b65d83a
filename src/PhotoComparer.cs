/*
 * Orders Photo objects for List.Sort, which Album.AddPhoto calls after each insertion. The
 * parameterless form sorts by FileName ascending. A sort expression can name a column, with an
 * optional " desc" suffix to reverse the order.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Com.Cyvavel.GalleryCreator
{
    class PhotoComparer : IComparer<Photo>
    {
        private string _sortColumn;
        private bool _reverse;

        public PhotoComparer()
        {
            _sortColumn = "FileName";
            _reverse = false;
        }

        public PhotoComparer(string sortEx)
        {
            if (sortEx != null && sortEx != string.Empty)
            {
                // The suffix check ignores case; for "FileName DESC" this sets _reverse and strips
                // the last five characters, leaving "FileName".
                _reverse = sortEx.ToLowerInvariant().EndsWith(" desc");
                if (_reverse == true)
                    _sortColumn = sortEx.Substring(0, sortEx.Length - 5);
                else
                    _sortColumn = sortEx;
            }
        }
    
        #region IComparer<Photo> Members

        public bool Equals(Photo x, Photo y)
        {
            if (x.FileName == y.FileName)
                return true;
            else
                return false;
        }

        public int Compare(Photo x, Photo y)
        {
            int returnVal = 0;

            // Any column other than "FileName" leaves returnVal at 0, so all photos compare equal.
            switch(_sortColumn)
            {
                case "FileName":
                    {
                        returnVal = String.Compare(x.FileName, y.FileName);
                        break;
                    }
            }

            // Multiplying by -1 flips the sign of the comparison for descending order.
            return returnVal * (_reverse ? -1 : 1);
        }

        public int GetHashCode(Photo obj)
        {
            return 0;
        }

        #endregion
    }
}
