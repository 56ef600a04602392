/*
 * Seeds ERP data through the Erp helper over a data folder: documents, collections, GPS points and
 * route visits. Each job test then logs in, opens one report group under RAPORLAR, runs a report
 * and matches its rows on the screen. The rules test calls the report endpoints directly through
 * Erp against a temp folder of its own, checking each report's filters. It deletes that folder
 * when done.
 */
using System;
using System.Linq;
using Xunit;

namespace PriroVik.Tests
{
    /// <summary>Order, invoice, waybill and other reports; then the rules they rest on.</summary>
    public class OtherReportTests
    {
        static string Reports(Session s, string group)
        {
            return s.Run("tap RAPORLAR", "tap " + group, "show");
        }

        #region Jobs

        [Fact]
        public void OrderReportsListTheSalesOrdersAndWhatIsLeftToDeliver()
        {
            using (var s = new Session())
            {
                var erp = new Erp(s.Service.DataFolder);
                // The sales order is 10 ST001 at 10, which is 100 plus 10% tax, 110. The third
                // document delivers 4 against this order's line through shippedRef.
                var line = erp.Document("120.001", 3, 1, 4, "ST001", 10, 10);
                erp.Document("120.003", 3, 2, 1, "ST002", 5, 30);
                erp.Document("120.001", 2, 8, 4, "ST001", 4, 10, shippedRef: line);

                s.LogIn();
                var screen = Reports(s, "Sipariş Raporları");
                Assert.Contains("[BEKLEYEN SATIŞ SİPARİŞLERİ]", screen);
                screen = s.Run("tap SATIŞ SİPARİŞLERİ", "tap imgShowReport", "show");
                Assert.Contains("SiparisListesi (ReportPage)", screen);
                // Only one sales order is counted; 120.003's document is the one the rules test
                // shows under purchases (GCFlaq 2).
                Assert.Contains("Toplam 1", screen);
                Assert.Contains("Code : 120.001 Name : Yıldız Market SalesmanCode : Demo Satıcı DocumentNumber : SP00000001 GeneralTotal : 110,00", screen);

                screen = s.Run("back", "back", "tap BEKLEYEN SATIŞ SİPARİŞLERİ", "tap imgShowReport", "show");
                Assert.Contains("BekleyenSiparisler (ReportPage)", screen);
                Assert.Contains("Toplam 1", screen);
                // 10 − 4 = 6 are left: 6 × 10 = 60, tax 6, net 66.
                Assert.Contains("Code : 120.001 Name : Yıldız Market DocumentNumber : SP00000001 Code : ST001 Name : Su 0,5 L Warehouse : Merkez Depo Unit : ADET " +
                                "Quantity : 10,00 DeliveryQuantity : 4,00 Remaining : 6,00 Total : 60,00 Tax : 6,00 NetTotal : 66,00", screen);
            }
        }

        [Fact]
        public void InvoiceReportsListTheSalesInvoicesAndTheirProfit()
        {
            using (var s = new Session())
            {
                var erp = new Erp(s.Service.DataFolder);
                erp.Document("120.001", 1, 8, 4, "ST001", 20, 10);
                erp.Document("120.003", 1, 1, 1, "ST001", 100, 6.5);

                s.LogIn();
                var screen = Reports(s, "Fatura Raporları");
                Assert.Contains("[FATURA KARLILIK DURUMU]", screen);
                screen = s.Run("tap SATIŞ FATURALARI", "tap imgShowReport", "show");
                Assert.Contains("SatisFaturaListesi (ReportPage)", screen);
                Assert.Contains("Toplam 1", screen);
                // 20 × 10 = 200, plus 10% tax, gives 220.
                Assert.Contains("Code : 120.001 Name : Yıldız Market SalesmanCode : Demo Satıcı DocumentNumber : FT00000001 GeneralTotal : 220,00", screen);

                // the sale's profit: 20 units sold at 10, bought at 6,50
                screen = s.Run("back", "back", "tap FATURA KARLILIK DURUMU", "tap imgShowReport", "show");
                Assert.Contains("FisMaliyet (ReportPage)", screen);
                Assert.Contains("Toplam 1", screen);
                // Cost comes from the purchase at 6,50: 20 × 6,50 = 130, so profit is 70. The rate
                // is profit over cost: 70 / 130 = 53,85%.
                Assert.Contains("Code : ST001 Name : Su 0,5 L Quantity : 20,00 NetTotal : 200,00 CostTotal : 130,00 ProfitLoss : 70,00 Rate : 53,85", screen);
                Assert.Contains("DocumentNumber : FT00000001", screen);
            }
        }

