/*
 * Checks the manager dashboard, the daily summary and the report calls behind them. Each test
 * first writes cash and bank collections, checks, bonds and invoices through `Erp` into a data
 * folder. The "Jobs" tests write into the running test service's folder, then log in and check the
 * formatted screen text. The "Rules" tests write into a fresh temporary folder, call the reports
 * directly and compare the raw fields. Amounts in the jobs tests use the screen's Turkish number
 * format, such as 5.950,00.
 */
using System;
using System.Linq;
using PriroVik.EntityMain.Common.Company;
using Xunit;

namespace PriroVik.Tests
{
    /// <summary>The manager dashboard and the daily summary; then the rules they rest on.</summary>
    public class ManagerTests
    {
        #region Jobs

        [Fact]
        public void TheManagerDashboardTotalsTheDayAndDrillsDownToCashBankChecksBondsAnalysisAndInvoices()
        {
            using (var s = new Session())
            {
                // The records are written into the service's data folder before log-in, so the
                // dashboard reads them on its first load.
                var erp = new Erp(s.Service.DataFolder);
                // Code 38 is booked as a cash collection, 40 as a cash payment and 39 as a
                // credit-card collection, as the drill-down lines below show; with docType 1 or 2
                // a collection becomes a check or a bond.
                erp.Collection("120.001", 38, "K01", 300, explain: "peşin");
                erp.Collection("120.001", 40, "K01", 100);
                erp.Collection("120.002", 39, "B01", 450);
                erp.Collection("120.002", 5, "", 1200, docType: 1);
                erp.Collection("120.003", 5, "", 500, docType: 2);
                // A sale of 10 at 100 with 20% VAT comes to 1.200 on the dashboard; the next two
                // documents come to 600 and 240 (10×50 and 10×20, each plus 20%).
                erp.Document("120.001", 1, 8, 4, "ST001", 10, 100, vat: 20);
                erp.Document("120.003", 1, 1, 1, "ST002", 10, 50, vat: 20);
                erp.Document("120.002", 3, 1, 4, "ST001", 10, 20, vat: 20);

                s.LogIn();
                var screen = s.Run("tap YÖNETİCİ", "show");
                Assert.Contains("(ManagerReport)", screen);
                // cash in / out / balance (K01 5000 + 300 - 100, K02 750), bank in / out / balance, checks, bonds, invoices in / out, orders in / out
                Assert.Contains("[Cash]\n[300,00]\n[100,00]\n[5.950,00]\n[Bank]\n[450,00]\n[0,00]\n[20.450,00]\n[Check]\n[1.200,00]\n[0,00]\n[Bond]\n[500,00]\n[0,00]\n[Invoice]\n[600,00]\n[1.200,00]\n[Order]\n[0,00]\n[240,00]", screen.Replace("\r", ""));

                screen = s.Run("tap frameCash", "show");
                // K01 alone: 5.000 + 300 − 100 = 5.200.
                Assert.Contains("1. K01 | / | Bakiye : 5.200,00 | Merkez Kasa", screen);
                screen = s.Run("item lstCashCard 1", "show");
                Assert.Contains("FicheType : Nakit Tahsilat DocumentNumber : T00000001 Explanation : Yıldız Market peşin Debit : 300,00 Credit : 0,00", screen);
                Assert.Contains("FicheType : Nakit Ödeme DocumentNumber : T00000002 Explanation : Yıldız Market Debit : 0,00 Credit : 100,00", screen);

                screen = s.Run("back", "back", "tap frameCheck", "show");
                Assert.Contains("1. Müşteri Çeki - Portföyde | Toplam : 1.200,00 | 1", screen);
                screen = s.Run("item lstCheckSummaryList 1", "show");
                Assert.Contains("Code : 120.002 Name : Deniz Büfe Type : Müşteri Çeki DocumentNumber : T00000004 SerialNumber : CB-1200 Status : Portföyde Amount : 1.200,00", screen);

                screen = s.Run("back", "back", "tap frameBond", "show");
                Assert.Contains("1. Müşteri Senedi - Portföyde | Toplam : 500,00 | 1", screen);

                // The wait step gives the analysis page time to fill before the screen is read.
                screen = s.Run("back", "tap frameGeneralAnalysis", "wait 500", "show");
                Assert.Contains("(mPurchaseSalesAnalysis)", screen);
                // the year: sales 1.200 (1.000 without VAT), purchases 600, the cost of the 10 items sold at their purchase price 6,50
                Assert.Contains("1. Satışlar : 1.200,00 | Satış İade : 0,00 | Alışlar : 600,00 | Giderler : 0,00 | Maliyet : 65,00 | Kar : 935,00", screen);
                // The current month's line is labelled with today's month and year in MM-yyyy
                // form.
                Assert.Contains(DateTime.Today.ToString("MM-yyyy") + " | Satışlar : 1.200,00 | Alışlar : 600,00 | Kar : 935,00", screen);
                screen = s.Run("tap Share");
                Assert.Contains("[share]", screen);
                Assert.Contains("GenelAnaliz.pdf", screen);
                screen = s.Run("tap EMail", "type txtEmailAddress patron@example.com", "tap Gönder");
                Assert.Contains("patron@example.com", screen);
                // Single() also checks that exactly one mail file for the analysis PDF was written
                // under the service folder.
                var mail = System.IO.Directory.GetFiles(s.Service.DataFolder, "*GenelAnaliz*.eml.txt", System.IO.SearchOption.AllDirectories).Single();
                Assert.Contains("To: patron@example.com", System.IO.File.ReadAllText(mail));

                screen = s.Run("back", "tap frameInvoice", "answer Satış Faturaları", "show");
                Assert.Contains("(ReportPage)", screen);
                Assert.Contains("Toplam 1", screen);
                Assert.Contains("DocumentNumber : FT00000001", screen);

                screen = s.Run("back", "tap frameBank", "item lstBankCard 1", "show");
                Assert.Contains("FicheType : Kredi Kartı Tahsilatı DocumentNumber : T00000003 Explanation : Deniz Büfe Debit : 450,00", screen);
            }
        }

