/*
 * Stores favorite menu entries as eUserMenu rows in UserMenu.db3, under the company database path.
 * The constructor opens the connection through the platform's ISqLiteConnection service and
 * creates the table, so it runs before any other call. Insert and Delete first look an entry up by
 * MenuName through Get. They report the outcome through an out result with a localized message
 * instead of throwing.
 */
using PriroVik.Helper;
using PriroVik.Model;
using PriroVik.Model.UserMenu;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace PriroVik.SQLiteManager.UserMenu
{
    public class UserMenuLocalDB : WorkerBase
    {
        private SQLite.SQLiteConnection _sqLiteConnection;
        /// <summary>
        /// Serializes use of the connection, but it is per instance, so it only orders calls made
        /// through the same object.
        /// </summary>
        private object locker = new object();

        public UserMenuLocalDB()
        {
            var dbName = "UserMenu.db3";

            var databasePath = sData.CompanyDBPath();
            _sqLiteConnection = DependencyService.Get<ISqLiteConnection>().GetSqLiteConnection(databasePath, dbName);

            lock (locker)
            {
                // CreateTable keeps an existing table, so constructing this class again leaves
                // stored entries intact.
                _sqLiteConnection.CreateTable<eUserMenu>();
            }
        }

        public void Insert(eUserMenu Menu, out eOperationResult<eUserMenu> Result)
        {
            try
            {
                // A name that is already stored is not inserted twice, yet the result still
                // reports success.
                if (Get(Menu.MenuName) == null)
                {
                    lock (locker)
                    {
                        _sqLiteConnection.Insert(Menu);
                    }
                }

                Result = new eOperationResult<eUserMenu>(eOperationResultType.Succeeded, "", MobileLanguages.Language.Main.lngMainMessage.FavoritesAdded);
            }
            catch (Exception x)
            {
                Result = new eOperationResult<eUserMenu>(eOperationResultType.Failed, "",
                    MobileLanguages.Language.Common.lngCommon.OperationErrorMessage + " (" + x.ToString() + ")");
            }
        }

        public void Delete(eUserMenu Menu, out eOperationResult<eUserMenu> Result)
        {
            try
            {
                var item = Get(Menu.MenuName);

                if (item != null)
                {
                    lock (locker)
                    {
                        // Deletes by the primary key of the row found by name, not by any key on
                        // the passed object.
                        _sqLiteConnection.Delete<eUserMenu>(item.ID);
                    }
                }

                Result = new eOperationResult<eUserMenu>(eOperationResultType.Succeeded, "", MobileLanguages.Language.Main.lngMainMessage.FavoritesRemoved);
            }
            catch (Exception x)
            {
                Result = new eOperationResult<eUserMenu>(eOperationResultType.Failed, "",
                    MobileLanguages.Language.Common.lngCommon.OperationErrorMessage + " (" + x.ToString() + ")");
            }
        }

        public eUserMenu Get(string frameName)
        {
            try
            {
                lock (locker)
                {
                    // Get throws when no row matches, so a missing name and a database error both
                    // return null.
                    return _sqLiteConnection.Get<eUserMenu>(s => s.MenuName == frameName);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        public List<eUserMenu> GetList(int MenuOrder)
        {
            try
            {
                lock (locker)
                {
                    // An unmatched number yields an empty list; null comes only from a failed
                    // query.
                    return _sqLiteConnection.Table<eUserMenu>().Where(d => d.MenuNumber == MenuOrder).ToList();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        public bool IsExistFavoriteItem()
        {
            // Menu numbers 0, 1 and 2 are checked in turn, and a null list from a failed query
            // counts as empty.
            var favorite1List = GetList(0);
            if (favorite1List != null && favorite1List.Count > 0) return true;

            var favorite2List = GetList(1);
            if (favorite2List != null && favorite2List.Count > 0) return true;

            var favorite3List = GetList(2);
            if (favorite3List != null && favorite3List.Count > 0) return true;

            return false;
        }
    }
}
