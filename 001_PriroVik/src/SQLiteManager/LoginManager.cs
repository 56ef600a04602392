/*
 * Keeps the login settings row in LoginSettings.db3 under the folder from sData.LoginDBPath. It
 * opens the connection through the platform ISqLiteConnection service and creates the table when
 * constructed. The lock is per instance, so it serializes calls only within one LoginManager
 * object.
 */
using PriroVik.Helper;
using PriroVik.Model.LocalDB;

using SQLite;

using System;

using Xamarin.Forms;

namespace PriroVik.SQLiteManager
{
	public class LoginManager : WorkerBase
	{
		private SQLiteConnection _sqLiteConnection;
		private object locker = new object();

		public LoginManager()
		{
			string dbName = "LoginSettings.db3";

			_sqLiteConnection = DependencyService.Get<ISqLiteConnection>().GetSqLiteConnection(sData.LoginDBPath(), dbName);

			lock (locker)
			{
				_sqLiteConnection.CreateTable<LoginSettings>();
			}
		}

		/// <summary>
		/// Ayarlar tek satır tutulur: eski satır silinip yenisi yazılır
		/// </summary>
		public int Insert(LoginSettings s)
		{
			lock (locker)
			{
				// The delete and insert run under one lock, so another call on this instance sees
				// either the old row or the new one, never an empty gap. The return value is the
				// inserted row count.
				_sqLiteConnection.DeleteAll<LoginSettings>();
				return _sqLiteConnection.Insert(s);
			}
		}

		public LoginSettings Get()
		{
			try
			{
				lock (locker)
				{
					return _sqLiteConnection.Table<LoginSettings>().FirstOrDefault();
				}
			}
			catch (Exception)
			{
				// Returns null both for an empty table and for any exception, so callers cannot
				// tell a missing row from a failed read.
				return null;
			}
		}
	}
}
