/*
 * Stores printer settings in a PrinterSettings table inside PrinterSettings.db3 under the login
 * database path. The constructor creates the table, and every access goes through one lock object.
 * Get reads only the first row, so any further rows are never returned.
 */
using PriroVik.Helper;
using PriroVik.Model.LocalDB;

using SQLite;

using System;

using Xamarin.Forms;

namespace PriroVik.SQLiteManager.Login
{
	public class PrinterManager : WorkerBase
	{
		private SQLiteConnection _sqLiteConnection;
		private object locker = new object();

		public PrinterManager()
		{
			string dbName = "PrinterSettings.db3";

			_sqLiteConnection = DependencyService.Get<ISqLiteConnection>().GetSqLiteConnection(sData.LoginDBPath(), dbName);

			lock (locker)
			{
				_sqLiteConnection.CreateTable<PrinterSettings>();
			}
		}

		public int Insert(PrinterSettings s)
		{
			lock (locker)
			{
				return _sqLiteConnection.Insert(s);
			}
		}

		public int Update(PrinterSettings s)
		{
			lock (locker)
			{
				return _sqLiteConnection.Update(s);
			}
		}

		public int Delete()
		{
			lock (locker)
			{
				return _sqLiteConnection.DeleteAll<PrinterSettings>();
			}
		}

		public PrinterSettings Get()
		{
			try
			{
				lock (locker)
				{
					return _sqLiteConnection.Table<PrinterSettings>().FirstOrDefault();
				}
			}
			catch (Exception)
			{
				// Any failure in the read comes back as null instead of an exception.
				return null;
			}
		}
	}
}
