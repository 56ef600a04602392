/*
 * Drives the phone through one off-line session, then brings the service back and sends what
 * waited, one group at a time. The transfer fiche, the collection and the visit are made through
 * the phone's own screens while the service is stopped, and the invoice is written straight into
 * the phone's SQLite file. With the item card removed on the service, the transfer is refused and
 * its phone row keeps its status and error. Once the card is written back, the same row goes
 * through and the other groups follow.
 */
using System;
using System.IO;
using System.Linq;
using PriroVik.EntityMain.Common.Company;
using PriroVik.EntityMain.Stock;
using PriroVikService;
using SQLite;
using Xunit;
using eTempFiche = PriroVik.Model.lorlarixProcess.Fiche.eTempFiche;
using eTempItemLine = PriroVik.Model.lorlarixProcess.ItemLine.eTempItemLine;
using eTempStockFiche = PriroVik.Model.lorlarixProcess.Stock.eTempStockFiche;

namespace PriroVik.Tests
{
    /// <summary>Send data: what waits on the phone is counted by group and each group is sent; a refusal keeps the row with its error.</summary>
    public class SendDataTests
    {
        /// <summary>
        /// The send-data command, tapped once on the transfer screen to open the per-group counts.
        /// </summary>
        const string Send = "tap CİHAZDAKİ VERİLERİ GÖNDER";

        /// <summary>
        /// Opens the service's store on its data folder and returns company 1 with it; First throws
        /// if that company is missing.
        /// </summary>
        static Store StoreOf(Session s, out eCompanyInfo company)
        {
            var store = new Store(s.Service.DataFolder);
            company = store.Companies().First(c => c.ID == 1);
            return store;
        }

        /// <summary>
        /// The phone keeps each company's SQLite files in this folder, and both the invoice file
        /// and the warehouse fiche file are reached here.
        /// </summary>
        static string CompanyFolder(Session s) => Path.Combine(s.Phone.DataFolder, "LOGODB_001_01");

        /// <summary>A sales invoice of one line saved on the phone and not sent yet (what a sales invoice made off-line leaves).</summary>
        static void LeaveUnsentInvoice(Session s)
        {
            // Writes straight into the phone's file so the rows look as if the app had saved them;
            // CreateTable makes the tables when the app has not made them yet.
            using (var db = new SQLiteConnection(Path.Combine(CompanyFolder(s), "TempFiche.db3")))
            {
                db.CreateTable<eTempFiche>();
                db.CreateTable<eTempItemLine>();
                var h = new eTempFiche { SOURCE = 1, TRCODE = 8, STATUS = 2, GUID = Guid.NewGuid().ToString(), DATE = DateTime.Now.ToString("yyyy-MM-dd"), CUSTOMER_ID = 1, CUSTOMERCODE = "120.001", CUSTOMERNAME = "Yıldız Market", GROSS_TOTAL = 50, NET_TOTAL = 55 };
                // The line reads h.ID, so the header is inserted before the line.
                db.Insert(h);
                db.Insert(new eTempItemLine { FICHE_ID = h.ID, LINE_NUMBER = 1, STOCKREF = 1, STOCK_CODE = "ST001", STOCK_NAME = "Su 0,5 L", AMOUNT = 5, UINFO1 = 1, UINFO2 = 1, IO_CODE = 4, PRICE = 10, TOTAL = 50 });
            }
        }

        /// <summary>
        /// Reads the phone's one warehouse fiche row afresh on each call; Single throws if the
        /// phone holds none or more than one.
        /// </summary>
        static eTempStockFiche PhoneStockFiche(Session s)
        {
            using (var db = new SQLiteConnection(Path.Combine(CompanyFolder(s), "StockFiche.db3")))
                return db.Table<eTempStockFiche>().Single();
        }