        [Fact]
        public void WaybillReportsListTheSalesWaybillsAndThoseNotInvoiced()
        {
            using (var s = new Session())
            {
                var erp = new Erp(s.Service.DataFolder);
                erp.Document("120.002", 2, 8, 4, "ST002", 3, 45);
                erp.Document("120.003", 2, 8, 4, "ST001", 7, 10);
                erp.Document("120.003", 1, 8, 4, "ST001", 7, 10, fromWaybill: 2);
                erp.Document("120.003", 2, 1, 1, "ST001", 50, 6.5);

                s.LogIn();
                var screen = Reports(s, "İrsaliye Raporları");
                Assert.Contains("[FATURA KESİLMEYEN İRSALİYELER (SATIŞLAR)]", screen);
                screen = s.Run("tap SATIŞ İRSALİYELERİ", "tap imgShowReport", "show");
                Assert.Contains("IrsaliyeListesi (ReportPage)", screen);
                // Two sales waybills are counted: 3 × 45 = 135 + 13,50 = 148,50 and 7 × 10 = 70 +
                // 7 = 77. The fourth document is not among them.
                Assert.Contains("Toplam 2", screen);
                Assert.Contains("Code : 120.002 Name : Deniz Büfe SalesmanCode : Demo Satıcı DocumentNumber : IR00000001 GeneralTotal : 148,50", screen);
                Assert.Contains("Code : 120.003 Name : Güneş Toptan Ltd. SalesmanCode : Demo Satıcı DocumentNumber : IR00000002 GeneralTotal : 77,00", screen);

                // IR00000002 has an invoice made from it (fromWaybill: 2), so only IR00000001 is
                // still uninvoiced.
                screen = s.Run("back", "back", "tap FATURA KESİLMEYEN İRSALİYELER (SATIŞLAR)", "tap imgShowReport", "show");
                Assert.Contains("Toplam 1", screen);
                Assert.Contains("DocumentNumber : IR00000001", screen);
            }
        }

