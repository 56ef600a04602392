/*
 * Stores a menu entry, a name and a number, as a SQLite row keyed by an auto-increment ID.
 */
using SQLite;

namespace PriroVik.Model.UserMenu
{
    public class eUserMenu
    {
        /// <summary>
        /// MenuNumber is not set here and starts at 0. MenuName starts empty, but its getter has no
        /// null guard.
        /// </summary>
        public eUserMenu()
        {
            ID = 0;
            MenuName = "";
        }



        private int _ID;
        private string _MenuName;
        private int _MenuNumber;

        [PrimaryKey, AutoIncrement]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public string MenuName
        {
            get
            {
                return _MenuName;
            }
            set { _MenuName = value; }
        }

        public int MenuNumber
        {
            get
            {
                return _MenuNumber;
            }
            set { _MenuNumber = value; }
        }


    }
}
