/*
 * Builds the print data for the stock fiche page. One path feeds Bluetooth or Wi-Fi thermal
 * printing. The other feeds local printing, file sharing or email. Both paths read the page's
 * _Fiche and its StockLine list and check the picker selections. They then fill an
 * eTempFichePrintReport with a header from HeaderInfo and rows from Lines. Each check that fails
 * returns a Failed eOperationResult with a message and null ReturnData. The local path also wraps
 * the report in an eFichePrint whose eReportParameter names the design, printer and copy count, or
 * the report name and header.
 */
using Xamarin.Forms;
using System.Collections.Generic;
using System.Threading.Tasks;
using PriroVik.Helper;
using PriroVik.Model;
using PriroVik.SQLiteManager.General;
using PriroVik.SQLiteManager.lorlarix;
using PriroVik.SQLiteManager.Fiche;
using PriroVik.Worker.Customer;
using System.Linq;
using MobileLanguages;
using PriroVik.CustomControls;
using PriroVik.Model.lorlarixProcess.Stock;
using System;
using PriroVik.EntityMain.Report;
using PriroVik.EntityMain.Report.FichePrint;
using PriroVik.EntityMain.Report.Order.TempFichePrint;

namespace PriroVik.Views.Stock.StockFiche
{
    public partial class PrintStockFiche : mContentPage
    {
        #region [ Get Data ]

