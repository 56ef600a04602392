/*
 * Keeps stock picture records in Picture.db3 under the company database path, with two helper
 * tables that record picture IDs by source. Save writes a picture together with a local temp row,
 * and searches filter pictures by stock code or name. AddPictureStockCardList copies matching
 * pictures onto stock cards. DeleteUnusedPicture removes each source 0 or 1 picture whose ID is
 * absent from ePictureServerTemp for that source. That table must therefore be refilled through
 * DeleteAllServerRefNumber and SaveServerRefNumber first; run against an empty table, it deletes
 * all such pictures. Every database call goes through one lock object, and failures surface as
 * null or a Failed result.
 */
using PriroVik.EntityMain.Picture;
using PriroVik.EntityMain.Stock;
using PriroVik.Helper;
using PriroVik.Model;

using MobileLanguages.Language;
using MobileLanguages.Language.Common;

using SQLite;

using System;
using System.Collections.Generic;
using System.Linq;

using Xamarin.Forms;

namespace PriroVik.SQLiteManager.Pictures
{
	public class PictureLocalDB : WorkerBase
	{
		#region Db

		private SQLiteConnection _sqLiteConnection;
		private object locker = new object();

		public PictureLocalDB()
		{
			string dbName = "Picture.db3";

			_sqLiteConnection = DependencyService.Get<ISqLiteConnection>().GetSqLiteConnection(sData.CompanyDBPath(), dbName);

			// Tables are created only when a connection was obtained; CreateTable keeps tables
			// that already exist.
			if (_sqLiteConnection != null)
			{
				_sqLiteConnection.CreateTable<eStockPicture>();
				_sqLiteConnection.CreateTable<ePictureLocalTemp>();
				_sqLiteConnection.CreateTable<ePictureServerTemp>();
			}
		}
		#endregion Db

		/// <summary>
		/// Both inserts run under one lock, so no other call on this instance runs between them,
		/// but they are not in a transaction. If the second insert throws, the first row stays and
		/// Result is Failed with the exception text.
		/// </summary>
		public void Save(eStockPicture e, ePictureLocalTemp tmp, out eOperationResult<eStockPicture> Result)
		{
			try
			{
				lock (locker)
				{
					_sqLiteConnection.Insert(e);
					_sqLiteConnection.Insert(tmp);
				}
				Result = new eOperationResult<eStockPicture>(eOperationResultType.Succeeded, "OK");
			}
			catch (Exception ex)
			{
				Result = new eOperationResult<eStockPicture>(eOperationResultType.Failed, "", lngCommon.OperationErrorMessage + " (" + ex.ToString() + ")");
			}
		}

