/*
 * Builds printable line records for a stock fiche, reloads the page's fiche from the local
 * database and starts a data transfer on request. Lines turns each stock line into a print line.
 * When the user's default print unit is found for an item, it adds a second unit and a converted
 * quantity, and it sets the discount, VAT and currency fields to zero. UpdateLocalFiche replaces
 * the fiche with its stored copy when it has an ID but no document number, and imgUpdate_Tapped
 * runs a file transfer only while the server is reachable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PriroVik.CustomControls;
using PriroVik.Helper;
using PriroVik.SQLiteManager.Fiche;
using PriroVik.SQLiteManager.General;
using PriroVik.SQLiteManager.Stock;
using PriroVik.Model.lorlarixProcess.Stock;
using PriroVik.Worker.Fiche;
using PriroVik.EntityMain.FicheGeneral;
using PriroVik.EntityMain.Stock;
using PriroVik.EntityMain.Report;
using PriroVik.EntityMain.Report.FichePrint;

namespace PriroVik.Views.Stock.StockFiche
{
	public partial class PrintStockFiche : mContentPage
	{
		/// <summary>
		/// Returns null, after a short message, when no stock units are found and the default print
		/// unit number is not 1. With number 1 and no units, the lines are still built, only
		/// without a second unit. Input order is kept and SiraNo counts from 1.
		/// </summary>
		List<eTempFicheLines> Lines(List<eTempStockLine> Lines, int SalesmanID)
		{
			using (GeneralLocalDB gDB = new GeneralLocalDB())
			{
				using (StockLocalDB stockDB = new StockLocalDB())
				{
					var seting = sData.ActiveUser.GeneralSettings;
					// Units are loaded once, using the configured print unit number, and each line
					// then searches them by item reference.
					List<eStockUnit> units = stockDB.GetAllStockUnits(seting.DefaultPrintUnitNumber);
					if (units == null && seting.DefaultPrintUnitNumber != 1)
                    {
						sData.ShortMessage("Stok birim hatası.Lütfen veri güncellemesi yapın.");
						return null;
                    }
					List<eTempFicheLines> newLines = new List<eTempFicheLines>();
					eTempFicheLines newLine = null;
					for (int i = 0; i < Lines.Count; i++)
					{
						eTempStockLine item = Lines[i];
							newLine = new eTempFicheLines();
							newLine.Aciklama = item.LINEEXP;
							newLine.BarkodKodu = item.BARCODE;
							string txt = item.UNIT_NAME;
							// Unit names are cut before the first parenthesis and trimmed, so a
							// name like "KOLI (12)" prints as "KOLI".
							if (txt.Contains("("))
							{
								txt = txt.Substring(0, txt.IndexOf('(')).Trim();
							}
							newLine.Birim = txt;
							newLine.Miktar = item.AMOUNT;
							newLine.Birim2 = "";
							newLine.Birim2_Katsayi1 = 0;
							newLine.Birim2_Katsayi2 = 0;
							newLine.Miktar2 = 0;
							// When units is null or has no row for this stock reference, Birim2
							// stays empty and the two multipliers and Miktar2 stay 0.
							var temp = units == null? null:  units.FirstOrDefault(z => z.ITEMREF == item.STOCKREF);
							if (temp != null)
							{
								txt = temp.NAME;
								if (txt.Contains("("))
								{
									txt = txt.Substring(0, txt.IndexOf('(')).Trim();
								}
								newLine.Birim2 = txt;
								newLine.Birim2_Katsayi1 = temp.UINFO1;
								newLine.Birim2_Katsayi2 = temp.UINFO2;
								// Converts the quantity into the second unit: with Miktar 24,
								// UINFO2 12 and UINFO1 1 this gives 24 / 12 * 1 = 2.
								newLine.Miktar2 = newLine.Miktar / temp.UINFO2 * temp.UINFO1;
							}
							newLine.DepoKodu = item.SOURCE_NAME;
							newLine.Varyant = item.VARIANTCODE;
							newLine.Fiyat = item.PRICE;
							// A stock line carries no discount, VAT or currency data, so these
							// fields are zero and the net price and net total equal the line price
							// and total.
							newLine.GenelIskontoTutar = 0;
							newLine.Isk1Oran = 0;
							newLine.Isk1Tutar = 0;
							newLine.Isk2Oran = 0;
							newLine.Isk2Tutar = 0;
							newLine.Isk3Oran = 0;
							newLine.Isk3Tutar = 0;
							newLine.IskontoToplam = 0;
							newLine.KdvMatrah = 0;
							newLine.KdvOran = 0;
							newLine.KdvTutar = 0;
							newLine.NetFiyat = item.PRICE;
							newLine.NetTutar = item.TOTAL;
							newLine.DovizKodu = "";
							newLine.DovizKuru = 0;
							newLine.DovizFiyat = 0;
							newLine.DovizTutar = 0;
							// The salesman is looked up for every line; if none matches
							// SalesmanID, SaticiKodu is left unset.
							var salesman = gDB.GetSalesman(SalesmanID);
							if (salesman != null)
							{
								newLine.SaticiKodu = salesman.CODE;
							}
							newLine.SatirToplam = item.TOTAL;
							newLine.SiraNo = i + 1;
							newLine.StokCinsi = item.STOCK_NAME;
							newLine.StokKodu = item.STOCK_CODE;
							newLine.TeslimTarihi = DateTime.Now.Date;
							newLine.Tutar = item.TOTAL;
							newLine.RafKodu = "";
							newLine.NetHacim = item.ITEM_SIZE;
							newLine.BrutHacim = item.ITEM_GROSS_SIZE;
							newLine.NetAgirlik = item.ITEM_WEIGHT;
							newLine.BrutAgirlik = item.ITEM_GROSS_WEIGHT;
							newLine.DovizIsk1Tutar = 0;
							newLine.DovizIsk2Tutar = 0;
							newLine.DovizIsk3Tutar = 0;
							newLine.DovizGenelIskontoTutar = 0;
							newLine.DovizIskontoToplam = 0;
							newLine.DovizKdvMatrah = 0;
							newLine.DovizKdvTutar = 0;
							newLine.DovizSatirToplam = 0;
							newLine.DovizNetTutar = 0;
							newLine.DovizNetFiyat = 0;
						newLines.Add(newLine);
					}
					return newLines;
				}
			}
		}

		/// <summary>
		/// Acts only on a fiche that has a local ID but no document number; if the lookup finds
		/// nothing, the current fiche object is kept.
		/// </summary>
		void UpdateLocalFiche()
		{
			if (string.IsNullOrWhiteSpace(_Fiche.StockFiche.DOCUMENT_NUMBER) && _Fiche.StockFiche.ID != 0)
			{
				using (StockFicheLocalDB fLDB = new StockFicheLocalDB())
				{
					var f = fLDB.GetStockFiche(_Fiche.StockFiche.ID);
					if (f != null)
						_Fiche.StockFiche = f;
				}
			}
		}
		/// <summary>
		/// Does nothing while the server is unreachable; otherwise the indicator is shown around a
		/// transfer of the single named item.
		/// </summary>
		async void imgUpdate_Tapped(object sender, EventArgs e)
		{
			using (wFicheManager wp = new wFicheManager())
			{
				if (await sData.isServerConnected())
				{
					sData.showIndicator(indicator);
					await wp.FileTransfer(new List<string>() { "lorlarix" }, false);
					sData.hideIndicator(indicator);
				}
			}
		}
	}
}