        [Fact]
        public void TheAnalysisValuesTheStockOnHand()
        {
            using (var s = new Session())
            {
                // With no vat argument this sale does not change the stock value checked below.
                new Erp(s.Service.DataFolder).Document("120.001", 1, 8, 4, "ST001", 10, 100);
                s.LogIn();
                var screen = s.Run("tap YÖNETİCİ", "tap frameGeneralAnalysis", "wait 500", "show");
                // 470 ST001 at 6,50 and 120 ST002 at 30,00 (the items with a purchase price)
                Assert.Contains("Envanter Durumu", screen);
                // 470 × 6,50 = 3.055 plus 120 × 30,00 = 3.600, which gives 6.655,00.
                Assert.Contains("6.655,00", screen);
            }
        }

        [Fact]
        public void TheDailySummaryOfABranchAndWarehouseSplitsTheDayIntoInputOutputAndTheCashSummary()
        {
            using (var s = new Session())
            {
                // The records carry 2 as the second constructor argument, and the report is read
                // after switching to the second company in the list.
                var erp = new Erp(s.Service.DataFolder, 2);
                erp.Collection("120.101", 38, "K01", 400, explain: "peşin");
                erp.Collection("120.101", 39, "B01", 250, explain: "kart");
                erp.Collection("120.101", 40, "K01", 90, explain: "iade");
                erp.Document("120.101", 1, 8, 4, "YM001", 10, 50, vat: 20);
                erp.Document("120.101", 1, 1, 1, "YM002", 10, 20, vat: 20);

                s.LogIn();
                s.Run("tap ŞİRKETLER", "item lstCompanyList 2", "tap Seç");
                var screen = s.Run("tap RAPORLAR", "tap GÜN SONU", "show");
                Assert.Contains("(DailyMain)", screen);
                Assert.Contains("PickerBranch: Merkez", screen);
                Assert.Contains("PickerWarehouse: Ana Depo", screen);

                screen = s.Run("tap btnReport", "show");
                // The tab in parentheses is the selected one, so the first list shows the day's
                // inputs.
                Assert.Contains("tabs: (Giriş) [Çıkış] [Özet]", screen);
                Assert.Contains("lstDailySummary: 3 rows", screen);
                // 10 × 50 plus 20% VAT = 600.
                Assert.Contains("Satış Faturası | Tutar : 600,00 | Kaya İnşaat | FT00000001", screen);
                Assert.Contains("Nakit Tahsilat | Tutar : 400,00 | Kaya İnşaat | T00000001 | peşin", screen);
                Assert.Contains("Kredi Kartı Tahsilatı | Tutar : 250,00 | Kaya İnşaat | T00000002 | kart", screen);

                screen = s.Run("tap Çıkış", "show");
                Assert.Contains("lstDailySummary: 2 rows", screen);
                Assert.Contains("Alış Faturası | Tutar : 240,00 | Kaya İnşaat | FT00000002", screen);
                Assert.Contains("Nakit Ödeme | Tutar : 90,00 | Kaya İnşaat | T00000003 | iade", screen);

                screen = s.Run("tap Özet", "show");
                // The cash summary is the cash collection minus the cash payment: 400 − 90 = 310;
                // the 250 card collection is left out.
                Assert.Contains("Kasa Özeti : 310,00", screen);
            }
        }

