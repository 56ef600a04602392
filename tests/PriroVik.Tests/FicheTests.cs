/*
 * Tests of sales and purchase documents: making and sending them, editing lines, parking and
 * resuming drafts, and resending documents that failed to transfer. The job tests drive the app
 * through a Session with small helpers: NewDocument picks a customer, AddByBarcode adds a line,
 * Totals reads the Toplam tab and Save sends. They then check balances and stock in the store. The
 * rules tests work without the app, either through Erp in-process or by posting to a service
 * started on a free port.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PriroVik.EntityMain.Common.Company;
using PriroVikService;
using Xunit;
using static PriroVik.Tests.Session;
using FICHE = PriroVik.Model.lorlarixProcess.Fiche.FICHE;
using eTempFiche = PriroVik.Model.lorlarixProcess.Fiche.eTempFiche;
using eTempItemLine = PriroVik.Model.lorlarixProcess.ItemLine.eTempItemLine;

namespace PriroVik.Tests
{
    /// <summary>Sales and purchase documents: create and send, lines, park/resume/discard, untransferred; then the rules they rest on.</summary>
    public class FicheTests
    {

        /// <summary>
        /// Reads the customer card's stored balance, which documents move as they are booked.
        /// </summary>
        static double CustomerBalance(Store store, eCompanyInfo company, string code)
        {
            return store.Customers(company).Cards.First(c => c.CODE == code).BALANCE;
        }

        static (double Balance, double Reserved) StockBalance(Store store, eCompanyInfo company, int item, int warehouse)
        {
            // Sums every balance row for the item and warehouse. No matching row gives (0, 0).
            var b = store.Stock(company).Balances.Where(x => x.STOCKREF == item && x.WAREHOUESE_NR == warehouse).ToList();
            return (b.Sum(x => x.BALANCE), b.Sum(x => x.RESERVED));
        }

        /// <summary>A tile of the main page's group (FATURA, İRSALİYE, SİPARİŞ), then the customer's row of the list (1 Deniz Büfe, 2 Güneş Toptan, 3 Yıldız Market: it has two addresses, the first is taken).</summary>
        internal static string NewDocument(Session s, string group, string tile, int customerRow)
        {
            // The group tile opens the document kinds, the next tile picks one, and the customer
            // row starts it.
            var screen = s.Run("tap " + group, "tap " + tile, "item lstCustomerCard " + customerRow);
            // A customer with more than one address gets the address popup, and its first address
            // is taken.
            if (screen.Contains("popup CustomerAddress"))
                screen += s.Run("item lstCustomerAddress 1", "tap Seç");
            // Returns all the screens run so far, so callers can search any of them.
            return screen + s.Run("show");
        }

        /// <summary>A line by barcode in the Ürün Ara tab (the quick-add popup), with its amount.</summary>
        static string AddByBarcode(Session s, string barcode, int amount)
        {
            // Switches the search to barcode mode before typing, then enters the amount and adds
            // the line.
            return s.Run("tap Ürün Ara", "pick SegStkCardControl Barkod", "type txtSearchByBarcode " + barcode, "tap Ara", "type txtAmount " + amount, "tap Ekle");
        }

        /// <summary>The Toplam tab's figures: gross, discounts, general discounts, subtotal, VAT, net (and the total in the document's currency).</summary>
        static string Totals(string screen, int count)
        {
            // Takes the lines after "Wait" that do not start with "[" and joins the first count of
            // them with "|". For example, 1.130,00|59,00|0,00|1.071,00|107,10|1.178,10.
            return string.Join("|", screen.Split('\n').Select(l => l.Trim()).SkipWhile(l => l != "Wait").Skip(1).Where(l => !l.StartsWith("[")).Take(count));
        }

        internal static string Save(Session s)
        {
            // Saves from the Toplam tab and confirms with Kaydet, returning the screen that shows
            // the result messages.
            return s.Run("tap Toplam", "tap imgSaveTempFiche", "answer Kaydet", "show");
        }

        #region Jobs

        /// <summary>
        /// A sales invoice for Yıldız Market is built line by line through the app, then saved and
        /// sent; the test checks the stored document, the customer balance and stock in two
        /// warehouses.
        /// </summary>
        [Fact]
        public void ASalesInvoiceIsWrittenLineByLineSavedAndSentAndMovesTheBalances()
        {
            using (var s = new Session())
            {
                s.LogIn();
                var store = StoreOf(s.Service.DataFolder, out var company);
                // Item 2's stock in warehouse 1 before the sale, so the KOLI line's effect can be
                // measured.
                var item2 = StockBalance(store, company, 2, 1);

                var screen = NewDocument(s, "FATURA", "frameSalesInvoice", 3);
                Assert.Contains("tabs: [Fiş Bilgisi] (Ürün Ara) [Liste] [Toplam]", screen);
                screen = s.Run("tap Fiş Bilgisi", "show");
                Assert.Contains("[Yıldız Market]", screen);
                // The customer has two addresses, and the first one is shown.
                Assert.Contains("[Moda Cad. No: 10]", screen);

                // a line from the item list: 5 ADET of ST001 at 10,00 with 10 % off
                screen = s.Run("tap Ürün Ara", "pick SegStkCardControl Kod/Ad", "tap Ara", "item lstStockCard 1", "answer Seç", "show");
                Assert.Contains("(ItemLine)", screen);
                Assert.Contains("txtLinePrice=[10,00]", screen);
                screen = s.Run("type txtAmount 5", "type txtLineDisc1 10", "show");
                // A 10 % line discount on 10,00 gives a net price of 9,00.
                Assert.Contains("txtLineNetPrice=[9,00]", screen);
                Assert.Contains("Ürün eklendi.", s.Run("tap imgSaveTempLine", "back"));

                // two more by barcode; the newest is deleted, the other changed to 2 KOLI from Araç Deposu with 5 % off
                AddByBarcode(s, "8690000000035", 1);
                AddByBarcode(s, "8690000000011", 7);
                screen = s.Run("tap Liste", "show");
                Assert.Contains("lstSelectedItems: 3 rows", screen);
                // imgDelete removes the newest line, the 7 ADET of ST001.
                screen = s.Run("tap imgDelete", "answer Sil", "show");
                Assert.Contains("lstSelectedItems: 2 rows", screen);
                Assert.DoesNotContain("MİKTAR : 7", screen);
                screen = s.Run("tap imgUpdate", "show");
                Assert.Contains("Ürün Güncelle (ItemLine)", screen);
                Assert.Contains("Portakal Suyu 1 L", screen);
                screen = s.Run("pick PickerUnitList KOLI", "type txtAmount 2", "type txtLineDisc1 5", "pick PickerWarehouse Araç Deposu", "show");
                // A KOLI of ST002 is 12 ADET at 45,00, so 540,00.
                Assert.Contains("txtLinePrice=[540,00]", screen);
                // 540,00 less 5 % is 513,00.
                Assert.Contains("txtLineNetPrice=[513,00]", screen);
                screen = s.Run("tap imgSaveTempLine", "show");
                Assert.Contains("Ürün güncellendi.", screen);
                Assert.Contains("ST002 | Portakal Suyu 1 L | MİKTAR : 2 KOLI FİYAT : 540,00  TUTAR : 1.080,00 NET FİYAT : 513,00   NET TUTAR : 1.026,00", screen);
                Assert.Contains("ST001 | Su 0,5 L | MİKTAR : 5 ADET FİYAT : 10,00  TUTAR : 50,00 NET FİYAT : 9,00   NET TUTAR : 45,00", screen);

                // the totals: gross, discounts, subtotal, VAT, net
                screen = s.Run("tap Toplam", "show");
                // Gross 1.080 + 50 = 1.130 and discounts 54 + 5 = 59, giving subtotal 1.071, 10 %
                // VAT 107,10 and net 1.178,10.
                Assert.Equal("1.130,00|59,00|0,00|1.071,00|107,10|1.178,10", Totals(screen, 6));

                screen = Save(s);
                Assert.Contains("Kayıt başarıyla tamamlandı.", screen);
                Assert.Contains("Transfer işlemi başarıyla tamamlandı.", screen);
                Assert.Contains("(PrintFiche)", screen);

                var fiche = store.Fiche(company, 1, 1);
                // The document is stored as source 1, record 1, numbered FT00000001 with STATUS 3.
                Assert.Equal(("120.001", 8, "FT00000001", 3, 1178.10), (fiche.FicheHeader.CUSTOMERCODE, fiche.FicheHeader.TRCODE, fiche.FicheHeader.DOCUMENT_NUMBER, fiche.FicheHeader.STATUS, Math.Round(fiche.FicheHeader.NET_TOTAL, 2)));
                Assert.Equal(new[] { "ST001:5", "ST002:2" }, fiche.FicheLines.Select(l => l.STOCK_CODE + ":" + l.AMOUNT).OrderBy(x => x));
                // The customer's earlier 1.250,50 grows by the invoice's net.
                Assert.Equal(1250.50 + 1178.10, CustomerBalance(store, company, "120.001"), 2);
                // 400 less the 5 ADET of ST001 from warehouse 0.
                Assert.Equal(395, StockBalance(store, company, 1, 0).Balance, 2);
                // 2 KOLI × 12 = 24 ADET leave Araç Deposu.
                Assert.Equal(item2.Balance - 24, StockBalance(store, company, 2, 1).Balance, 2);   // 2 KOLI from Araç Deposu
            }
        }

        [Fact]
        public void AVariantsBarcodeGoesOnASalesInvoiceWithItsVariantAndPrice()
        {
            using (var s = new Session())
            {
                s.LogIn();
                NewDocument(s, "FATURA", "frameSalesInvoice", 3);
                // The barcode belongs to one of ST007's variants, so the line takes that variant
                // and its price.
                AddByBarcode(s, "8690000000066", 2);                   // ST007's variant TS-MAVI-L
                var screen = s.Run("back", "tap Liste", "show");
                Assert.Contains("ST007 | Tişört | MİKTAR : 2 ADET FİYAT : 300,00  TUTAR : 600,00 NET FİYAT : 300,00   NET TUTAR : 600,00 | VARYANT : Renk: Mavi, Beden: L", screen);
                Save(s);
                var line = StoreOf(s.Service.DataFolder, out var company).Fiche(company, 1, 1).FicheLines.Single();
                // The stored line carries VARIANTREF 2, the variant's text and its 300 price.
                Assert.Equal(("ST007", 2, "Renk: Mavi, Beden: L", 300.0), (line.STOCK_CODE, line.VARIANTREF, line.VARIANTCODE, line.PRICE));
            }
        }

        [Fact]
        public void AnOnLinePurchaseLineTakesThePurchasePrice()
        {
            using (var s = new Session())
            {
                s.LogIn();
                NewDocument(s, "FATURA", "framePurchInvoice", 2);
                var screen = s.Run("tap Ürün Ara", "pick SegStkCardControl Kod/Ad", "tap Ara", "item lstStockCard 2", "answer Seç", "show");
                Assert.Contains("Portakal Suyu 1 L", screen);
                // A purchase invoice takes the item's purchase price, not the 45,00 it sells at.
                Assert.Contains("txtLinePrice=[30,00]", screen);       // its purchase price; it sells at 45,00
            }
        }

        [Fact]
        public void WithPrepaidSalesASaleAboveTheCustomersPrepaymentIsRefused()
        {
            using (var s = new Session())
            {
                // Turns on the prepaid-sales setting before logging in.
                PrintTests.TurnOn(s, "eGeneralSettings", "Content", "EnablePrepaidSales");
                // Seeds a sale of 50 × 10 plus 10 % VAT = 550, used against Güneş Toptan's 2.000
                // prepayment.
                new Erp(s.Service.DataFolder).Document("120.003", 1, 8, 4, "ST001", 50, 10);     // 550,00 of Güneş Toptan's 2.000,00 used
                s.LogIn();
                NewDocument(s, "FATURA", "frameSalesInvoice", 2);
                // Shows the prepayment and what is left: 2.000 − 550 = 1.450.
                Assert.Contains("2.000,00  /  1.450,00", s.Run("tap Fiş Bilgisi", "show"));
                var screen = s.Run("tap Ürün Ara", "pick SegStkCardControl Kod/Ad", "tap Ara", "item lstStockCard 2", "answer Seç", "type txtAmount 40", "tap imgSaveTempLine", "show");
                // 40 × 45 = 1.800 exceeds 1.450 by 350, so the line is refused.
                Assert.Contains("Ön ödeme bakiyesi yetersiz. (-350,00 )", screen);   // 40 x 45,00 without VAT (as the settings have it)
                // 30 × 45 = 1.350 fits within 1.450 and is added.
                screen = s.Run("answer Tamam", "type txtAmount 30", "tap imgSaveTempLine", "show");
                Assert.Contains("Ürün eklendi.", screen);
            }
        }

        /// <summary>
        /// Each document menu (purchase invoice in USD, sales and purchase waybills, sales and
        /// purchase orders, and company 2's received service) produces its kind of document; the
        /// test checks the stored numbers, balances and stock.
        /// </summary>
        [Fact]
        public void EachDocumentMenuMakesItsKindOfDocument()
        {
            using (var s = new Session())
            {
                s.LogIn();
                var store = StoreOf(s.Service.DataFolder, out var company);
                // Item 2's warehouse 0 balance and reserve before the waybills and orders.
                var before = StockBalance(store, company, 2, 0);

                // purchase invoice from Güneş Toptan in USD: 1 KOLI of ST001 (24 ADET) comes in, what is owed to it grows
                NewDocument(s, "FATURA", "framePurchInvoice", 2);
                // This barcode adds one KOLI of ST001, which is 24 ADET.
                AddByBarcode(s, "8690000000028", 1);
                var screen = s.Run("tap Toplam", "pick PickerCurrencyCode USD", "show");
                // 24 × 6,50 = 156, VAT 15,60 and net 171,60; at 42,10 that is 4,08 USD.
                Assert.Equal("156,00|0,00|0,00|156,00|15,60|171,60|4,08", Totals(screen, 7));
                Assert.Contains("Transfer işlemi başarıyla tamamlandı.", Save(s));
                s.Run("back");
                // sales and purchase waybills, sales and purchase orders of ST002 for Deniz Büfe
                foreach (var (group, tile, amount) in new[] { ("İRSALİYE", "frameSalesWaybill", 3), ("İRSALİYE", "framePurchWaybill", 10), ("SİPARİŞ", "frameSalesOrder", 4), ("SİPARİŞ", "framePurchOrder", 6) })
                {
                    // Deniz Büfe has one address, so the item search opens straight away.
                    Assert.Contains("(SearchItem)", NewDocument(s, group, tile, 1));
                    AddByBarcode(s, "8690000000035", amount);
                    Assert.Contains("Transfer işlemi başarıyla tamamlandı.", Save(s));
                    s.Run("back");
                }

                var all = store.Fiches(company).OrderBy(f => f.ID).Select(f => (f.SOURCE, f.TRCODE, f.CUSTOMERCODE, f.DOCUMENT_NUMBER)).ToList();
                // Waybills share one number sequence (IR…1 for the sales one with TRCODE 8, IR…2
                // for the purchase one with TRCODE 1), and orders share the SP sequence.
                Assert.Equal(new[] { (1, 1, "120.003", "FT00000001"), (2, 8, "120.002", "IR00000001"), (2, 1, "120.002", "IR00000002"), (3, 1, "120.002", "SP00000001"), (3, 2, "120.002", "SP00000002") }, all);
                var usd = store.Fiches(company).First();
                // The USD document keeps its currency, its 42,10 rate and a net of 4,08 in that
                // currency.
                Assert.Equal(("USD", 42.10, 4.08), (usd.TRCURRCODE, usd.TRRATE, Math.Round(usd.TRNET, 2)));
                // A purchase puts what is owed to the supplier on the negative side.
                Assert.Equal(-171.6, CustomerBalance(store, company, "120.003"), 2);   // 24 at the purchase price 6,50 + 10 % VAT
                Assert.Equal(-300.0, CustomerBalance(store, company, "120.002"), 2);   // waybills and orders move no account
                Assert.Equal(400 + 24, StockBalance(store, company, 1, 0).Balance, 2);
                // The sales waybill takes 3, the purchase waybill adds 10, and the sales order
                // reserves 4. The purchase order changes neither figure.
                Assert.Equal((before.Balance - 3 + 10, before.Reserved + 4), StockBalance(store, company, 2, 0));

                // the second company uses the GSM menus (ALIM FATURASI, ALINAN HİZMET): a received service moves the account, no stock
                s.Run("tap ŞİRKETLER", "item lstCompanyList 2", "tap Seç");
                // Company 2's FATURA group offers the received-service tile.
                Assert.Contains("[ALINAN HİZMET]", s.Run("tap FATURA", "show"));
                screen = s.Run("tap framePurchServicesInvoice", "item lstCustomerCard 1", "tap Ara", "show");
                Assert.Contains("HZ001 | Nakliye Hizmeti", screen);
                // The service line is priced by hand at 1.500.
                s.Run("item lstStockCard 1", "type txtLinePrice 1500", "tap imgSaveTempLine", "back");
                Assert.Contains("Transfer işlemi başarıyla tamamlandı.", s.Run("tap Toplam", "tap imgSaveTempFiche", "answer Kaydet", "answer Hayır", "show"));
                var second = store.Companies().First(c => c.ID == 2);
                var h = store.Fiches(second).Single();
                // TRCODE 4, with a net of 1.800: 1.500 plus 20 % VAT.
                Assert.Equal((1, 4, "120.101", 1800.0), (h.SOURCE, h.TRCODE, h.CUSTOMERCODE, Math.Round(h.NET_TOTAL, 2)));
                // The received service lowers 120.101's balance by 1.800.
                Assert.Equal(8400 - 1800, CustomerBalance(store, second, "120.101"), 2);
                // Company 2's stock balances stay at 200 and 5.000, because a service moves no
                // stock.
                Assert.Equal(new[] { 200.0, 5000.0 }, store.Stock(second).Balances.Where(b => b.WAREHOUESE_NR >= 0).OrderBy(b => b.STOCKREF).Select(b => b.BALANCE));
            }
        }

        /// <summary>
        /// Two invoices are parked. One is discarded from the waiting list, and the other is
        /// resumed with its line and then discarded from its own page, leaving nothing in the
        /// store.
        /// </summary>
        [Fact]
        public void ADraftIsParkedResumedOrDiscarded()
        {
            using (var s = new Session())
            {
                s.LogIn();
                NewDocument(s, "FATURA", "frameSalesInvoice", 1);
                AddByBarcode(s, "8690000000035", 2);
                // Parking leaves the document on the device and returns to the main page.
                var screen = s.Run("tap Toplam", "tap imgWaitTempFiche", "answer Beklemeye Al", "show");
                Assert.Contains("(MainPage)", screen);
                NewDocument(s, "FATURA", "frameSalesInvoice", 2);
                AddByBarcode(s, "8690000000011", 1);
                s.Run("tap Toplam", "tap imgWaitTempFiche", "answer Beklemeye Al");

                screen = s.Run("tap FATURA", "tap frameWaitingInvoice", "show");
                Assert.Contains("Bekleyen Faturalar (SearchFicheList)", screen);
                Assert.Contains("lstFicheList: 2 rows", screen);
                Assert.Contains("Deniz Büfe | ", screen);
                Assert.Contains("Güneş Toptan Ltd. | ", screen);

                // the second is discarded from the list; the first is resumed with its line, then discarded from its own page
                var rows = screen.Split('\n').Where(l => l.Contains(". Deniz Büfe") || l.Contains(". Güneş Toptan")).ToList();
                // FindIndex counts from 0, while list rows are numbered from 1.
                var second = rows.FindIndex(l => l.Contains("Güneş Toptan")) + 1;
                screen = s.Run("item lstFicheList " + second, "answer Sil", "answer Sil", "show");
                Assert.Contains("lstFicheList: 1 row", screen);
                Assert.DoesNotContain("Güneş Toptan Ltd. | ", screen);
                // Aktif Et resumes the parked invoice, and both its header and its line tab are
                // shown.
                screen = s.Run("item lstFicheList 1", "answer Aktif Et", "tap Fiş Bilgisi", "show", "tap Liste", "show");
                Assert.Contains("[Deniz Büfe]", screen);
                Assert.Contains("MİKTAR : 2 ADET FİYAT : 45,00", screen);
                screen = s.Run("tap Toplam", "tap imgDeleteTempFiche", "answer Sil", "show");
                Assert.Contains("Kayıt başarıyla silindi.", screen);
                Assert.Contains("lstFicheList: 0 rows", s.Run("tap FATURA", "tap frameWaitingInvoice", "show"));
                // Starting a new invoice goes to the customer list, so no parked draft is left
                // open.
                Assert.Contains("(CustomerCardList)", s.Run("back", "tap FATURA", "tap frameSalesInvoice", "show"));
                // Neither parked invoice ever reached the store.
                Assert.Empty(StoreOf(s.Service.DataFolder, out var company).Fiches(company));
            }
        }

        /// <summary>
        /// A document saved offline waits on the device and is sent by the next save once the
        /// service is back. Its number clashes with the new document's, so that one is refused,
        /// listed with its error, edited and sent.
        /// </summary>
        [Fact]
        public void UnsentDocumentsWaitWithTheirErrorAndAreResentAfterEditing()
        {
            using (var s = new Session())
            {
                // hybrid: without the service the device's own data prepares the document and keeps it
                s.Run("tap btnSettings", "answer Sunucu Ayarları", "type txtWan3Address " + s.Service.Url, "pick SegConnectionTypeControl Hybrid", "tap btnSave", "back",
                      "type txtUserName demo", "type txtUserPassword demo", "tap btnLogin");
                // Port 1 on localhost is out of reach, so the app works offline.
                s.Run("tap menu", "tap menuServerSettings", "type txtWan3Address http://127.0.0.1:1", "tap Kaydet", "back");
                var screen = NewDocument(s, "FATURA", "frameSalesInvoice", 3);
                Assert.Contains("Offline çalışıyorsunuz.", screen);
                AddByBarcode(s, "8690000000035", 2);
                screen = Save(s);
                Assert.Contains("Kayıt başarıyla tamamlandı.", screen);
                // With the service out of reach the save is local only, and no transfer message
                // appears.
                Assert.DoesNotContain("Transfer işlemi", screen);
                var store = StoreOf(s.Service.DataFolder, out var company);
                Assert.Empty(store.Fiches(company));

                // the service is back: the next save sends what waits (FT00000001); this one takes that number and is refused
                s.Run("back", "tap menu", "tap menuServerSettings", "type txtWan3Address " + s.Service.Url, "tap Kaydet", "back");
                NewDocument(s, "FATURA", "frameSalesInvoice", 2);
                AddByBarcode(s, "8690000000035", 1);
                // Giving FT00000001 by hand clashes with the waiting document, which is sent first
                // and takes that number.
                screen = s.Run("tap Toplam", "type txtDocumentNumber FT00000001", "tap imgSaveTempFiche", "answer Kaydet", "show");
                Assert.Contains("Bu belge numarası daha önce kullanılmış: FT00000001", screen);
                Assert.Contains("Transfer işlemi bazı fişlerin dışında tamamlandı.", screen);
                // Only the waiting document reached the store.
                Assert.Equal("FT00000001", store.Fiches(company).Single().DOCUMENT_NUMBER);

                screen = s.Run("back", "tap menu", "tap Fatura İşlemleri", "tap Transfer Edilmeyen Faturalar", "show");
                Assert.Contains("Transfer Edilmeyen Faturalar (SearchFicheList)", screen);
                Assert.Contains("lstFicheList: 1 row", screen);
                Assert.Contains("Güneş Toptan Ltd. | ", screen);
                // The untransferred list shows the stored error next to the document number.
                Assert.Contains("Evrak No : FT00000001 | Hata ! Bu belge numarası daha önce kullanılmış: FT00000001", screen);
                screen = s.Run("item lstFicheList 1", "answer İncele", "show");
                // 1 × 45,00 plus 10 % VAT = 49,50.
                Assert.Contains("ST002 | Portakal Suyu 1 L | 1,00 | ADET | 45,00 | 49,50", screen);

                // edited and saved again, it goes
                screen = s.Run("back", "item lstFicheList 1", "answer Düzenle", "tap Toplam", "show");
                // The refused number is kept when editing, so it must be changed before resending.
                Assert.Contains("txtDocumentNumber=[FT00000001]", screen);
                screen = s.Run("type txtDocumentNumber A-100", "tap imgSaveTempFiche", "answer Kaydet", "show");
                Assert.Contains("Transfer işlemi başarıyla tamamlandı.", screen);

                // Yıldız Market's waiting invoice nets 2 × 45 × 1,1 = 99, and the edited one nets
                // 49,5.
                Assert.Equal(new[] { ("120.001", "FT00000001", 99.0), ("120.003", "A-100", 49.5) },
                    store.Fiches(company).Select(f => (f.CUSTOMERCODE, f.DOCUMENT_NUMBER, Math.Round(f.NET_TOTAL, 2))).OrderBy(f => f.Item1));
                // Güneş Toptan's balance holds only the A-100 invoice.
                Assert.Equal(49.5, CustomerBalance(store, company, "120.003"), 2);
            }
        }

        #endregion

        #region Rules

        /// <summary>
        /// Prepayment rules through Erp's in-process endpoints: only sales within the agreement's
        /// dates use it, and it is no longer active once the agreement has ended.
        /// </summary>
        [Fact]
        public void APrepaymentIsUsedByTheCustomersSalesInItsTimeAndEndsWithIt()
        {
            // A fresh folder for this run, removed in finally.
            var folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "prirovik-tests", Guid.NewGuid().ToString("N"));
            try
            {
                // Erp calls the service's endpoints in-process, so no listener is started.
                var erp = new Erp(folder);
                // Reads the prepayment figures for a customer ID.
                JObject Prepayment(int customer) => JObject.FromObject(erp.Call("Customer/CustomerPrePayment", new { Company = erp.Company, CustomerID = customer }).ReturnData);
                // 10 × 10 plus 10 % VAT = 110, used.
                erp.Document("120.003", 1, 8, 4, "ST001", 10, 10);                       // a sale: 110,00 used
                erp.Document("120.003", 1, 8, 4, "ST001", 10, 10, date: "2025-12-31");   // before the agreement
                erp.Document("120.003", 1, 3, 1, "ST001", 5, 10);                        // a return is no sale
                erp.Document("120.003", 1, 1, 1, "ST001", 10, 10);                       // nor is a purchase from it
                var p = Prepayment(3);
                // Only the in-date sale counts: 2.000 − 110 = 1.890.
                Assert.Equal((true, true, 2000.0, 1890.0), ((bool)p["IsDefinedPrepayment"], (bool)p["IsActive"], (double)p["Total"], (double)p["RemainedTotal"]));
                // Customer 1 has no prepayment defined.
                Assert.False((bool)Prepayment(1)["IsDefinedPrepayment"]);

                using (var db = erp.Store.OpenCompany(erp.Company, "Customer"))
                    db.Execute("update \"eCustomerPrepayment\" set EndDate = ?", DateTime.Today.AddDays(-1));
                p = Prepayment(3);
                // Still defined, but no longer active.
                Assert.Equal((true, false), ((bool)p["IsDefinedPrepayment"], (bool)p["IsActive"]));
            }
            finally
            {
                // Deletion is best effort, and an IOException is ignored.
                try { System.IO.Directory.Delete(folder, true); } catch (System.IO.IOException) { }
            }
        }

        /// <summary>
        /// Booking rules of Fiche/SaveFiche: a document is numbered and booked once, orders reserve
        /// and are replaced by their record number, a delivery moves stock from the reserve, and
        /// invalid documents are refused without booking.
        /// </summary>
        [Fact]
        public void TheServiceNumbersADocumentOnceAndRefusesWhatItCannotBook()
        {
            var folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "prirovik-tests", Guid.NewGuid().ToString("N"));
            using (var service = Server.Start("http://127.0.0.1:" + FreePort(), folder))
            {
                var store = StoreOf(folder, out var company);
                // A minimal document for customer ID 2 with a fixed NET_TOTAL of 100. Each tuple
                // gives a line's code, item ref, IO code, amount and UINFO2.
                FICHE Doc(int source, int trcode, string guid, string customer, params (string Code, int Ref, int Io, double Amount, double Uinfo2)[] lines)
                {
                    return new FICHE
                    {
                        Company = company,
                        FicheHeader = new eTempFiche { GUID = guid, SOURCE = source, TRCODE = trcode, CUSTOMER_ID = 2, CUSTOMERCODE = customer, NET_TOTAL = 100 },
                        FicheLines = lines.Select(l => new eTempItemLine { STOCK_CODE = l.Code, STOCKREF = l.Ref, IO_CODE = l.Io, AMOUNT = l.Amount, UINFO1 = 1, UINFO2 = l.Uinfo2 }).ToList(),
                    };
                }
                JObject Send(FICHE f)
                {
                    // UpdateStatus false is sent with every document.
                    var body = JsonConvert.SerializeObject(new { _Fiche = f, UpdateStatus = false });
                    return Post(service.Url, "Fiche/SaveFiche", body);
                }

                // a sale of 2 KOLI (48 ADET): numbered, booked once however often it is sent
                var sale = Send(Doc(1, 8, "g1", "120.002", ("ST001", 1, 4, 2, 24)));
                // The first sale gets record number 1 and FT00000001.
                Assert.Equal((1, "FT00000001"), ((int)sale["ReturnData"]["LOGO_REC_REFNO"], (string)sale["ReturnData"]["DOCUMENT_NUMBER"]));
                Send(Doc(1, 8, "g1", "120.002", ("ST001", 1, 4, 2, 24)));
                // The same GUID sent again adds nothing.
                Assert.Single(store.Fiches(company));
                // The customer's account moves by the 100 net only once.
                Assert.Equal(-200, CustomerBalance(store, company, "120.002"), 2);
                // 2 KOLI × 24 = 48 ADET leave warehouse 0.
                Assert.Equal(400 - 48, StockBalance(store, company, 1, 0).Balance, 2);

                // a sales order reserves; sent again with its record number it is replaced, not added
                Send(Doc(3, 1, "g2", "120.002", ("ST001", 1, 4, 5, 1)));
                // A sales order reserves its 5.
                Assert.Equal(5, StockBalance(store, company, 1, 0).Reserved, 2);
                var edit = Doc(3, 1, "g2", "120.002", ("ST001", 1, 4, 3, 1));
                // Record number 1 is the stored order's own number in source 3, so this send
                // replaces it.
                edit.FicheHeader.LOGO_REC_REFNO = 1;
                Send(edit);
                // The reserve follows the new amount, 3 instead of 5.
                Assert.Equal(3, StockBalance(store, company, 1, 0).Reserved, 2);
                Assert.Equal(2, store.Fiches(company).Count);
                // a waybill delivering 2 of the order takes them off the reserve; withdrawn, it gives them back
                var delivery = Doc(2, 8, "g8", "120.002", ("ST001", 1, 4, 2, 1));
                // Links the waybill line to the order's stored line.
                delivery.FicheLines[0].SHIPPED_LOGICALREF = store.Fiche(company, 3, 1).FicheLines.Single().LOGICALREF;
                Send(delivery);
                // Stock drops by 2 and the reserve goes from 3 to 1.
                Assert.Equal((400 - 48 - 2, 1), StockBalance(store, company, 1, 0));
                Assert.True(store.DeleteFiche(company, 2, 1));
                // Deleting the waybill returns its 2 to both stock and reserve.
                Assert.Equal((400 - 48, 3), StockBalance(store, company, 1, 0));

                // refused: unknown customer, no lines, unknown item, no amount, a number in use
                Assert.Contains("Cari kart bulunamadı: 999", Send(Doc(1, 8, "g3", "999", ("ST001", 1, 4, 1, 1))).ToString());
                Assert.Contains("Fişte satır yok.", Send(Doc(1, 8, "g4", "120.002")).ToString());
                Assert.Contains("Malzeme kartı bulunamadı: XX", Send(Doc(1, 8, "g5", "120.002", ("XX", 99, 4, 1, 1))).ToString());
                // A zero amount is refused.
                Assert.Contains("sıfırdan büyük", Send(Doc(1, 8, "g6", "120.002", ("ST001", 1, 4, 0, 1))).ToString());
                var taken = Doc(1, 8, "g7", "120.002", ("ST001", 1, 4, 1, 1));
                taken.FicheHeader.DOCUMENT_NUMBER = "FT00000001";
                // A document number already in use is refused.
                Assert.Contains("Bu belge numarası daha önce kullanılmış: FT00000001", Send(taken).ToString());
                // The refused documents left no record and no balance change.
                Assert.Equal(2, store.Fiches(company).Count);
                Assert.Equal(-200, CustomerBalance(store, company, "120.002"), 2);
            }
        }

        #endregion
    }
}