        /// <summary>
        /// Returns only the report, with no report parameter. forWifi drops the need for a selected
        /// Bluetooth printer, but a design must always be chosen.
        /// </summary>
        private async Task<eOperationResult<eTempFichePrintReport>> getBluetoothPrintData(bool forWifi)
        {
            // The local database is disposed when the method returns and is used here only for the
            // design lookup.
            using var res = new lorlarixLocalDB();
            // _Fiche is read after UpdateLocalFiche has run, so the null check below sees the
            // result of that refresh.
            UpdateLocalFiche();
            var Fiche = _Fiche;
            if (Fiche == null) { return new eOperationResult<eTempFichePrintReport>(eOperationResultType.Failed, "", Language.Fiche.lngFicheMessage.FicheNotFound) { ReturnData = null }; };                                                                                                                                         //################   FATURA KONTROL   ##################//
            var lines = Fiche.StockLine;
            // Only a null line list is rejected; an empty list goes on to Lines.
            if (lines == null) { return new eOperationResult<eTempFichePrintReport>(eOperationResultType.Failed, "", Language.Printer.lngPrinter.ItemsNotfoundMessage) { ReturnData = null }; };
            //################   YAZICI TİPİ   #####################// 
            string PickerBluetoothDesignText = PickerBluetoothDesignList.SelectedItem == null ? "" : PickerBluetoothDesignList.SelectedItem.ToString();
            // An unselected picker gives an empty string, which the checks below treat as "not
            // chosen".
            string PickerBluetoothTermalPrinterText = PickerBluetoothPrinterList.SelectedItem == null ? "" : PickerBluetoothPrinterList.SelectedItem.ToString();
            if (string.IsNullOrWhiteSpace(PickerBluetoothDesignText)) { return new eOperationResult<eTempFichePrintReport>(eOperationResultType.Failed, "", Language.Printer.lngPrinter.SelectDesignMessage) { ReturnData = null }; };
            // With forWifi true, a blank printer name passes; without it, the printer check runs
            // after the design check, so a missing design is reported first.
            if (string.IsNullOrWhiteSpace(PickerBluetoothTermalPrinterText) && !forWifi) { return new eOperationResult<eTempFichePrintReport>(eOperationResultType.Failed, "", Language.Printer.lngPrinter.SelectPrinterMessage) { ReturnData = null }; };
            //#####################################################//
            eTempFichePrintReport tempPrint = new eTempFichePrintReport();
            // The design is looked up by its picked name together with the active user's branch
            // name; a null result means that name has no design for this branch.
            tempPrint.Design = res.GetBluetoothDesingDetail(PickerBluetoothDesignText, sData.ActiveUser.UserDetail.Branch.NAME);
            if (tempPrint.Design == null) { return new eOperationResult<eTempFichePrintReport>(eOperationResultType.Failed, "", Language.Printer.lngPrinter.BluetoothDesignNotfoundMessage) { ReturnData = null }; };
            tempPrint.FisBaslik = await HeaderInfo(Fiche.StockFiche);
            //################  SATIRLARI GETİRME  ##################//
            tempPrint.Hareketler = Lines(lines, Fiche.StockFiche.SALESMAN_ID);
            // A null result from Lines is taken as a stock unit problem and returns a fixed,
            // non-localized message asking for a data update.
            if (tempPrint.Hareketler == null)
                return new eOperationResult<eTempFichePrintReport>(eOperationResultType.Failed, "", "Stok birim hatası.Lütfen veri güncellemesi yapın.") { ReturnData = null };

            // VAT totals and general discounts are always empty lists, so consumers get empty
            // collections rather than null.
            tempPrint.KdvToplam = new List<eTempFicheVatTotals>();
            tempPrint.GenelIndirimler = new List<eTempFicheGeneralDiscount>();
            return new eOperationResult<eTempFichePrintReport>(eOperationResultType.Succeeded, "", Language.Common.lngCommon.OK) { ReturnData = tempPrint };
        }
        /// <summary>
        /// Chooses among three modes: Printing wins if both flags are true, then FileShare, and
        /// with both false the email design picker is used. Each mode checks a different picker.
        /// </summary>
        private async Task<eOperationResult<eFichePrint>> getLocalPrintData(bool Printing, bool FileShare)
        {
            using var f = new FicheLocalDB(); using var o = new OrderDeliveryLocalDB();
            var Fiche = _Fiche;
            eFichePrint printData = null;
            UpdateLocalFiche();
            if (Fiche == null) { return new eOperationResult<eFichePrint>(eOperationResultType.Failed, "", Language.Fiche.lngFicheMessage.FicheNotFound) { ReturnData = null }; };                                                                                                                                         //################   FATURA KONTROL   ##################//
            var lines = Fiche.StockLine;
            if (lines == null) { return new eOperationResult<eFichePrint>(eOperationResultType.Failed, "", Language.Printer.lngPrinter.ItemsNotfoundMessage) { ReturnData = null }; };
            //################   YAZICI TİPİ   #####################// 
            string PickerLocalDesignText = PickerLocalDesignList.SelectedItem == null ? "" : PickerLocalDesignList.SelectedItem.ToString();
            string PickerLocalPrinterText = PickerLocalPrinterList.SelectedItem == null ? "" : PickerLocalPrinterList.SelectedItem.ToString();
            string PickerMailDesign = PickerEmailDesignList.SelectedItem == null ? "" : PickerEmailDesignList.SelectedItem.ToString();
            // Printing needs both a local design and a printer, FileShare needs only the local
            // design, and email needs only the email design.
            if (Printing)
            {
                if (string.IsNullOrWhiteSpace(PickerLocalDesignText)) { return new eOperationResult<eFichePrint>(eOperationResultType.Failed, "", Language.Printer.lngPrinter.SelectDesignMessage) { ReturnData = null }; };
                if (string.IsNullOrWhiteSpace(PickerLocalPrinterText)) { return new eOperationResult<eFichePrint>(eOperationResultType.Failed, "", Language.Printer.lngPrinter.SelectPrinterMessage) { ReturnData = null }; };
            }
            else if (FileShare)
            {
                if (string.IsNullOrWhiteSpace(PickerLocalDesignText)) { return new eOperationResult<eFichePrint>(eOperationResultType.Failed, "", Language.Printer.lngPrinter.SelectDesignMessage) { ReturnData = null }; };
            }
            else
            {
                if (string.IsNullOrWhiteSpace(PickerMailDesign)) { return new eOperationResult<eFichePrint>(eOperationResultType.Failed, "", Language.Printer.lngPrinter.SelectDesignMessage) { ReturnData = null }; };
            }
            //#####################################################//
            eTempFichePrintReport tempPrint = new eTempFichePrintReport();
            tempPrint.FisBaslik = await HeaderInfo(Fiche.StockFiche);
            //################  SATIRLARI GETİRME  ##################//
            tempPrint.Hareketler = Lines(lines, Fiche.StockFiche.SALESMAN_ID);
            if (tempPrint.Hareketler == null)
                return new eOperationResult<eFichePrint>(eOperationResultType.Failed, "", "Stok birim hatası.Lütfen veri güncellemesi yapın.") { ReturnData = null };

            tempPrint.KdvToplam = new List<eTempFicheVatTotals>();
            tempPrint.GenelIndirimler = new List<eTempFicheGeneralDiscount>();
            //#########################  RAPOR PARAMETRESİ DOLDURULUYOR  ##################################//
            var printingFiche = new List<eTempFichePrintReport>();
            // The report is wrapped in a one-element list, because eFichePrint.Fiche holds a list
            // of reports.
            printingFiche.Add(tempPrint);
            eReportParameter Parameter = new eReportParameter();
            // Every mode shares the company from sData; the rest of the parameter depends on the
            // mode.
            Parameter.Company = sData.Company;
            if (Printing)
            {
                Parameter.DesignName = PickerLocalDesignText;
                //##########################  AYARLANAN YAZICI BİLGİLERİ PARAMETREYE DOLDURULUYOR  ########################//
                var Printer = LocalPrinterList.FirstOrDefault(p => p.PrinterName == PickerLocalPrinterText);
                if (Printer == null) { return new eOperationResult<eFichePrint>(eOperationResultType.Failed, "", Language.Printer.lngPrinter.PrinterNotFoundMessage) { ReturnData = null }; };
                Parameter.PrinterName = Printer.PrinterPath;
                // Copy count: blank text gives 1 and "3" gives 3. Text Convert.ToInt32 cannot
                // parse, such as "abc", shows the exception, falls back to 1 and writes "1" back
                // into the box. "0" or a negative number passes through as is.
                try { Parameter.PrinterCount = (String.IsNullOrWhiteSpace(txtPrinterCount.Text) ? 1 : Convert.ToInt32(txtPrinterCount.Text)); } catch (Exception ex) { await DisplayAlert("", ex.ToString(), Language.Common.lngCommon.OK); Parameter.PrinterCount = 1; txtPrinterCount.Text = "1"; };
            }
            else if (FileShare)
            {
                try
                {
                    // The report name is the design text up to its first dot; for example
                    // "Stock.repx" gives "Stock". Text with no dot is used whole. Any exception in
                    // this block is shown, then reported as DesignNotCorrect.
                    Parameter.ReportName = PickerLocalDesignText.Split('.')[0];
                    Parameter.DesignName = Parameter.ReportName;
                    // TRCODE 25 maps to "AMBAR FİŞİ", 50 to "SAYIM FİŞİ", and any other code to
                    // "STOK FİŞİ".
                    Parameter.ReportHeader = _Fiche.StockFiche.TRCODE == 25 ? "AMBAR FİŞİ" : _Fiche.StockFiche.TRCODE == 50 ? "SAYIM FİŞİ" : "STOK FİŞİ";
                }
                catch (Exception ex) { await DisplayAlert("", ex.ToString(), Language.Common.lngCommon.OK); return new eOperationResult<eFichePrint>(eOperationResultType.Failed, "", Language.Printer.lngPrinter.DesignNotCorrect) { ReturnData = null }; };
            }
            else
            {
                try
                {
                    // Same naming and header rule as the FileShare branch, but taken from the
                    // email design picker.
                    Parameter.ReportName = PickerMailDesign.Split('.')[0];
                    Parameter.DesignName = Parameter.ReportName;
                    Parameter.ReportHeader = _Fiche.StockFiche.TRCODE == 25 ? "AMBAR FİŞİ" : _Fiche.StockFiche.TRCODE == 50 ? "SAYIM FİŞİ" : "STOK FİŞİ";
                }
                catch (Exception ex) { await DisplayAlert("", ex.ToString(), Language.Common.lngCommon.OK); return new eOperationResult<eFichePrint>(eOperationResultType.Failed, "", Language.Printer.lngPrinter.DesignNotCorrect) { ReturnData = null }; };
            }
            printData = new eFichePrint();
            printData.Fiche = printingFiche;
            printData.Parameters = Parameter;
            return new eOperationResult<eFichePrint>(eOperationResultType.Succeeded, "", Language.Common.lngCommon.OK) { ReturnData = printData };
        }

