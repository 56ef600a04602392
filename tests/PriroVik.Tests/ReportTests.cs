/*
 * Seeds documents into the service, either over HTTP as the app sends them (Invoice, Collection)
 * or through Erp, and then reads the reports. Reports are read either on the phone through a
 * Session or by posting report requests and unpacking the rows with Rows. The asserted figures
 * combine each sample customer's opening balance with the seeded documents, and the comments trace
 * the arithmetic. The design test round-trips a .repx file through the service as a zip kept per
 * company and user.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PriroVik.EntityMain.Common.Company;
using PriroVikService;
using Xunit;
using static PriroVik.Tests.Session;
using eCollection = PriroVik.Model.lorlarixProcess.Collection.eCollection;
using eTempFiche = PriroVik.Model.lorlarixProcess.Fiche.eTempFiche;
using eTempItemLine = PriroVik.Model.lorlarixProcess.ItemLine.eTempItemLine;
using FICHE = PriroVik.Model.lorlarixProcess.Fiche.FICHE;

namespace PriroVik.Tests
{
    /// <summary>Customer and stock reports, a report e-mailed or shared, report designs backed up and restored; then the rules they rest on.</summary>
    public class ReportTests
    {

        /// <summary>A sales (IO_CODE 4) or purchase (1) invoice of the customer, sent as the app sends it (Fiche/SaveFiche); lines: (item ref, code, amount, price).</summary>
        static JObject Invoice(string url, eCompanyInfo company, int customerId, string customerCode, DateTime date, bool sale, params (int Ref, string Code, double Amount, double Price)[] lines)
        {
            // Each line's total is amount × price, and VAT is fixed at 10 with VATAMNT = total /
            // 10. For example, (1, "ST001", 30, 10) gives a net of 300 and VAT of 30. Line numbers
            // count from 1.
            var items = lines.Select((l, i) => new eTempItemLine
            {
                IO_CODE = sale ? 4 : 1, LINE_NUMBER = i + 1, STOCKREF = l.Ref, STOCK_CODE = l.Code, STOCK_NAME = l.Code, SOURCEINDEX = 0, AMOUNT = l.Amount, PRICE = l.Price,
                TOTAL = l.Amount * l.Price, NET_TOTAL = l.Amount * l.Price, NET_PRICE = l.Price, VAT = 10, VATAMNT = l.Amount * l.Price / 10, UNIT_NAME = "ADET", UINFO1 = 1, UINFO2 = 1,
            }).ToList();
            // The header's net total includes VAT: 300 + 30 = 330 for the example, which is the
            // invoice's debit in the statement test.
            var net = items.Sum(l => l.NET_TOTAL + l.VATAMNT);
            // Every call gets a new GUID, so repeated invoices are stored as separate documents.
            // TRCODE is 8 for a sale and 1 for a purchase.
            var header = new eTempFiche
            {
                GUID = Guid.NewGuid().ToString(), SOURCE = 1, TRCODE = sale ? 8 : 1, TRNAME = sale ? "Toptan Satış Faturası" : "Satınalma Faturası", DATE = date.ToString("yyyy-MM-dd"),
                CUSTOMER_ID = customerId, CUSTOMERCODE = customerCode, NET_TOTAL = net,
            };
            // Returns the service's JSON answer, and callers read IsSucceeded or Message from it.
            return Post(url, "Fiche/SaveFiche", new { _Fiche = new FICHE { Company = company, FicheHeader = header, FicheLines = items }, UpdateStatus = 0 });
        }

        /// <summary>
        /// The expiry date is set 30 days after the document date. docType and number are used for
        /// checks (1) and bonds (2) in the rules test.
        /// </summary>
        static JObject Collection(string url, eCompanyInfo company, int customerId, string customerCode, DateTime date, int source, string card, double total, int docType = 0, string number = "")
        {
            var c = new eCollection
            {
                GUID = Guid.NewGuid().ToString(), SOURCE = source, CARD_CODE = card, TOTAL = total, CUSTOMER_ID = customerId, CUSTOMER_CODE = customerCode,
                DATE = date.ToString("yyyy-MM-dd"), EXPIRY_DATE = date.AddDays(30).ToString("yyyy-MM-dd"), DOC_TYPE = docType, CHECK_BOND_NUMBER = number,
            };
            return Post(url, "Fiche/SaveCollection", new { Collection = c, Company = company });
        }

        #region Jobs

        [Fact]
        public void CustomerReportsShowBalancesAndTheStatementAndAReportIsEMailedAndShared()
        {
            using (var s = new Session())
            {
                StoreOf(s.Service.DataFolder, out var company);
                var today = DateTime.Today;
                // 30 × 10 plus 10% VAT puts 330 on customer 120.001's debit, and the collection
                // below credits it 250.
                Assert.True((bool)Invoice(s.Service.Url, company, 1, "120.001", today, true, (1, "ST001", 30, 10))["IsSucceeded"]);
                Assert.True((bool)Collection(s.Service.Url, company, 1, "120.001", today, 38, "K02", 250)["IsSucceeded"]);
                s.LogIn();

                var screen = s.Run("tap RAPORLAR", "tap frameCustomerReport", "tap BORÇ / ALACAK DURUM RAPORU", "tap imgShowReport", "show");
                Assert.Contains("CariBakiyeListe (ReportPage)", screen);
                // Debit is the opening 1.250,50 + 330,00 = 1.580,50, and Available is 1.580,50 −
                // 250,00 = 1.330,50, marked (B).
                Assert.Contains("1. Code : 120.001 Name : Yıldız Market Debit : 1.580,50 Credit : 250,00 Available : 1.330,50 DebitCredit : (B)", screen);
                // This customer has credit only, so it is marked (A).
                Assert.Contains("2. Code : 120.002 Name : Deniz Büfe Debit : 0,00 Credit : 300,00 Available : 300,00 DebitCredit : (A)", screen);

                // Asking for a statement without a customer code is refused before any report is
                // made.
                screen = s.Run("back", "back", "tap CARİ HESAP EKSTRESİ", "tap imgShowReport");
                Assert.Contains("Cari kodu boş bırakılamaz.", screen);
                screen = s.Run("tap txtCardCode", "item lstCardList 3", "tap Seç", "tap imgShowReport", "show");
                // The three rows are the balance carried forward, the invoice and the collection.
                Assert.Contains("Toplam 3", screen);
                // The carried balance is dated the first of January of the current year.
                Assert.Contains("1. Date : 01-01-" + today.Year + " FicheType : Devir Debit : 1.250,50", screen);
                Assert.Contains("FicheType : Toptan Satış Faturası DocumentNumber : FT00000001", screen);
                Assert.Contains("Debit : 330,00 Credit : 0,00 Available : 1.580,50 DebitCredit : (B)", screen);
                Assert.Contains("FicheType : Nakit Tahsilat DocumentNumber : T00000001", screen);
                Assert.Contains("Debit : 0,00 Credit : 250,00 Available : 1.330,50 DebitCredit : (B)", screen);

                // The report open on the phone is the one mailed, together with the typed note.
                screen = s.Run("back", "tap imgSendEmail", "type txtEmailAddress muhasebe@example.com", "type txtEmailNote Ekstreniz ektedir", "tap btnSendEmail");
                Assert.Contains("Rapor e-posta ile gönderildi: muhasebe@example.com", screen);
                var store = StoreOf(s.Service.DataFolder, out company);
                var mail = store.OutputFiles("Mail");
                Assert.Contains("To: muhasebe@example.com", File.ReadAllText(mail.Single(f => f.EndsWith(".eml.txt"))));
                var sent = File.ReadAllText(mail.Single(f => f.EndsWith(".pdf")), Encoding.Latin1);
                Assert.StartsWith("%PDF", sent);
                Assert.Contains("120.001 Yildiz Market", sent);

                screen = s.Run("tap imgShare");
                // The saved file's path is taken from the screen's "[share] : path" line.
                var shared = screen.Split('\n').Single(l => l.StartsWith("[share]")).Split(" : ")[1].Trim();
                Assert.EndsWith("CariExtre.pdf", shared);
                // The shared PDF carries the same final balance as the statement above.
                Assert.Contains("Bakiye: 1.330,50", File.ReadAllText(shared, Encoding.Latin1));
            }
        }

        [Fact]
        public void AStatementValuedInUSDIsShownInUSDAtTheServicesRate()
        {
            using (var s = new Session())
            {
                var erp = new Erp(s.Service.DataFolder);
                erp.Document("120.003", 1, 8, 4, "ST001", 20, 42.10, vat: 0);     // 842,00 TL: 20 USD at 42,10
                erp.Collection("120.003", 38, "K01", 421);                         // 10 USD
                s.LogIn();
                // Picking USD and toggling valuation turns the TL amounts into USD at the
                // service's rate.
                var screen = s.Run("tap RAPORLAR", "tap frameCustomerReport", "tap CARİ HESAP EKSTRESİ", "tap txtCardCode", "item lstCardList 2", "tap Seç",
                    "pick PickerCurrencyCode USD", "toggle rbCurrencyValuation", "tap imgShowReport", "show");
                // 842,00 TL ÷ 42,10 = 20,00 USD of debit.
                Assert.Contains("FicheType : Satış Faturası DocumentNumber : FT00000001 DocumentNumber : FT00000001 Debit : 20,00 Credit : 0,00 Available : 20,00 DebitCredit : (B) Reference : 1 TL : 842,00 CurrencyCurr : 42,10", screen);
                // 421,00 ÷ 42,10 = 10,00 USD of credit, which leaves 20 − 10 = 10,00 available.
                Assert.Contains("FicheType : Nakit Tahsilat DocumentNumber : T00000001 DocumentNumber : T00000001 Debit : 0,00 Credit : 10,00 Available : 10,00 DebitCredit : (B) ExpiryDate : 2030-01-31 Reference : 1 TL : 421,00 CurrencyCurr : 42,10", screen);
            }
        }

        [Fact]
        public void StockReportsShowBalancesMovementsAndTopItemsAlsoFromTheStockCard()
        {
            using (var s = new Session())
            {
                StoreOf(s.Service.DataFolder, out var company);
                // Sells 30 of ST001 at 10 and 50 of ST003 at 25 to 120.001.
                Assert.True((bool)Invoice(s.Service.Url, company, 1, "120.001", DateTime.Today, true, (1, "ST001", 30, 10), (3, "ST003", 50, 25))["IsSucceeded"]);
                s.LogIn();

                var screen = s.Run("tap RAPORLAR", "tap frameStockReport", "tap STOK BAKİYE LİSTESİ", "tap imgShowReport", "show");
                Assert.Contains("1. Code : ST001 Name : Su 0,5 L Group : ICECEK Available : 450,00 Reserved : 0,00 Difference : 450,00", screen);
                Assert.Contains("3. Code : ST003 Name : Bisküvi 150 g Group : GIDA Available : 250,00", screen);

                screen = s.Run("back", "back", "tap EN ÇOK SATILAN ÜRÜNLER", "tap imgShowReport", "show");
                // ST003 comes first because 50 were sold against 30 of ST001; its net total is 50
                // × 25 = 1.250,00.
                Assert.Contains("1. Code : ST003 Name : Bisküvi 150 g QuantityTotal : 50,00 NetPrice : 25,00 NetTotal : 1.250,00", screen);
                Assert.Contains("2. Code : ST001 Name : Su 0,5 L QuantityTotal : 30,00", screen);

                // The report is limited to one warehouse, so the stock shown differs from the
                // all-warehouse balance list.
                screen = s.Run("back", "back", "tap DEPODA HANGİ ÜRÜNLER MEVCUT", "pick PickerWarehouseList Araç Deposu", "tap imgShowReport", "show");
                Assert.Contains("1. Code : ST001 Name : Su 0,5 L Available : 80,00", screen);

                screen = s.Run("back", "back", "back", "tap STOK", "tap DETAY", "pick SegStkCardControl Kod/Ad", "type txtSearchByCode ST001", "tap btnSearchByCode",
                    "item lstStockCard 1", "tap Raporlar", "tap STOK HAREKET LİSTESİ", "show");
                // Opening the report from the stock card fills in the card's code.
                Assert.Contains("txtCardCode=[ST001]", screen);
                screen = s.Run("pick PickerWarehouseList Tüm Ambarlar", "tap imgShowReport", "show");
                // Across all warehouses ST001 has one movement, the invoice line.
                Assert.Contains("Toplam 1", screen);
                Assert.Contains("Process : Toptan Satış Faturası Code : 120.001 Name : Yıldız Market DocumentNumber : FT00000001 Warehouse : 0 Code : ST001", screen);
            }
        }

        [Fact]
        public void ReportDesignsAreBackedUpToTheServiceAndRestored()
        {
            using (var s = new Session())
            {
                s.LogIn();
                // The design is written where the app looks for it: the company folder, then
                // Reports, then the report name, then the .repx file.
                var design = Path.Combine(s.Phone.DataFolder, "LOGODB_001_01", "Reports", "CariExtre", "CariExtre.repx");
                Directory.CreateDirectory(Path.GetDirectoryName(design));
                File.WriteAllText(design, "<XtraReportsLayoutSerializer Name=\"CariExtre\" />");

                var screen = s.Run("tap menu", "tap Raporlar", "tap Rapor Yedekle/İndir", "show");
                Assert.Contains("pickerCompany: LOGODB_001_01", screen);
                Assert.Contains("İşlem tamamlandı.", s.Run("tap btnUploadReport"));
                // The service keeps the upload as a zip per company and user, and its single
                // entry's path is relative to the company folder.
                var zip = StoreOf(s.Service.DataFolder, out var company).LoadReportTemplate(company, "demo");
                using (var z = new ZipFile(new MemoryStream(zip)))
                    Assert.Equal(new[] { "Reports/CariExtre/CariExtre.repx" }, z.Cast<ZipEntry>().Select(e => e.Name));

                // The folder is deleted, so the restore has to recreate both the directory and the
                // file.
                Directory.Delete(Path.GetDirectoryName(design), true);
                Assert.Contains("İşlem tamamlandı.", s.Run("tap btnLoadReport"));
                Assert.Equal("<XtraReportsLayoutSerializer Name=\"CariExtre\" />", File.ReadAllText(design));

                // The user "satis" has no backup, and the message names that user.
                Assert.Contains("Bu kullanıcının yedeklenmiş rapor tasarımı yok: satis", s.Run("pick pickerUsers satis", "tap btnLoadReport"));
            }
        }

        #endregion

        #region Rules


        /// <summary>
        /// Fails with the whole answer as the message when the service refuses. Otherwise it
        /// returns the Hareketler rows of the first ReturnData element.
        /// </summary>
        static JArray Rows(JObject answer)
        {
            Assert.True((bool)answer["IsSucceeded"], answer.ToString());
            return (JArray)answer["ReturnData"][0]["Hareketler"];
        }

        [Fact]
        public void AStatementCarriesEarlierMovementsAndRunsTheBalanceAndTopListsAreOrdered()
        {
            var folder = Path.Combine(Path.GetTempPath(), "prirovik-tests", Guid.NewGuid().ToString("N"));
            using (var service = Server.Start("http://127.0.0.1:" + FreePort(), folder))
            {
                var url = service.Url;
                StoreOf(folder, out var company);
                // The report period starts on the first of January of the current year.
                var year = new DateTime(DateTime.Today.Year, 1, 1);
                // 120.002 opens at 300 credit; a sale before the period, a sale and a collection in it
                Invoice(url, company, 2, "120.002", year.AddDays(-10), true, (1, "ST001", 10, 10));   // 110 with VAT
                // 8 × 25 = 200, plus 20 VAT, gives 220.
                Invoice(url, company, 2, "120.002", year.AddDays(5), true, (3, "ST003", 8, 25));      // 220
                // A cash collection of 50 credits 120.002.
                Collection(url, company, 2, "120.002", year.AddDays(6), 38, "K01", 50);
                Invoice(url, company, 3, "120.003", year.AddDays(7), true, (1, "ST001", 40, 10));     // 440
                Invoice(url, company, 3, "120.003", year.AddDays(8), false, (2, "ST002", 5, 30));     // purchase 165

                // The dates, company and code vary, while GCFlaq and WarehouseNR stay the same in
                // every report call here.
                object Report(string name, DateTime from, DateTime to, string code = "", int gcFlaq = 4) =>
                    new { Company = company, ReportName = name, CustomerCode = code, Date1 = from, Date2 = to, GCFlaq = gcFlaq, WarehouseNR = -1 };

                var rows = Rows(Post(url, "Report/CariExtre", Report("CariExtre", year, year.AddMonths(1), "120.002")));
                Assert.Equal(new[] { "Devir", "Toptan Satış Faturası", "Nakit Tahsilat" }, rows.Select(r => (string)r["FisTipi"]));
                // The opening 300 credit minus the 110 sale before the period is carried as 190
                // credit (A). The 220 sale turns it to 30 debit (B), and the 50 collection to 20
                // credit (A).
                Assert.Equal(new[] { 190.0, 30.0, 20.0 }, rows.Select(r => (double)r["Bakiye"]));
                Assert.Equal(new[] { "(A)", "(B)", "(A)" }, rows.Select(r => (string)r["BakiyeTipi"]));

                // a period before the movements: only the balance carried, which holds the earlier sale
                rows = Rows(Post(url, "Report/CariExtre", Report("CariExtre", year.AddDays(-5), year.AddDays(-1), "120.002")));
                Assert.Equal(new[] { "Devir" }, rows.Select(r => (string)r["FisTipi"]));
                // The carried amount shows as credit (Alacak), because the balance stays on the
                // credit side.
                Assert.Equal(190.0, (double)rows[0]["Alacak"]);

                rows = Rows(Post(url, "Report/EncokSatisYapilanCari", Report("EncokSatisYapilanCari", year, year.AddMonths(1))));
                // 120.003 bought 440 in the period against 120.002's 220, so it is listed first.
                Assert.Equal(new[] { "120.003", "120.002" }, rows.Select(r => (string)r["CariKodu"]));
                // Only 120.003 has a purchase, so it is the only row.
                rows = Rows(Post(url, "Report/EncokAlimYapilanCari", Report("EncokAlimYapilanCari", year, year.AddMonths(1))));
                Assert.Equal(new[] { "120.003" }, rows.Select(r => (string)r["CariKodu"]));
                rows = Rows(Post(url, "Report/EncokSatilanStok", Report("EncokSatilanStok", year, year.AddMonths(1))));
                // ST001 counts only the 40 sold in the period; the 10 sold before the period are
                // left out.
                Assert.Equal(new[] { ("ST001", 40.0), ("ST003", 8.0) }, rows.Select(r => ((string)r["StokKodu"], (double)r["MiktarToplam"])));

                // checks and bonds taken: GeneralCode 1 lists the checks, 2 the bonds
                Collection(url, company, 1, "120.001", year.AddDays(3), 5, "", 500, 1, "CK-1");
                // The document type separates the two: 1 is recorded as a check and 2 as a bond,
                // each with its own serial number.
                Collection(url, company, 1, "120.001", year.AddDays(4), 5, "", 700, 2, "SN-1");
                object CheckBond(string kind) => new { Company = company, ReportName = "MusteriCekSenetListe", GeneralCode = kind, Date1 = year, Date2 = year.AddMonths(1) };
                rows = Rows(Post(url, "Report/MusteriCekSenetListe", CheckBond("1")));
                Assert.Equal(new[] { ("CK-1", "Çek", 500.0) }, rows.Select(r => ((string)r["SeriNo"], (string)r["BelgeTipi"], (double)r["Tutar"])));
                rows = Rows(Post(url, "Report/MusteriCekSenetListe", CheckBond("2")));
                Assert.Equal(new[] { ("SN-1", "Senet", 700.0) }, rows.Select(r => ((string)r["SeriNo"], (string)r["BelgeTipi"], (double)r["Tutar"])));

                var refused = Post(url, "Report/CariExtre", Report("CariExtre", year, year, "120.999"));
                // An unknown customer code is refused by name lookup.
                Assert.Equal("Cari kart bulunamadı.", (string)refused["Message"]);
                refused = Post(url, "Report/StokBakiye", new { Company = new eCompanyInfo { ID = 99 }, ReportName = "StokBakiye" });
                // A company ID the service does not know is refused before any report is made.
                Assert.Equal("Firma bulunamadı.", (string)refused["Message"]);
                refused = Post(url, "SendEmail/Email", new { Company = company, ReportName = "CariExtre", CustomerCode = "120.002", Date1 = year, Date2 = year.AddMonths(1), SendEmail = true, EmailAddress = "" });
                // An empty address is refused before the report is made.
                Assert.Equal("E-posta adresi boş olamaz.", (string)refused["Message"]);
                // This endpoint takes the company as its folder name, not as a company object.
                refused = Post(url, "Report/LoadReportTemplate", new { Company = Store.FolderName(company), SourceUser = "demo", Language = 0 });
                Assert.Equal("Bu kullanıcının yedeklenmiş rapor tasarımı yok: demo", (string)refused["Message"]);
            }
        }

        [Fact]
        public void AValuedStatementAndTheStockMovementsCurrencyAndTheSerialsCustomerComeFromTheStoredDocuments()
        {
            var erp = new Erp(Path.Combine(Path.GetTempPath(), "prirovik-tests", Guid.NewGuid().ToString("N")));
            erp.Document("120.003", 1, 8, 4, "ST001", 10, 40, vat: 0, currency: "USD", rate: 40, currencyPrice: 1);   // 400 TL: 10 USD at its own 40
            erp.Document("120.003", 1, 8, 4, "ST003", 1, 421, vat: 0);                                                 // 421 TL: 10 USD at the service's 42,10
            // Valued rows use each document's own rate when it has one: 400 ÷ 40 = 10 USD.
            // Otherwise they use the service's rate: 421 ÷ 42,10 = 10 USD. The running balance
            // reaches 20.
            var rows = erp.Report("Report/CariExtre", new { CustomerCode = "120.003", CurrencyValuation = true, CurrencyCode = "USD", CurrencyNR = 1 })[0]["Hareketler"];
            Assert.Equal(new[] { (10.0, 40.0, 400.0, 10.0), (10.0, 42.10, 421.0, 20.0) }, rows.Select(r => ((double)r["Borc"], (double)r["DovizKuru"], (double)r["FisTutar"], (double)r["Bakiye"])));
            rows = erp.Report("Report/CariExtre", new { CustomerCode = "120.003", CurrencyValuation = false, CurrencyCode = "USD" })[0]["Hareketler"];
            // Without valuation the amounts stay in TL at rate 1, and the balance runs 400, then
            // 400 + 421 = 821.
            Assert.Equal(new[] { (400.0, 1.0, 400.0), (421.0, 1.0, 821.0) }, rows.Select(r => ((double)r["Borc"], (double)r["DovizKuru"], (double)r["Bakiye"])));

            // a USD-priced line carries its currency, price and amount in it
            var line = Assert.Single(erp.Report("Report/StokHareketListe", new { StockCode = "ST001", StockCode2 = "ST001", GCFlaq = 4, WarehouseNR = -1 })[0]["Hareketler"]);
            Assert.Equal(("USD", 1.0, 10.0, 400.0), ((string)line["Doviz"], (double)line["DovizFiyat"], (double)line["DovizTutar"], (double)line["Tutar"]));

            // a serial bought from a supplier names it; the seeded ones name nobody
            erp.Document("120.002", 1, 1, 1, "ST005", 1, 1800, serial: "KM-2001");
            rows = erp.Report("Report/SeriLot", new { StockCode = "ST005", StockCode2 = "ST005", WarehouseNR = -1 })[0]["Hareketler"];
            // For the seeded serials both the code and the name are empty, and Trim removes the
            // joining space so they compare as "".
            Assert.Equal(new[] { ("KM-1001", ""), ("KM-1002", ""), ("KM-1003", ""), ("KM-2001", "120.002 Deniz Büfe") },
                rows.Select(r => ((string)r["SLKodu"], ((string)r["CariKodu"] + " " + (string)r["CariAdi"]).Trim())));
        }

        #endregion
    }
}
