/*
 * Turns a fiche's item lines, VAT rates, general discounts and serial/lot records into the row
 * lists a print layout uses, and refreshes the fiche before it is printed. Lines opens the general
 * and stock local databases, loads pictures when asked, and maps each eTempItemLine to an
 * eTempFicheLines row with a second-unit quantity, amounts divided by the currency rate, a
 * line-type label and a sequence number. VatTotals, GeneralDiscounts and SeriLotNumber return null
 * instead of an empty list when there is nothing to print. ControlCampaignAndUpdateFiche reloads
 * the header from local storage and then, when the campaign flag is set, swaps _Fiche for the
 * server copy, returning false after hiding the indicator if that copy cannot be reached.
 * imgUpdate_Tapped runs a file transfer while the indicator is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using PriroVik.EntityMain.FicheGeneral;
using PriroVik.EntityMain.Report.FichePrint;
using PriroVik.EntityMain.Stock;
using PriroVik.EntityMain.User;
using PriroVik.Worker.Fiche;
using PriroVik.Model.lorlarixProcess.Fiche;
using MobileLanguages;
using PriroVik.Helper;
using PriroVik.Model.lorlarixProcess.ItemLine;

namespace PriroVik.Views.Fiche
{
    public partial class PrintFiche
    {
        #region Private Methods
        /// <summary>
        /// Returns null when no stock units could be loaded and the print unit number is not 1, so
        /// callers must handle a null list. SalesmanID gives the same salesman code to every row,
        /// and PictureDetail decides whether the picture database is queried at all.
        /// </summary>
        private List<eTempFicheLines> Lines(List<eTempItemLine> Lines, int SalesmanID, bool PictureDetail)
        {
            using (var gdb = new PriroVik.SQLiteManager.General.GeneralLocalDB())
            using (var sdb = new PriroVik.SQLiteManager.Stock.StockLocalDB())
            {
                eGeneralSettings gSettings = sData.ActiveUser.GeneralSettings;
                // Units are loaded for the configured print unit number and later matched to each
                // line by ITEMREF against STOCKREF.
                List<eStockUnit> lstUnits = sdb.GetAllStockUnits(gSettings.DefaultPrintUnitNumber);

                List<eStockPicture> lstPicture = null;
                if (PictureDetail)
                {
                    using (PriroVik.SQLiteManager.Pictures.PictureLocalDB pdb = new PriroVik.SQLiteManager.Pictures.PictureLocalDB())
                    {
                        // Every line's STOCKREF is collected, repeats included, so a single query
                        // fetches the pictures for all lines.
                        var lstItemRefNo = new List<int>();
                        for (int i = 0; i < Lines.Count; i++)
                            lstItemRefNo.Add(Lines[i].STOCKREF);
                        lstPicture = pdb.GetPictureForItem(lstItemRefNo);
                    }
                }

                // A null unit list is accepted only when the print unit number is 1; the
                // second-unit columns then keep their empty and zero defaults.
                if (lstUnits == null && gSettings.DefaultPrintUnitNumber != 1)
                {
                    sData.ShortMessage("Stok birim hatası.Lütfen veri güncellemesi yapın.");
                    return null;
                }

                List<eTempFicheLines> lstReturn = new List<eTempFicheLines>();
                eTempFicheLines eLine = null;

                int lineCount = 1;
                for (int i = 0; i < Lines.Count; i++)
                {
                    eTempItemLine line = Lines[i];
                    eLine = new eTempFicheLines();

                    eLine.Aciklama = line.LINEEXP;
                    eLine.BarkodKodu = line.BARCODE;
                    eLine.OzelKod1 = line.SPECODE1;
                    eLine.OzelKod2 = line.SPECODE2;
                    var nam = line.UNIT_NAME;
                    // Everything from the first "(" onward is dropped and the rest trimmed, e.g.
                    // "BOX (12)" becomes "BOX".
                    if (nam.Contains("("))
                        nam = nam.Substring(0, nam.IndexOf('(')).Trim();
                    eLine.Birim = nam;
                    eLine.Miktar = line.AMOUNT;
                    // These defaults stay in place for lines that have no matching unit.
                    eLine.Birim2 = "";
                    eLine.Birim2_Katsayi1 = 0;
                    eLine.Birim2_Katsayi2 = 0;
                    eLine.Miktar2 = 0;
                    // The first unit whose ITEMREF equals this line's STOCKREF is used.
                    eStockUnit unit = lstUnits == null ? null : lstUnits.FirstOrDefault(z => z.ITEMREF == line.STOCKREF);
                    if (unit != null)
                    {
                        var nam2 = unit.NAME;
                        if (nam2.Contains("("))
                            nam2 = nam2.Substring(0, nam2.IndexOf('(')).Trim();
                        eLine.Birim2 = nam2;
                        eLine.Birim2_Katsayi1 = unit.UINFO1;
                        eLine.Birim2_Katsayi2 = unit.UINFO2;
                        // Miktar2 = Miktar / UINFO2 * UINFO1, e.g. Miktar 24 with UINFO1 1 and
                        // UINFO2 12 gives 2.
                        eLine.Miktar2 = (eLine.Miktar / unit.UINFO2) * unit.UINFO1;
                    }
                    eLine.Resim = "";
                    if (PictureDetail)
                    {
                        // The first picture with the same STOCKREF is used; if none is found,
                        // Resim stays an empty string.
                        eStockPicture spic = lstPicture == null ? null : lstPicture.FirstOrDefault(c => c.STOCKREF == line.STOCKREF);
                        if (spic != null)
                            eLine.Resim = spic.PICTURE;
                    }

                    // VaryantKodu comes from the variant record in the stock database and Varyant
                    // from the line itself; both stay unset when VARIANTREF is 0 or less.
                    if (line.VARIANTREF > 0)
                    {
                        eStockVariant variant = sdb.GetVariant(line.VARIANTREF);
                        if (variant != null)
                            eLine.VaryantKodu = variant.CODE;
                        eLine.Varyant = line.VARIANTCODE;
                    }
                    eLine.DepoKodu = line.SOURCE_NAME;
                    eLine.Fiyat = line.PRICE;
                    eLine.GenelIskontoTutar = line.GEN_DISC_TOTAL;
                    eLine.Isk1Oran = line.DISC1_RATE;
                    eLine.Isk1Tutar = line.DISC1_TOTAL;
                    eLine.Isk2Oran = line.DISC2_RATE;
                    eLine.Isk2Tutar = line.DISC2_TOTAL;
                    eLine.Isk3Oran = line.DISC3_RATE;
                    eLine.Isk3Tutar = line.DISC3_TOTAL;
                    eLine.Isk4Oran = line.DISC4_RATE;
                    eLine.Isk4Tutar = line.DISC4_TOTAL;
                    eLine.Isk5Oran = line.DISC5_RATE;
                    eLine.Isk5Tutar = line.DISC5_TOTAL;
                    eLine.Isk6Oran = line.DISC6_RATE;
                    eLine.Isk6Tutar = line.DISC6_TOTAL;
                    // Adds the six per-line discount totals and the general discount, e.g. 5 + 3 +
                    // 0 + 0 + 0 + 0 + 2 gives 10.
                    eLine.IskontoToplam = line.DISC1_TOTAL + line.DISC2_TOTAL + line.DISC3_TOTAL + line.DISC4_TOTAL + line.DISC5_TOTAL + line.DISC6_TOTAL + line.GEN_DISC_TOTAL;
                    eLine.KdvMatrah = line.VATMATRAH;
                    eLine.KdvOran = line.VAT;
                    eLine.KdvTutar = line.VATAMNT;
                    eLine.NetFiyat = line.NET_PRICE;
                    eLine.NetTutar = line.NET_TOTAL;
                    eLine.DovizKodu = line.PRCURRCODE;
                    eLine.DovizKuru = line.PRRATE;
                    eLine.DovizFiyat = line.PRPRICE;
                    // DovizTutar is computed as foreign price times quantity rather than copied
                    // from the line, and it is set even when the rate below is not positive.
                    eLine.DovizTutar = eLine.DovizFiyat * eLine.Miktar;

                    // The same SalesmanID is looked up again for every line; if it is not found,
                    // SaticiKodu stays unset.
                    var accountSalesman = gdb.GetSalesman(SalesmanID);
                    if (accountSalesman != null)
                        eLine.SaticiKodu = accountSalesman.CODE;
                    eLine.SatirToplam = line.LINE_TOTAL;
                    eLine.StokRefNo = line.STOCKREF;
                    eLine.StokCinsi = line.STOCK_NAME;
                    eLine.StokKodu = line.STOCK_CODE;
                    // The stored delivery date is converted through sData.DateTimeFromDatabase.
                    eLine.TeslimTarihi = sData.DateTimeFromDatabase(line.DELIVERY_DATE);
                    eLine.Tutar = line.TOTAL;
                    eLine.RafKodu = line.SHELFCODE;

                    eLine.NetHacim = line.ITEM_SIZE;
                    eLine.BrutHacim = line.ITEM_GROSS_SIZE;
                    eLine.NetAgirlik = line.ITEM_WEIGHT;
                    eLine.BrutAgirlik = line.ITEM_GROSS_WEIGHT;

                    // Each foreign-currency amount is the local amount divided by PRRATE, e.g.
                    // NetTutar 300 at rate 30 gives DovizNetTutar 10. With a rate of 0 or less
                    // these fields keep their defaults, which also avoids dividing by zero.
                    if (eLine.DovizKuru > 0)
                    {
                        eLine.DovizIsk1Tutar = eLine.Isk1Tutar / eLine.DovizKuru; 
                        eLine.DovizIsk2Tutar = eLine.Isk2Tutar / eLine.DovizKuru;
                        eLine.DovizIsk3Tutar = eLine.Isk3Tutar / eLine.DovizKuru;
                        eLine.DovizIsk4Tutar = eLine.Isk4Tutar / eLine.DovizKuru;
                        eLine.DovizIsk5Tutar = eLine.Isk5Tutar / eLine.DovizKuru;
                        eLine.DovizIsk6Tutar = eLine.Isk6Tutar / eLine.DovizKuru;
                        eLine.DovizGenelIskontoTutar = eLine.GenelIskontoTutar / eLine.DovizKuru;
                        eLine.DovizIskontoToplam = eLine.IskontoToplam / eLine.DovizKuru;
                        eLine.DovizKdvMatrah = eLine.KdvMatrah / eLine.DovizKuru;
                        eLine.DovizKdvTutar = eLine.KdvTutar / eLine.DovizKuru;
                        eLine.DovizSatirToplam = eLine.SatirToplam / eLine.DovizKuru;
                        eLine.DovizNetTutar = eLine.NetTutar / eLine.DovizKuru;
                        eLine.DovizNetFiyat = eLine.NetFiyat / eLine.DovizKuru;
                    }

                    // Type 6 is labelled only when CARDTYPE is 2, and type 7 rows get SatirTipi 0
                    // with their own label. Any other combination, such as type 6 with another
                    // card type or an unlisted type, leaves SatirTipi and SatirAdi unset.
                    if (line.LINETYPE == 6 && line.CARDTYPE == 2)
                    {
                        eLine.SatirTipi = 6;
                        eLine.SatirAdi = "KarmaKoli";
                    }
                    else if (line.LINETYPE == 7)
                    {
                        eLine.SatirTipi = 0;
                        eLine.SatirAdi = "KK-Detay";
                    }
                    else if (line.LINETYPE == 0)
                    {
                        eLine.SatirTipi = 0;
                        eLine.SatirAdi = "Malzeme";
                    }
                    else if (line.LINETYPE == 4)
                    {
                        eLine.SatirTipi = 4;
                        eLine.SatirAdi = "Hizmet";
                    }
                    else if (line.LINETYPE == 1)
                    {
                        eLine.SatirTipi = 1;
                        eLine.SatirAdi = "Promosyon";
                    }

                    // Type 7 rows get SiraNo 0 and do not advance the counter, so types 6, 7, 7, 0
                    // are numbered 1, 0, 0, 2.
                    eLine.SiraNo = line.LINETYPE == 7 ? 0 : lineCount;

                    if (line.LINETYPE != 7)
                        lineCount++;

                    lstReturn.Add(eLine);
                }

                return lstReturn;
            }
        }

        /// <summary>
        /// Builds one row per distinct VAT rate, in the order each rate first appears, holding the
        /// summed VATMATRAH and VATAMNT of that rate's lines. An empty input yields no groups, so
        /// the method returns null.
        /// </summary>
        private List<eTempFicheVatTotals> VatTotals(List<eTempItemLine> Lines)
        {
            List<eTempFicheVatTotals> lstVatTotals = null;
            var VatRates = Lines.GroupBy(f => f.VAT).ToArray();
            if (VatRates != null && VatRates.Length > 0)
            {
                lstVatTotals = new List<eTempFicheVatTotals>();
                eTempFicheVatTotals vTotal = null;
                for (int i = 0; i < VatRates.Length; i++)
                {
                    vTotal = new eTempFicheVatTotals();
                    vTotal.Aciklama = "Kdv % " + VatRates[i].Key.ToString();
                    vTotal.KdvOran = VatRates[i].Key;
                    // Sum runs at once, so the lambda's capture of the loop variable i always
                    // reads the current group's key; Matrah and Tutar are each found by a fresh
                    // scan of all lines.
                    vTotal.Matrah = Lines.Where(c => c.VAT == VatRates[i].Key).Sum(g => g.VATMATRAH);
                    vTotal.Tutar = Lines.Where(c => c.VAT == VatRates[i].Key).Sum(g => g.VATAMNT);
                    lstVatTotals.Add(vTotal);
                }
            }
            return lstVatTotals;
        }

        /// <summary>
        /// Entries whose DISCPER and TOTAL are both zero are skipped, but the label numbering uses
        /// the original index. For example, if the first entry is all zero and the second is 5 %,
        /// one row is printed with number 2.
        /// </summary>
        private List<eTempFicheGeneralDiscount> GeneralDiscounts(List<eGeneralDiscount> DiscountLines)
        {
            using (PriroVik.SQLiteManager.Fiche.FicheLocalDB db = new PriroVik.SQLiteManager.Fiche.FicheLocalDB())
            {
                List<eTempFicheGeneralDiscount> lstList = null;
                if (DiscountLines != null && DiscountLines.Count > 0)
                {
                    lstList = new List<eTempFicheGeneralDiscount>();
                    eTempFicheGeneralDiscount dis = null;
                    for (int i = 0; i < DiscountLines.Count; i++)
                    {
                        eGeneralDiscount disc = DiscountLines[i];
                        if (disc.DISCPER != 0 || disc.TOTAL != 0)
                        {
                            dis = new eTempFicheGeneralDiscount();
                            dis.Aciklama = Language.Fiche.lngFiche.GeneralDiscount + (i + 1).ToString();
                            dis.Oran = disc.DISCPER;
                            dis.Tutar = disc.TOTAL;
                            lstList.Add(dis);
                        }
                    }
                    // Returns null, not an empty list, when every entry was zero; a null or empty
                    // input also ends up returning null.
                    if (lstList.Count == 0)
                        return null;
                }
                return lstList;
            }
        }

        /// <summary>
        /// Copies each serial/lot record field by field into the i2bProcess entity type, keeping
        /// the input order; returns null for a null or empty input.
        /// </summary>
        private List<PriroVik.EntityMain.i2bProcess.eStockSerialNumber> SeriLotNumber(List<eStockSerialNumber> SeriLot)
        {
            if (SeriLot == null || SeriLot.Count == 0)
                return null;
            List<PriroVik.EntityMain.i2bProcess.eStockSerialNumber> lstReturn = new List<PriroVik.EntityMain.i2bProcess.eStockSerialNumber>();
            for (int i = 0; i < SeriLot.Count; i++)
            {
                eStockSerialNumber line = SeriLot[i];
                PriroVik.EntityMain.i2bProcess.eStockSerialNumber client = new PriroVik.EntityMain.i2bProcess.eStockSerialNumber();
                client.CODE = line.CODE;
                client.COST = line.COST;
                client.DELV_AMOUNT = line.DELV_AMOUNT;
                client.DELV_AMOUNT_STR = line.DELV_AMOUNT_STR;
                client.FICHE_ID = line.FICHE_ID;
                client.FIRST_TRANS_DATE = line.FIRST_TRANS_DATE;
                client.INVENNO = line.INVENNO;
                client.INVEN_NAME = line.INVEN_NAME;
                client.IS_SELECTED = line.IS_SELECTED;
                client.ITEMREF = line.ITEMREF;
                client.LAST_TRANS_DATE = line.LAST_TRANS_DATE;
                client.LINE_NUMBER = line.LINE_NUMBER;
                client.NAME = line.NAME;
                client.REM_AMOUNT = line.REM_AMOUNT;
                client.SLREF = line.SLREF;
                client.SOURCE_LINEREF = line.SOURCE_LINEREF;
                lstReturn.Add(client);
            }
            return lstReturn;
        }
        #endregion

        /// <summary>
        /// Only a fiche with a blank DOCUMENT_NUMBER and a nonzero ID is reloaded. When
        /// SHIPPED_TYPE is 0 it is read from the fiche database by SOURCE and ID; otherwise it is
        /// read from the order-delivery database by ID alone. The header is replaced only when a
        /// record is found.
        /// </summary>
        private void UpdateLocalFiche()
        {
            if (String.IsNullOrWhiteSpace(_Fiche.FicheHeader.DOCUMENT_NUMBER) && _Fiche.FicheHeader.ID != 0)
            {
                using (var db = new SQLiteManager.Fiche.FicheLocalDB())
                using (var orderDb = new SQLiteManager.Fiche.OrderDeliveryLocalDB())
                {
                    eTempFiche localFiche = null;
                    if (_Fiche.FicheHeader.SHIPPED_TYPE == 0)
                    {
                        localFiche = db.GetFicheLocalDB(_Fiche.FicheHeader.SOURCE, _Fiche.FicheHeader.ID);
                    }
                    else
                    {
                        localFiche = orderDb.GetFicheLocalDB(_Fiche.FicheHeader.ID);
                    }
                    if (localFiche != null)
                        _Fiche.FicheHeader = localFiche;
                }
            }
        }

        /// <summary>
        /// Returns true without contacting the server when _Fiche is null or APPLY_CAMPAIGN is
        /// false. It returns false only after a failed connection check or an empty server
        /// response, and it hides the indicator in both cases.
        /// </summary>
        private async Task<bool> ControlCampaignAndUpdateFiche()
        {
            if (_Fiche != null)
            {
                // This must run first, because APPLY_CAMPAIGN, SOURCE and LOGO_REC_REFNO below are
                // read from the header it may replace.
                UpdateLocalFiche();
                if (_Fiche.FicheHeader.APPLY_CAMPAIGN)
                {
                    using (wFicheManager fm = new wFicheManager())
                    {
                        if (!await sData.isServerConnected())
                        {
                            sData.ShortMessage(Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                            // A 100 ms pause separates the connection message from the message
                            // saying the fiche information could not be reached.
                            await Task.Delay(100);
                            sData.ShortMessage(Language.Fiche.lngFicheMessage.AppliedFicheInformationNotBeReached);
                            sData.hideIndicator(indicator);
                            return false;
                        }
                        eTempFicheParameters parameters = new eTempFicheParameters();

                        parameters.FicheSource = _Fiche.FicheHeader.SOURCE;
                        parameters.LogoRecRefNo = _Fiche.FicheHeader.LOGO_REC_REFNO;
                        // The server copy is requested by the header's SOURCE and LOGO_REC_REFNO.
                        var getFiche = await fm.GetFicheFromService(parameters);
                        if (getFiche == null || getFiche.FicheHeader == null)
                        {
                            await Task.Delay(100);
                            await DisplayAlert(Language.Common.lngCommon.Error, Language.Fiche.lngFicheMessage.AppliedFicheInformationNotBeReached, Language.Common.lngCommon.OK);
                            sData.hideIndicator(indicator);
                            return false;
                        }
                        // The whole fiche object is replaced by the server copy, not just its
                        // header.
                        _Fiche = getFiche;
                    }
                }
            }
            return true;
        }   

        /// <summary>
        /// The indicator is shown only while a connected transfer runs; when there is no server
        /// connection the tap does nothing.
        /// </summary>
        private async void imgUpdate_Tapped(object sender, EventArgs e)
        {
            using (wFicheManager fm = new wFicheManager())
            {
                if (await sData.isServerConnected())
                {
                    sData.showIndicator(indicator);
                    await fm.FileTransfer(new List<string> { "lorlarix" }, false);
                    sData.hideIndicator(indicator);
                }
            }
        }
    }
}