        /// <summary>
        /// Copies the stock fiche fields into a print header. Tax, currency and balance fields are
        /// filled with empty strings or zeros. Customer address and contact fields are filled with
        /// empty strings. Only the salesman needs a database lookup.
        /// </summary>
        private async Task<eTempFicheHeader> HeaderInfo(eTempStockFiche fiche)
        {
            using var g = new GeneralLocalDB();
            using var wCustomer = new wCustomerManager();
            // The short delay gives the method an await point; the rest of the work runs
            // synchronously.
            await Task.Delay(10); eTempFicheHeader Header = new eTempFicheHeader();
            //################   FİŞ BAŞLIK BİLGİLERİ OLUŞTURULUYOR   #####################//
            Header.Aciklama1 = fiche.EXPL1;
            Header.Aciklama2 = fiche.EXPL2;
            Header.Aciklama3 = "";
            Header.Aciklama4 = "";
            Header.Adres1 = "";
            Header.Adres2 = "";
            Header.Adres3 = "";
            Header.AraToplam = fiche.GROSS_TOTAL;
            Header.CariKodu = fiche.CUSTOMERCODE;
            // The customer title also receives CUSTOMERCODE, so the printed title shows the code.
            Header.CariUnvan = fiche.CUSTOMERCODE;
            Header.DepoKodu = fiche.MAIN_WAREHOUSE_CODE;
            Header.DepoKodu_Hedef = fiche.TARGET_WAREHOUSE_CODE;
            Header.DovizKodu = "";
            // Currency is fixed at rate 1 with empty code and zero amounts, so foreign-currency
            // totals print as zero.
            Header.DovizKuru = 1;
            // The currency date, fiche date and delivery date below all come from the same DATE
            // through DateTimeFromDatabase.
            Header.DovizTarihi = sData.DateTimeFromDatabase(fiche.DATE);
            Header.DovizTutar = 0;
            Header.EvrakNo = fiche.DOCUMENT_NUMBER;
            Header.FisSaati = fiche.TIME;
            Header.FisTarihi = sData.DateTimeFromDatabase(fiche.DATE);
            Header.GenelIndirimOran = "";
            Header.GenelIndirimToplam = 0;
            Header.GenelToplam = fiche.NET_TOTAL;
            Header.IL = "";
            Header.Ilce = "";
            Header.IskontolarToplam = 0;
            Header.KalemIskontoToplam = 0;
            Header.KdvOran = 0;
            Header.KdvTutar = 0;
            // Goods total and subtotal both take GROSS_TOTAL, while the general total takes
            // NET_TOTAL.
            Header.MalToplam = fiche.GROSS_TOTAL;
            Header.NakliYekunToplam = 0;
            Header.NakliYekunTutar = 0;
            Header.OzelKod1 = fiche.SPECODE1;
            Header.OzelKod2 = "";
            Header.OzelKod3 = "";
            Header.TCKNo = "";
            Header.TeslimTarihi = sData.DateTimeFromDatabase(fiche.DATE);
            Header.Ulke = "";
            Header.VergiDairesi = "";
            Header.VergiNo = "";
            // The total in words is built from GenelToplam, so it must come after that field is
            // set. It uses the active user's default currency code and decimal count.
            Header.GenelToplamYazi = sData.NumberToText(Header.GenelToplam, sData.ActiveUser.GeneralSettings.DefaultCurrencyCode, sData.ActiveUser.GeneralSettings.DefaultCurrencyDecimal);
            Header.OdemePlani = "";
            // When no salesman matches SALESMAN_ID, SaticiKodu and SaticiAdi keep whatever default
            // eTempFicheHeader gives them.
            var Salesman = g.GetSalesman(fiche.SALESMAN_ID);
            if (Salesman != null) { Header.SaticiKodu = Salesman.CODE; Header.SaticiAdi = Salesman.DEFINITION_; };
            Header.YeniBakiye = 0;
            Header.OncekiBakiye = 0;
            #region [ Cari Adres,Telefon,Mail,Fax bilgileri ]
            // Customer and shipping contact fields are all set to empty strings, with no customer
            // lookup.
            Header.Adres1 = "";
            Header.Adres2 = "";
            Header.Email = "";
            Header.Telefon1 = "";
            Header.Telefon2 = "";
            Header.Fax1 = "";
            Header.IL = "";
            Header.Ilce = "";
            Header.Ulke = "";
            Header.SevkAdres1 = "";
            Header.SevkAdres2 = "";
            Header.Sevk_Email = "";
            Header.Sevk_Telefon1 = "";
            Header.Sevk_Telefon2 = "";
            Header.Sevk_Fax1 = "";
            Header.Sevk_IL = "";
            Header.Sevk_Ilce = "";
            Header.Sevk_Ulke = "";
            Header.WebAdres = "";
            Header.Email2 = "";
            Header.Email3 = "";
            Header.Yetkili = "";
            Header.Yetkili2 = "";
            Header.Yetkili3 = "";

            #endregion
            // Carrier and delivery-type fields print blank, and the currency totals are zeroed to
            // match the fixed currency values above.
            Header.TasiyiciKodu = "";
            Header.TasiyiciAdi = "";
            Header.TeslimTipKodu = "";
            Header.TeslimTipAdi = "";
            Header.DovizAraToplam = 0;
            Header.DovizGenelIndirimToplam = 0;
            Header.DovizKalemIskontoToplam = 0;
            Header.DovizKdvTutar = 0;
            Header.DovizMalToplam = 0;
            Header.DovizTutar = 0;
            Header.DovizIskontolarToplam = 0;
            return Header;
        }


        #endregion
    }
}