        [Fact]
        public void WhatWaitedOnThePhoneIsSentGroupByGroupAndARefusalKeepsTheFicheWithItsError()
        {
            using (var s = new Session())
            {
                s.LogIn();
                // The service is stopped first, so every record made below is saved on the phone
                // only and waits to be sent.
                s.Service.Stop();

                // made while the service is unreachable: a transfer fiche, a cash collection, a visit, a sales invoice
                StockFicheTests.StockMenu(s, "AMBAR  FİŞİ");
                s.Run("pick PickerTargetWarehouse Araç Deposu", "tap btnSelect");
                StockFicheTests.AddLine(s, "ST001", 5);
                var screen = StockFicheTests.SaveFiche(s);
                Assert.Contains("Kayıt başarıyla tamamlandı.", screen);
                // No transfer message appears, because with the service down the save stays local.
                Assert.DoesNotContain("Transfer işlemi", screen);
                s.Run("back", "tap menu", "tap Finans İşlemleri", "tap Yeni Hareket", "item lstCustomerCard 3", "tap NAKİT TAHSİLAT", "type txtTotal 100", "tap imgSaveCollection", "back", "back");
                s.Run("gps 40.991 29.031", "tap ZİYARET", "tap YENİ CARİ HESAP", "answer Devam Et", "type txtCustomerName Bekleyen Kafe", "tap btnSaveVisit", "answer Kaydet", "back");
                LeaveUnsentInvoice(s);

                // the warehouse fiche waits in the stock menu's unsent list
                screen = s.Run("tap menu", "tap Stok İşlemleri", "tap btnStockFicheListUntransferred", "show");
                Assert.Contains("(FicheList)", screen);
                Assert.Contains("lstFicheList: 1 row", screen);
                Assert.Contains("Merkez Depo | Araç Deposu", screen);
                screen = s.Run("item lstFicheList 1", "answer İncele", "show");
                Assert.Contains("ST001 | Miktar : 5 | ADET | Su 0,5 L", screen);
                s.Run("tap btnClose", "back");

                // Starts a service again on the same address and data folder, so the phone reaches
                // it without new settings and finds the data left before.
                using (Server.Start(s.Service.Url, s.Service.DataFolder))
                {
                    var store = StoreOf(s, out var company);
                    // the service no longer holds the item: the fiche is refused and stays unsent with the reason
                    var card = store.Stock(company).Cards.Single(c => c.CODE == "ST001");
                    using (var db = store.OpenCompany(company, "Stock"))
                        db.Execute("delete from \"eStockCard\" where CODE = 'ST001'");

                    // One record of each group waits: the invoice, the transfer, the collection
                    // and the visit.
                    screen = s.Run("tap frameTransferMain", Send, "show");
                    Assert.Contains("[FATURA ( 1 )]", screen);
                    Assert.Contains("[AMBAR FİŞİ ( 1 )]", screen);
                    Assert.Contains("[FİNANS ( 1 )]", screen);
                    Assert.Contains("[ZİYARET ( 1 )]", screen);

                    screen = s.Run("tap AMBAR FİŞİ ( 1 )", "answer Evet");
                    Assert.Contains("Malzeme kartı bulunamadı: ST001", screen);
                    screen = s.Run("answer Tamam", "show");
                    Assert.Contains("[AMBAR FİŞİ ( 1 )]", screen);
                    // STATUS stays 2, the value the unsent invoice row is written with, and the
                    // service's message is kept on the row.
                    Assert.Equal((2, "Malzeme kartı bulunamadı: ST001"), (PhoneStockFiche(s).STATUS, PhoneStockFiche(s).TRANSFER_ERROR));
                    Assert.Empty(store.StockFiches(company));

                    // the item is back: the fiche goes, the balances move, the row is marked sent
                    using (var db = store.OpenCompany(company, "Stock"))
                        LocalSchema.Write(db, new[] { card });
                    screen = s.Run("tap AMBAR FİŞİ ( 1 )", "answer Evet", "show");
                    Assert.Contains("Transfer işlemi başarıyla tamamlandı.", screen);
                    Assert.Contains("[AMBAR FİŞİ ( 0 )]", screen);
                    // The same row is now status 3 and carries the reference and document number
                    // the service gave it.
                    Assert.Equal((3, 1, "AF00000001"), (PhoneStockFiche(s).STATUS, PhoneStockFiche(s).LOGO_REC_REFNO, PhoneStockFiche(s).DOCUMENT_NUMBER));
                    Assert.Equal(25, store.StockFiches(company).Single().TRCODE);
                    var balances = store.Stock(company).Balances.Where(b => b.STOCKREF == 1).ToList();
                    // Five ST001 leave warehouse 0 and enter warehouse 1, so 400 becomes 395 and
                    // 80 becomes 85.
                    Assert.Equal((395.0, 85.0), (balances.Single(b => b.WAREHOUESE_NR == 0).BALANCE, balances.Single(b => b.WAREHOUESE_NR == 1).BALANCE));

                    // The other groups go one by one, each count falling to 0 and its record
                    // appearing on the service.
                    screen = s.Run("tap FİNANS ( 1 )", "answer Evet", "show");
                    Assert.Contains("[FİNANS ( 0 )]", screen);
                    Assert.Equal(100.0, store.Collections(company).Single().TOTAL);

                    screen = s.Run("tap ZİYARET ( 1 )", "answer Evet", "show");
                    Assert.Contains("[ZİYARET ( 0 )]", screen);
                    Assert.Equal("Bekleyen Kafe", store.Visits(company).Single().CustomerName);

                    screen = s.Run("tap FATURA ( 1 )", "answer Evet", "show");
                    Assert.Contains("[FATURA ( 0 )]", screen);
                    Assert.Equal("120.001", store.Fiches(company).Single().CUSTOMERCODE);
                }
            }
        }
    }
}
