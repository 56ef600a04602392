/*
 * Reads and updates route rows (eRoot) in Rota.db3 under the company path, limited to the active
 * user's code. Access goes through one lock object, and failed lookups return null or are ignored.
 */
using PriroVik.EntityMain.Picture;
using PriroVik.EntityMain.Stock;
using PriroVik.Helper;
using PriroVik.Model;
using PriroVik.Model.Rota;

using MobileLanguages.Language;

using SQLite;

using System;
using System.Collections.Generic;
using System.Linq;

using Xamarin.Forms;

namespace PriroVik.SQLiteManager.Rota
{
	public class RotaLocalDB : WorkerBase
	{
		#region Db

		private SQLiteConnection _sqLiteConnection;
		private object locker = new object();

		public RotaLocalDB()
		{
			string dbName = "Rota.db3";

			_sqLiteConnection = DependencyService.Get<ISqLiteConnection>().GetSqLiteConnection(sData.CompanyDBPath(), dbName);
		}
		#endregion Db

		/// <summary>
		/// Aktif Kullanıcı için seçilen Tarihe Ait Güzergah Verilerini Getirtir
		/// </summary>
		public List<eRoot> GetRootList(DateTime Date)
		{
			// RootDate is compared as text, so stored values must use this same zero-padded
			// format, and the time of day is dropped.
			string RootDate = Date.ToString("yyyy-MM-dd");
			string UserCode = sData.ActiveUser.SysUser.Code;

			try
			{
				lock (locker)
				{
					return _sqLiteConnection.Table<eRoot>().Where(s => s.UserCode == UserCode && s.RootDate == RootDate).ToList();
				}
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Tamamlanan Satırda Güzergah Tablosunda isCompleted yi true yapar
		/// </summary>
		public void Update(eRoot Root)
		{
			try
			{
				// Root serves only as a key. The stored row is re-read by user, date, order number
				// and customer code, then marked complete. Nothing happens when no row matches or
				// any step throws.
				eRoot rt = GetRoot(Root);
				if (rt == null) { return; }

				lock (locker)
				{
					rt.isCompleted = true;
					_sqLiteConnection.Update(rt);
				}
			}
			catch (Exception)
			{

			}
		}

		private eRoot GetRoot(eRoot Root)
		{
			string UserCode = sData.ActiveUser.SysUser.Code;

			try
			{
				lock (locker)
				{
					return _sqLiteConnection.Get<eRoot>(s => s.UserCode == UserCode && s.RootDate == Root.RootDate && s.OrderNumber == Root.OrderNumber && s.CustomerCode == Root.CustomerCode);
				}
			}
			catch (Exception)
			{
				return null;
			}
		}

	}
}