        #endregion

        #region Rules

        [Fact]
        public void TotalsCountOnlyThePeriodWhileBalancesRunUpToItsEnd()
        {
            // Each run gets its own folder under the temp path, so tests never share data; the
            // finally block deletes it.
            var folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "prirovik-tests", Guid.NewGuid().ToString("N"));
            try
            {
                var erp = new Erp(folder);
                var yesterday = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd");
                var tomorrow = DateTime.Today.AddDays(1).ToString("yyyy-MM-dd");
                erp.Collection("120.001", 38, "K01", 1000, yesterday);
                erp.Collection("120.001", 38, "K01", 300);
                erp.Collection("120.001", 40, "K02", 50);
                // This collection is dated tomorrow, so neither the day's totals nor the balances
                // include it.
                erp.Collection("120.001", 38, "K01", 7000, tomorrow);
                erp.Document("120.001", 1, 8, 4, "ST001", 10, 100, date: yesterday, vat: 20);
                erp.Document("120.001", 1, 8, 4, "ST001", 10, 30, vat: 20);

                var main = erp.Report("Report/ManagerMainReport");
                // Only today's 300 and 50 count as the period's input and output. The balance sums
                // 5000 + 1000 + 300 + 750 − 50 = 7000, which includes yesterday's 1000 but not
                // tomorrow's 7000.
                Assert.Equal((300.0, 50.0, 5000 + 1000 + 300 + 750 - 50.0), ((double)main["CashInputTotal"], (double)main["CashOutputTotal"], (double)main["CashBalance"]));
                // Yesterday's sale is outside the period; today's 10 × 30 plus 20% VAT = 360.
                Assert.Equal(360.0, (double)main["InvoiceOutputTotal"]);
                var cards = erp.Report("Report/CashCardList");
                // K01 is 5000 + 1000 + 300 = 6300, and K02 is 750 − 50 = 700.
                Assert.Equal(new[] { 6300.0, 700.0 }, cards.Select(c => (double)c["BALANCE"]).ToArray());

                // the day's cash lines of one card only; an unknown card is refused
                var lines = erp.Report("Report/CashLineDetail", new { GeneralCode = "K01" });
                // Only today's 300 on K01 is listed, as a debit ("Borc"); the K02 payment belongs
                // to the other card.
                Assert.Equal(new[] { 300.0 }, lines.Select(l => (double)l["Borc"]).ToArray());
                // Call returns the raw result, so a refused request can be checked through
                // IsSucceeded and Message instead of its rows.
                var refused = erp.Call("Report/CashLineDetail", new { Company = erp.Company, GeneralCode = "K99", Date1 = DateTime.Today, Date2 = DateTime.Today });
                Assert.False(refused.IsSucceeded);
                Assert.Equal("Kasa kartı bulunamadı: K99", refused.Message);

                // the year's analysis: one line a month with the same month of the year before; sales without VAT, VAT, totals
                var year = DateTime.Today.Year;
                // m is 9 in the first half of the year and 3 otherwise; either way it has one
                // digit, so the "-0" prefix builds a valid month such as "-03-".
                var m = DateTime.Today.Month <= 6 ? 9 : 3;
                erp.Document("120.002", 1, 8, 4, "ST002", 10, 50, date: year + "-0" + m + "-15", vat: 20);
                erp.Document("120.002", 1, 8, 4, "ST002", 10, 20, date: (year - 1) + "-0" + m + "-20", vat: 20);
                erp.Document("120.002", 1, 1, 1, "ST002", 10, 10, date: year + "-0" + m + "-21", vat: 20);
                var analysis = erp.Report("Report/GeneralAnalyses", new { Date1 = new DateTime(year, 1, 1), Date2 = new DateTime(year, 12, 31) })[0];
                Assert.Equal(12, analysis["Hareketler"].Count());
                // The months are indexed from January, so index m − 1 is the row for month m.
                var march = analysis["Hareketler"][m - 1];
                // Sales 10 × 50 = 500, VAT 100, total 600. The same month last year had 10 × 20 ×
                // 1.2 = 240, and the purchase is 10 × 10 × 1.2 = 120.
                Assert.Equal((500.0, 100.0, 600.0, 240.0, 120.0), ((double)march["SatisToplamKdvHaric"], (double)march["SatisKdvTutar"], (double)march["SatisToplam"], (double)march["SatisToplam_GecenYil"], (double)march["AlisToplam"]));
                // the stock on hand at its purchase price: 110 ST002 at 30,00; ST001 sold 40 beyond its stock (6,50) apart
                erp.Document("120.001", 1, 8, 4, "ST001", 500, 1);
                var header = erp.Report("Report/GeneralAnalyses", new { Date1 = new DateTime(year, 1, 1), Date2 = new DateTime(year, 12, 31) })[0]["FisBaslik"];
                // The plus side is 110 × 30 = 3300 and the minus side is 40 × 6,50 = 260; the
                // overall figure is their difference, 3040.
                Assert.Equal((3300.0, 260.0, 3040.0), ((double)header["EnvanterToplamArti"], (double)header["EnvanterToplamEksi"], (double)header["EnvanterToplamGenel"]));

                // a check or bond detail: the module's (1 checks, 2 bonds) documents in the portfolio (status 1)
                erp.Collection("120.002", 5, "", 900, docType: 2);
                // Module 2 lists only the 900 bond. The check query for module 1 comes back empty
                // because no check was added in this test.
                var bonds = erp.Report("Report/CheckBondDetail", new { FicheRefNo = 2, CollectionRefNo = 1 })[0]["Hareketler"];
                Assert.Equal(new[] { ("Müşteri Senedi", 900.0) }, bonds.Select(b => ((string)b["BelgeTipi"], (double)b["Tutar"])).ToArray());
                Assert.Empty(erp.Report("Report/CheckBondDetail", new { FicheRefNo = 1, CollectionRefNo = 1 })[0]["Hareketler"]);

                // an unknown company is refused
                var unknown = erp.Call("Report/ManagerMainReport", new { Company = new eCompanyInfo { ID = 99 }, Date1 = DateTime.Today, Date2 = DateTime.Today });
                // Company ID 99 has no data, so the report returns this message.
                Assert.Equal("Firma bulunamadı.", unknown.Message);
            }
            finally
            {
                // Only an IOException from the delete is ignored, so a folder still in use does
                // not fail an otherwise passing test.
                try { System.IO.Directory.Delete(folder, true); } catch (System.IO.IOException) { }
            }
        }