		/// <summary>
		/// Matches STOCKNAME and STOCKCODE with fourteen LIKE placeholders, then adds an equality
		/// filter for each non-blank group or special code. A null STOCKCODE throws inside the try,
		/// so the method returns null, as it does for any other exception.
		/// </summary>
		public List<eStockPicture> GetPictureList(eStockPictureSP pPicture)
		{
			try
			{
				if (sData.ActiveUser != null)
				{
					var activeRegister = sData.ActiveUser;
				}

				List<object> paramsList = new List<object>();

				string where = "";

				string searchText = pPicture.STOCKCODE;
				// Variants 1 and 3 swap Turkish letters for plain ones, and variants 2 and 4 do
				// the reverse, because NOCASE collation does not fold these letters. For example,
				// 'SEKER' gives variant 2 'ŞEKER', and 'şeker' gives variant 3 'seker'.
				string searchText_1 = searchText.ToUpper().Replace('Ü', 'U').Replace('İ', 'I').Replace('Ö', 'O').Replace('Ç', 'C').Replace('Ş', 'S').Replace('Ğ', 'G');
				string searchText_2 = searchText.ToUpper().Replace('U', 'Ü').Replace('I', 'İ').Replace('O', 'Ö').Replace('C', 'Ç').Replace('S', 'Ş').Replace('G', 'Ğ');
				string searchText_3 = searchText.ToLower().Replace('ü', 'u').Replace('i', 'ı').Replace('ö', 'o').Replace('ç', 'c').Replace('ş', 's').Replace('ğ', 'g');
				string searchText_4 = searchText.ToLower().Replace('u', 'ü').Replace('ı', 'i').Replace('o', 'ö').Replace('c', 'ç').Replace('s', 'ş').Replace('g', 'ğ');
				string searchText_5 = searchText.ToUpper();
				string searchText_6 = searchText.ToLower();

				// The order must match the ? order in the query: raw text for name and code,
				// variants 1–4 for STOCKNAME, variants 1–4 for STOCKCODE, then upper and lower for
				// STOCKCODE and again for STOCKNAME.
				paramsList.Add("%" + searchText + "%");
				paramsList.Add("%" + searchText + "%");

				paramsList.Add("%" + searchText_1 + "%");
				paramsList.Add("%" + searchText_2 + "%");
				paramsList.Add("%" + searchText_3 + "%");
				paramsList.Add("%" + searchText_4 + "%");

				paramsList.Add("%" + searchText_1 + "%");
				paramsList.Add("%" + searchText_2 + "%");
				paramsList.Add("%" + searchText_3 + "%");
				paramsList.Add("%" + searchText_4 + "%");

				paramsList.Add("%" + searchText_5 + "%");
				paramsList.Add("%" + searchText_6 + "%");
				paramsList.Add("%" + searchText_5 + "%");
				paramsList.Add("%" + searchText_6 + "%");

				// Filter values follow the fourteen search parameters because their AND clauses
				// come after the closing parenthesis. A blank or whitespace value skips the
				// filter.
				if (!string.IsNullOrWhiteSpace(pPicture.STOCKGROUP))
				{
					paramsList.Add(pPicture.STOCKGROUP);
					where += " AND STOCKGROUP=? ";
				}

				if (!string.IsNullOrWhiteSpace(pPicture.SPECODE))
				{
					paramsList.Add(pPicture.SPECODE);
					where += " AND SPECODE=? ";
				}

				if (!string.IsNullOrWhiteSpace(pPicture.SPECODE2))
				{
					paramsList.Add(pPicture.SPECODE2);
					where += " AND SPECODE2=? ";
				}

				if (!string.IsNullOrWhiteSpace(pPicture.SPECODE3))
				{
					paramsList.Add(pPicture.SPECODE3);
					where += " AND SPECODE3=? ";
				}

				if (!string.IsNullOrWhiteSpace(pPicture.SPECODE4))
				{
					paramsList.Add(pPicture.SPECODE4);
					where += " AND SPECODE4=? ";
				}

				if (!string.IsNullOrWhiteSpace(pPicture.SPECODE5))
				{
					paramsList.Add(pPicture.SPECODE5);
					where += " AND SPECODE5=? ";
				}

				// At most 250 rows are returned, and with no ORDER BY, SQLite's scan order decides
				// which ones.
				string PageList = " LIMIT 250";
				string query = @"SELECT * FROM " + nameof(eStockPicture) + @"
					 WHERE 1=1 AND (" + nameof(eStockPicture.STOCKNAME) + @" LIKE ? COLLATE NOCASE OR " + nameof(eStockPicture.STOCKCODE) + @" LIKE ? COLLATE NOCASE
							OR " + nameof(eStockPicture.STOCKNAME) + @" LIKE ? COLLATE NOCASE
							OR " + nameof(eStockPicture.STOCKNAME) + @" LIKE ? COLLATE NOCASE
							OR " + nameof(eStockPicture.STOCKNAME) + @" LIKE ? COLLATE NOCASE
							OR " + nameof(eStockPicture.STOCKNAME) + @" LIKE ? COLLATE NOCASE
							OR " + nameof(eStockPicture.STOCKCODE) + @" LIKE ? COLLATE NOCASE
							OR " + nameof(eStockPicture.STOCKCODE) + @" LIKE ? COLLATE NOCASE
							OR " + nameof(eStockPicture.STOCKCODE) + @" LIKE ? COLLATE NOCASE
							OR " + nameof(eStockPicture.STOCKCODE) + @" LIKE ? COLLATE NOCASE 
							OR " + nameof(eStockPicture.STOCKCODE) + @" LIKE ? COLLATE NOCASE 
							OR " + nameof(eStockPicture.STOCKCODE) + @" LIKE ? COLLATE NOCASE
							OR " + nameof(eStockPicture.STOCKNAME) + @" LIKE ? COLLATE NOCASE
							OR " + nameof(eStockPicture.STOCKNAME) + @" LIKE ? COLLATE NOCASE ) " + where + @"
					 " + PageList + @"";

				List<eStockPicture> list = null;
				lock (locker)
				{
					list = _sqLiteConnection.Query<eStockPicture>(query, paramsList.ToArray());
				}

				return list;
			}
			catch (Exception ex)
			{
				return null;
			}
		}

		/// <summary>
		/// Loads pictures for every card's LOGICALREF in one query and sets PICTURE only on cards
		/// whose picture matches both STOCKREF and CODE. Cards with no match keep their PICTURE.
		/// The same list is changed in place and returned, and a null or empty list comes back
		/// unchanged.
		/// </summary>
		public List<eStockCard> AddPictureStockCardList(List<eStockCard> list)
		{
			if (list != null && list.Count > 0)
			{
				List<int> itemsRef = new List<int>();

				for (int i = 0; i < list.Count; i++)
				{
					itemsRef.Add(list[i].LOGICALREF);
				}

				List<eStockPicture> PictureList = GetPictureForItem(itemsRef);

				if (PictureList != null && PictureList.Count > 0)
				{
					for (int i = 0; i < list.Count; i++)
					{
						eStockCard item = list[i];
						// When several pictures match a card, the first in query order wins.
						eStockPicture picture = PictureList.FirstOrDefault(z => z.STOCKREF == item.LOGICALREF && z.STOCKCODE == item.CODE);

						if (picture != null)
						{
							item.PICTURE = picture.PICTURE;
						}
					}
				}
			}

			return list;
		}