        [Fact]
        public void OtherReportsShowTheSalesmansDayRouteGpsTrailCashMovementsAndVisits()
        {
            using (var s = new Session())
            {
                var erp = new Erp(s.Service.DataFolder);
                erp.Document("120.001", 1, 8, 4, "ST001", 10, 10);
                erp.Document("120.002", 1, 8, 4, "ST001", 5, 10, salesman: 2);
                erp.Collection("120.001", 38, "K01", 250, explain: "ziyarette");
                Assert.True(erp.Call("User/SaveGPS", new { UserName = "S01", TrackDate = DateTime.Today, TrackTime = "09:15", Latitude = "41,0151", Longtitude = "28,9795", ModuleName = "Tahsilat", CustomerName = "Yıldız Market", Address = "Fatih" }).IsSucceeded);
                Assert.True(erp.Call("RootVisit/SaveVisit", new { CompanyID = 1, CustomerCode = "120.003", CustomerName = "Güneş Toptan Ltd.", StartDate = Erp.Today, StartTime = "10:00", EndDate = Erp.Today, EndTime = "10:30", SalesmanID = 1, Notes = "tanıtım", RootEnable = true, RootUserCode = "demo", RootOrderNumber = 3 }).IsSucceeded);

                s.LogIn();
                var screen = Reports(s, "Diğer Raporlar");
                Assert.Contains("[PLASİYER GPS RAPOR]", screen);

                screen = s.Run("tap PLASİYER GÜNLÜK İŞLEMLER", "tap imgShowReport", "show");
                Assert.Contains("SaticiGunlukRapor (ReportPage)", screen);
                // The salesman 2 invoice stays out; the day holds this salesman's invoice and the
                // cash collection.
                Assert.Contains("Toplam 2", screen);
                Assert.Contains("Process : Satış Faturası Code : 120.001 Name : Yıldız Market DocumentNumber : FT00000001 Total : 110,00", screen);
                Assert.Contains("Process : Nakit Tahsilat Code : 120.001 Name : Yıldız Market DocumentNumber : T00000001 Total : 250,00", screen);

                screen = s.Run("back", "back", "tap PLASİYER ROTA RAPORU", "tap imgShowReport", "show");
                Assert.Contains("SaticiRotaRapor (ReportPage)", screen);
                // Three route rows for the day; OK is True only for 120.003, the customer with a
                // saved visit.
                Assert.Contains("Toplam 3", screen);
                Assert.Contains("RowNumber : 1 SalesmanCode : demo SalesmanName : Demo Kullanıcı CustomerCode : 120.001 CustomerName : Yıldız Market OK : False", screen);
                Assert.Contains("RowNumber : 3 SalesmanCode : demo SalesmanName : Demo Kullanıcı CustomerCode : 120.003 CustomerName : Güneş Toptan Ltd. OK : True", screen);

                screen = s.Run("back", "back", "tap PLASİYER GPS RAPOR", "tap imgShowReport", "show");
                Assert.Contains("(SalesmanGPSReport)", screen);
                // The point is entered with comma decimals ("41,0151") and is shown with points.
                Assert.Contains("1. 1 -Tahsilat - Saat : 09:15 - Yıldız Market (41.0151,28.9795)", screen);

                // Picking the first cash card fills its code, K01, the card the collection used.
                screen = s.Run("back", "back", "tap KASA HAREKET RAPORU", "tap txtCashCardCode", "item lstCardList 1", "tap Seç", "show");
                Assert.Contains("txtCashCardCode=[K01]", screen);
                screen = s.Run("tap imgShowReport", "show");
                Assert.Contains("CashLineDetail (ReportPage)", screen);
                Assert.Contains("FicheType : Nakit Tahsilat DocumentNumber : T00000001 Explanation : Yıldız Market ziyarette Debit : 250,00 Credit : 0,00", screen);

                screen = s.Run("back", "back", "tap ZİYARET LİSTESİ", "tap imgShowReport", "show");
                Assert.Contains("ZiyaretListesi (ReportPage)", screen);
                Assert.Contains("Güneş Toptan Ltd.", screen);
            }
        }

        #endregion

        #region Rules