        [Fact]
        public void TheDailySummaryTakesTheBranchWarehouseAndDayAndLeavesChecksOut()
        {
            var folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "prirovik-tests", Guid.NewGuid().ToString("N"));
            try
            {
                var erp = new Erp(folder);
                var yesterday = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd");
                erp.Collection("120.001", 38, "K01", 100);
                erp.Collection("120.001", 38, "K01", 200, branch: 1);
                erp.Collection("120.001", 38, "K01", 400, yesterday);
                erp.Collection("120.001", 5, "", 800, docType: 1);
                erp.Document("120.001", 1, 8, 4, "ST001", 10, 10, vat: 20);
                erp.Document("120.001", 1, 8, 4, "ST001", 10, 20, warehouse: 1, vat: 20);
                erp.Document("120.001", 1, 3, 1, "ST001", 10, 5, vat: 20);
                erp.Document("120.001", 3, 1, 4, "ST001", 10, 90, vat: 11);

                // Branch 0, warehouse 0 and today are asked for, so the branch 1 collection, the
                // warehouse 1 sale and yesterday's 400 fall outside.
                var rows = erp.Report("Report/GetDailySummary", new { BranchNr = 0, WarehouseNr = 0, Date = DateTime.Today });
                var got = rows.Select(r => ((int)r["IOCODE"], (string)r["PROCESS"], (double)r["TOTAL"])).OrderBy(x => x).ToArray();
                // The result is sorted as tuples (IO code, then process, then total), so the
                // expected order is fixed. The check (800) and the document whose first type
                // argument is 3 add no row. The remaining rows are the cash 100, the sale 10 × 10
                // × 1.2 = 120, and the output 10 × 5 × 1.2 = 60.
                Assert.Equal(new[] { (1, "F", 120.0), (1, "N", 100.0), (2, "F3", 60.0) }, got);
            }
            finally
            {
                try { System.IO.Directory.Delete(folder, true); } catch (System.IO.IOException) { }
            }
        }

        #endregion
    }
}