		/// <summary>
		/// Returns every picture whose STOCKREF is in itemsRef, or null if the query throws.
		/// </summary>
		public List<eStockPicture> GetPictureForItem(List<int> itemsRef)
		{
			lock (locker)
			{
				try
				{
					return _sqLiteConnection.Table<eStockPicture>().Where(v => itemsRef.Contains(v.STOCKREF)).ToList();
				}
				catch (Exception ex)
				{
					return null;
				}
			}
		}

		/// <summary>
		/// Returns the IDs of local temp rows for the given source. When there are none or the
		/// query fails, it returns null, not an empty list. Only ID is selected, so other
		/// properties of the mapped rows keep their defaults.
		/// </summary>
		public List<int> GetCurrentItemsRef(int PictureSource)
		{
			List<ePictureLocalTemp> list = null;

			var query = @"SELECT ID FROM " + nameof(ePictureLocalTemp) + @" WHERE " + nameof(ePictureLocalTemp.PICTURESOURCE) + @"=" + PictureSource.ToString() + @" ";

			lock (locker)
			{
				try
				{
					list = _sqLiteConnection.Query<ePictureLocalTemp>(query);
				}
				catch (Exception ex)
				{
					list = null;
				}
			}

			if (list != null && list.Count > 0)
			{
				return list.Select(x => x.ID).ToList();
			}

			return null;
		}

		/// <summary>
		/// Clears the whole server ID list for both sources. DeleteUnusedPicture then counts every
		/// source 0 or 1 picture as unused until new IDs are saved.
		/// </summary>
		public void DeleteAllServerRefNumber(out eOperationResult<ePictureServerTemp> Result)
		{
			try
			{
				lock (locker)
				{
					_sqLiteConnection.DeleteAll<ePictureServerTemp>();
				}

				Result = new eOperationResult<ePictureServerTemp>(eOperationResultType.Succeeded, "", lngCommon.DeleteSuccessMessage);
			}
			catch (Exception ex)
			{
				Result = new eOperationResult<ePictureServerTemp>(eOperationResultType.Failed, "", lngCommon.OperationErrorMessage + " (" + ex.ToString() + ")");
			}
		}

		public void SaveServerRefNumber(ePictureServerTemp e, out eOperationResult<ePictureServerTemp> Result)
		{
			try
			{
				lock (locker)
				{
					_sqLiteConnection.Insert(e);
				}

				Result = new eOperationResult<ePictureServerTemp>(eOperationResultType.Succeeded, "OK");
			}
			catch (Exception ex)
			{
				Result = new eOperationResult<ePictureServerTemp>(eOperationResultType.Failed, "", lngCommon.OperationErrorMessage + " (" + ex.ToString() + ")");
			}
		}

		/// <summary>
		/// The two deletes take the lock separately, so another call can run between them. If the
		/// first throws, the second is skipped and Result is Failed. Pictures with any other
		/// PICTURESOURCE are never touched.
		/// </summary>
		public void DeleteUnusedPicture(out eOperationResult<ePictureServerTemp> Result)
		{
			try
			{
				lock (locker)
				{
					//PICTURESOURCE = 0 Stoktan Kaydedilen Resimler Silinir
					var queryKart = @"DELETE FROM " + nameof(eStockPicture) + @" WHERE " + nameof(eStockPicture.PICTURESOURCE) + @"=0 AND " + nameof(eStockPicture.ID) + @" NOT IN (SELECT ID FROM " + nameof(ePictureServerTemp) + @" WHERE " + nameof(ePictureServerTemp.PICTURESOURCE) + @"=0)";
					_sqLiteConnection.Execute(queryKart);
				}

				lock (locker)
				{
					//PICTURESOURCE = 1 Stok Görsellerinden Kaydedilen Resimler Silinir(SDK Stok Resimleri Kaydedilen Klasör)
					var queryKart = @"DELETE FROM " + nameof(eStockPicture) + @" WHERE " + nameof(eStockPicture.PICTURESOURCE) + @"=1 AND " + nameof(eStockPicture.ID) + @" NOT IN (SELECT ID FROM " + nameof(ePictureServerTemp) + @" WHERE " + nameof(ePictureServerTemp.PICTURESOURCE) + @"=1)";
					_sqLiteConnection.Execute(queryKart);
				}

				Result = new eOperationResult<ePictureServerTemp>(eOperationResultType.Succeeded, "", lngCommon.DeleteSuccessMessage);
			}
			catch (Exception ex)
			{
				Result = new eOperationResult<ePictureServerTemp>(eOperationResultType.Failed, "", lngCommon.OperationErrorMessage + " (" + ex.ToString() + ")");
			}
		}
	}
}