        [Fact]
        public void PendingOrdersFicheCostSalesmanDayRouteAndGpsFollowTheirFilters()
        {
            // A unique temp folder per run; the finally block removes it.
            var folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "prirovik-tests", Guid.NewGuid().ToString("N"));
            try
            {
                var erp = new Erp(folder);
                var sales = erp.Document("120.001", 3, 1, 4, "ST001", 10, 10);
                erp.Document("120.002", 3, 1, 4, "ST002", 2, 45);
                erp.Document("120.003", 3, 2, 1, "ST002", 5, 30);
                // All 10 of 120.001's sales order are delivered against it, so that order is no
                // longer pending.
                erp.Document("120.001", 1, 8, 4, "ST001", 10, 10, shippedRef: sales);

                // an order delivered whole is no longer pending; sales (GCFlaq 1) and purchase (2) orders apart; one customer, or a range
                string[] Pending(object extra) => erp.Report("Report/BekleyenSiparisler", extra)[0]["Hareketler"].Select(l => (string)l["CariKodu"]).ToArray();
                Assert.Equal(new[] { "120.002" }, Pending(new { GCFlaq = 1 }));
                Assert.Equal(new[] { "120.003" }, Pending(new { GCFlaq = 2 }));
                // A lone CustomerCode matches 120.001 only, and that order is fully delivered, so
                // nothing is pending. With CustomerCode2 the filter becomes a range, which takes
                // in 120.002.
                Assert.Empty(Pending(new { GCFlaq = 1, CustomerCode = "120.001" }));
                Assert.Equal(new[] { "120.002" }, Pending(new { GCFlaq = 1, CustomerCode = "120.001", CustomerCode2 = "120.002" }));

                // the cost of one document (FicheRefNo + its source) or of the period's sales invoices; purchases have none
                var second = erp.Document("120.002", 1, 8, 4, "ST002", 2, 45);
                // Record 2 with source "1" holds one ST002 line: 2 × 45 = 90.
                var cost = erp.Report("Report/FisMaliyet", new { FicheRefNo = 2, GeneralCode = "1" })[0]["Hareketler"].Single();
                Assert.Equal(("ST002", 90.0), ((string)cost["StokKodu"], (double)cost["NetTutar"]));
                // Without FicheRefNo the period's sales invoices are costed: the one at 473 and
                // the one at 483.
                Assert.Equal(2, erp.Report("Report/FisMaliyet", new { GeneralCode = "1" })[0]["Hareketler"].Count());

                // the salesman's day holds only his own documents and collections; without a salesman it is refused
                erp.Document("120.002", 1, 8, 4, "ST001", 1, 10, salesman: 2);
                erp.Collection("120.002", 38, "K02", 75, explain: "ziyarette", salesman: 2);
                var day = erp.Report("Report/GetSalesmanSummary", new { SalesmanID = 2, SalesmanCode = "S02" })[0]["Hareketler"];
                // Salesman 2's invoice (module 1) and his collection (38) appear; salesman 1's
                // documents do not.
                Assert.Equal(new[] { 1, 38 }, day.Select(l => (int)l["Module"]).ToArray());
                // Neither SalesmanID nor SalesmanCode is given, and the service refuses the
                // request.
                var refused = erp.Call("Report/GetSalesmanSummary", new { Company = erp.Company, Date1 = DateTime.Today, Date2 = DateTime.Today });
                Assert.Equal("Satış elemanı kodu boş olamaz.", refused.Message);

                // the route: every day of the period up to today, not the days to come
                var route = erp.Report("Report/SaticiRotaRapor", new { CustomerCode = "demo", Date1 = DateTime.Today.AddDays(-1), Date2 = DateTime.Today.AddDays(5) })[0]["Hareketler"];
                // The period runs from yesterday to five days ahead, but only yesterday and today
                // are listed. With the three route rows per day that the day report above shows,
                // that gives 6.
                Assert.Equal(6, route.Count());
                Assert.Equal(DateTime.Today, (DateTime)route.Last()["Tarih"]);

                // the GPS trail of the asked day only
                erp.Call("User/SaveGPS", new { UserName = "S01", TrackDate = DateTime.Today, TrackTime = "09:15", Latitude = "41,01", Longtitude = "28,97", ModuleName = "Tahsilat" });
                erp.Call("User/SaveGPS", new { UserName = "S01", TrackDate = DateTime.Today.AddDays(-1), TrackTime = "11:00", Latitude = "41,02", Longtitude = "28,98", ModuleName = "Tahsilat" });
                var gps = erp.Report("User/GpsTrackingList", new { SalesmanCode = "S01" });
                // Only today's point comes back; yesterday's 11:00 point is left out.
                Assert.Equal(new[] { "09:15" }, gps.Select(g => (string)g["TrackTime"]).ToArray());
            }
            finally
            {
                // Only an IOException is swallowed, so a folder still in use does not fail the
                // test; any other exception still propagates.
                try { System.IO.Directory.Delete(folder, true); } catch (System.IO.IOException) { }
            }
        }

        #endregion
    }
}
