/*
 * Exercises warehouse fiches end to end through the phone, then directly against the service.
 * Three helpers carry the UI steps that every job test repeats: opening an entry of the stock
 * menu, adding a line by code search, and saving the fiche, which also sends it while the service
 * is up. The job tests check what the service stored and how the balances in warehouses 0 and 1
 * moved. The rule test starts a bare service and posts fiches itself to see what is refused and
 * that resending the same GUID books nothing twice.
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
using eTempStockFiche = PriroVik.Model.lorlarixProcess.Stock.eTempStockFiche;
using eTempStockLine = PriroVik.Model.lorlarixProcess.Stock.eTempStockLine;
using STOCKFICHE = PriroVik.Model.lorlarixProcess.Stock.STOCKFICHE;

namespace PriroVik.Tests
{
    /// <summary>Warehouse fiches: transfer, count and fast production fiches made, saved and sent; the lists of sent and unsent fiches; then the rules they rest on.</summary>
    public class StockFicheTests
    {

        /// <summary>The balance the service holds of an item (1 ST001, 2 ST002, 3 ST003) in a warehouse (0 Merkez Depo, 1 Araç Deposu).</summary>
        static double ServiceBalance(Session s, int item, int warehouse)
        {
            // Sums every balance row for the item and warehouse, so a warehouse with no row reads
            // as 0 instead of throwing.
            var store = StoreOf(s.Service.DataFolder, out var company);
            return store.Stock(company).Balances.Where(b => b.STOCKREF == item && b.WAREHOUESE_NR == warehouse).Sum(b => b.BALANCE);
        }

        /// <summary>The main page's STOK tile (opened once, it stays open), then one of its entries.</summary>
        internal static string StockMenu(Session s, string entry)
        {
            // Taps the tile only when the entry's bracketed label is not already on screen, so a
            // second call in the same session does not tap it again.
            if (!s.Run("show").Contains("[" + entry + "]"))
                s.Run("tap STOK");
            return s.Run("tap " + entry, "show");
        }

        /// <summary>On the fiche's search tab: finds the item by code, opens it, types the amount (in the unit picked) and adds the line.</summary>
        internal static string AddLine(Session s, string code, int amount, string unit = null)
        {
            // Leaves the item page open with the amount typed; when a unit is given, it is picked
            // before the line is saved.
            s.Run("tap Ürün Ara", "pick SegStkCardControl Kod/Ad", "type txtSearchByCode " + code, "tap btnSearchByCode", "item lstStockCard 1", "type txtAmount " + amount);
            if (unit != null)
                s.Run("pick PickerUnitList " + unit);
            return s.Run("tap imgSaveTempLine", "back");
        }

        internal static string SaveFiche(Session s)
        {
            // Goes to the total tab, opens the general menu, saves and confirms; the returned
            // screen holds the save message and, when the service is reachable, the transfer
            // message too.
            return s.Run("tap Toplam", "tap imgGeneralMenu", "tap imgSaveTempFiche", "answer Kaydet", "show");
        }

        #region Jobs

        [Fact]
        public void ATransferFicheIsSentMovesBothWarehousesAndIsListedWithItsLines()
        {
            using (var s = new Session())
            {
                s.LogIn();
                var screen = StockMenu(s, "AMBAR  FİŞİ");
                Assert.Contains("popBranchWarehouse", screen);
                Assert.Contains("PickerMainWarehouse: Merkez Depo  <Merkez Depo | Araç Deposu>", screen);
                // Main and target start as the same warehouse, so selecting straight away is
                // refused.
                Assert.Contains("Çıkış ve giriş ambarı aynı olamaz.", s.Run("tap btnSelect"));

                screen = s.Run("pick PickerTargetWarehouse Araç Deposu", "tap btnSelect", "show");
                Assert.Contains("tabs: (Ürün Ara) [Liste] [Toplam]", screen);
                Assert.Contains("Ürün eklendi.", AddLine(s, "ST001", 5));
                AddLine(s, "ST002", 2, "KOLI");
                screen = s.Run("tap Liste", "show");
                Assert.Contains("lstSelectedItems: 2 rows", screen);
                Assert.Contains("ST002 | Portakal Suyu 1 L | MİKTAR : 2 KOLI", screen);
                // The total adds the typed amounts, 5 + 2 = 7, with no conversion of the KOLI
                // line.
                Assert.Contains("TOPLAM : 7 Adet", screen);

                screen = SaveFiche(s);
                Assert.Contains("Kayıt başarıyla tamamlandı.", screen);
                Assert.Contains("Transfer işlemi başarıyla tamamlandı.", screen);
                Assert.Contains("(PrintStockFiche)", screen);

                var store = StoreOf(s.Service.DataFolder, out var company);
                var stored = store.StockFiches(company).Single();
                // TRCODE 25 is the transfer type; reference 1 and document AF00000001 are the
                // first numbers the service gives, and the fiche runs from warehouse 0 to
                // warehouse 1.
                Assert.Equal((25, 1, "AF00000001", 0, 1), (stored.TRCODE, stored.LOGO_REC_REFNO, stored.DOCUMENT_NUMBER, stored.MAIN_WAREHOUSE_NUMBER, stored.TARGET_WAREHOUSE_NUMBER));
                Assert.Equal((395.0, 85.0), (ServiceBalance(s, 1, 0), ServiceBalance(s, 1, 1)));
                // The two warehouses still add up to 120, the item's total before the transfer, so
                // what left one warehouse entered the other.
                Assert.Equal((76.0, 44.0), (ServiceBalance(s, 2, 0), ServiceBalance(s, 2, 1)));

                s.Run("back");
                screen = StockMenu(s, "LİSTE");
                Assert.Contains("SegFicheTypeControl: Ambar Fişi  <Ambar Fişi | Sayım Fişi | Hızlı Üretim>", screen);
                // A list line starts with the fiche's date, so the expected text is built from
                // today's date.
                Assert.Contains("1. " + DateTime.Now.ToString("yyyy-MM-dd") + " | Merkez Depo | Araç Deposu | Genel Topl. : ", screen);
                Assert.Contains("Evrak No : AF00000001    Ref : 1", screen);
                screen = s.Run("item lstFicheList 1", "answer İncele", "show");
                Assert.Contains("lstItemList: 2 rows", screen);
                Assert.Contains("ST001 | Miktar : 5 | ADET | Su 0,5 L", screen);
                Assert.Contains("ST002 | Miktar : 2 | KOLI | Portakal Suyu 1 L", screen);
            }
        }

        [Fact]
        public void ACountFicheKeepsItsDifferencesAndAFastProductionFicheRaisesTheWarehouse()
        {
            using (var s = new Session())
            {
                s.LogIn();
                var screen = StockMenu(s, "SAYIM  FİŞİ");
                Assert.Contains("İşyeri ve Ambar Bilgisi", screen);
                Assert.DoesNotContain("PickerTargetWarehouse", screen);
                s.Run("tap btnSelect");
                AddLine(s, "ST001", 390);
                AddLine(s, "ST003", 300);
                screen = SaveFiche(s);
                Assert.Contains("Transfer işlemi başarıyla tamamlandı.", screen);

                s.Run("back");
                // After back, the stock menu is still open, so the fast production entry is tapped
                // directly.
                s.Run("tap HIZLI  ÜRETİM", "tap btnSelect");
                AddLine(s, "ST003", 20);
                Assert.Contains("Transfer işlemi başarıyla tamamlandı.", SaveFiche(s));

                var store = StoreOf(s.Service.DataFolder, out var company);
                // Looks up the stored count fiche by type 50 and reference 1.
                var count = store.StockFiche(company, 50, 1);
                Assert.Equal("SY00000001", count.StockFiche.DOCUMENT_NUMBER);
                // COUNT_DIFFERENT is the counted amount less what was on hand: 390 - 400 = -10 for
                // ST001, and 300 - 300 = 0 for ST003.
                Assert.Equal(new[] { ("ST001", 400.0, -10.0), ("ST003", 300.0, 0.0) }, count.StockLine.Select(l => (l.STOCK_CODE, l.ONHAND, l.COUNT_DIFFERENT)).ToArray());
                // The count leaves ST001 at 400, while the fast production of 20 raises ST003 from
                // 300 to 320.
                Assert.Equal(400.0, ServiceBalance(s, 1, 0));
                Assert.Equal(320.0, ServiceBalance(s, 3, 0));
                // The other fiche with reference 1 is the fast production one, stored as type 200,
                // so each type starts its own reference at 1.
                Assert.Equal(200, store.StockFiches(company).Single(f => f.LOGO_REC_REFNO == 1 && f.TRCODE != 50).TRCODE);

                s.Run("back");
                screen = StockMenu(s, "LİSTE");
                screen = s.Run("pick SegFicheTypeControl Sayım Fişi", "show");
                Assert.Contains("1. " + DateTime.Now.ToString("yyyy-MM-dd") + " | Merkez Depo | Genel Topl. : 0,00 | Evrak No : SY00000001    Ref : 1", screen);
                screen = s.Run("pick SegFicheTypeControl Hızlı Üretim", "show");
                Assert.Contains("lstFicheList: 1 row", screen);
                // The fast production fiche shows the AF document prefix, the same one the
                // transfer fiche uses.
                Assert.Contains("Evrak No : AF00000001", screen);
            }
        }

        [Fact]
        public void ACountFichesSerialAndLotNumbersAreTakenWithSelect()
        {
            using (var s = new Session())
            {
                s.LogIn();
                StockMenu(s, "SAYIM  FİŞİ");
                // The line for ST005 is left open with an amount of 1 so that a serial can be
                // given through the serial and lot frame.
                s.Run("tap btnSelect", "tap Ürün Ara", "pick SegStkCardControl Kod/Ad", "type txtSearchByCode ST005", "tap btnSearchByCode", "item lstStockCard 1", "type txtAmount 1");
                // Enter takes the typed serial, and Seç closes the popup back to the item line
                // page, where the serial then shows.
                var screen = s.Run("tap frameSeriLotTapped", "type txtAddSerial KM-3001", "enter txtAddSerial", "tap Seç", "show");
                Assert.Contains("(page: Ürün Ekle (sfItemLine))", screen);
                Assert.Contains("[KM-3001]", screen);
                s.Run("tap imgSaveTempLine", "back");

                // the lot item: Seç closes the lot popup too (the line itself is left unsaved)
                s.Run("tap Ürün Ara", "pick SegStkCardControl Kod/Ad", "type txtSearchByCode ST006", "tap btnSearchByCode", "item lstStockCard 1", "type txtAmount 4");
                screen = s.Run("tap frameSeriLotTapped", "type txtAddLot LOT-C", "enter txtAddLot", "type txtAddAmount 4", "enter txtAddAmount", "tap Seç", "show");
                Assert.Contains("(page: Ürün Ekle (sfItemLine))", screen);
                Assert.Contains("[LOT-C]", screen);
                // The two backs leave the unsaved lot line and its page, so only the serial line
                // reaches the fiche.
                s.Run("back", "back");
                Assert.Contains("Transfer işlemi başarıyla tamamlandı.", SaveFiche(s));

                var store = StoreOf(s.Service.DataFolder, out var company);
                // The serial typed on the phone is stored with the count fiche on the service.
                Assert.Equal("KM-3001", store.StockFiche(company, 50, 1).SerialNumbers.Single().CODE);
            }
        }

        #endregion

        #region Rules


        [Fact]
        public void TheServiceRefusesAFicheItCannotBookAndSendingOneTwiceMovesNothingTwice()
        {
            // Runs a service with no phone on a fresh temp folder, so fiches are posted the way
            // the app posts them.
            var folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "prirovik-tests", Guid.NewGuid().ToString("N"));
            using (var service = Server.Start("http://127.0.0.1:" + FreePort(), folder))
            {
                var store = StoreOf(folder, out var company);
                // Builds a one-line fiche from the given type, warehouses, item code, amount and
                // GUID, then posts it to the count action for type 50 and to the stock fiche
                // action for any other type.
                JObject Save(int trcode, int main, int target, string code, double amount, string guid)
                {
                    var f = new STOCKFICHE
                    {
                        Company = company,
                        StockFiche = new eTempStockFiche { GUID = guid, TRCODE = trcode, DATE = "2026-01-05", MAIN_WAREHOUSE_NUMBER = main, TARGET_WAREHOUSE_NUMBER = target },
                        StockLine = new System.Collections.Generic.List<eTempStockLine> { new eTempStockLine { STOCK_CODE = code, AMOUNT = amount, UINFO1 = 1, UINFO2 = 1 } },
                    };
                    var action = trcode == 50 ? "Fiche/SaveCountFicheToPriroVik" : "Fiche/SaveStockFiche";
                    return Post(service.Url, action, f);
                }
                double Balance(int item, int warehouse) => store.Stock(company).Balances.Where(b => b.STOCKREF == item && b.WAREHOUESE_NR == warehouse).Sum(b => b.BALANCE);

                // The refusals, in order, are for the same warehouse on both sides, the unknown
                // target 9, an unknown item, a zero amount, and type 51, which is not accepted.
                Assert.Equal("Çıkış ve giriş ambarı aynı olamaz.", (string)Save(25, 0, 0, "ST001", 1, "a")["Message"]);
                Assert.Equal("Ambar bulunamadı: 9", (string)Save(25, 0, 9, "ST001", 1, "b")["Message"]);
                Assert.Equal("Malzeme kartı bulunamadı: XX", (string)Save(12, 0, 0, "XX", 1, "c")["Message"]);
                Assert.Equal("Satır miktarı sıfırdan büyük olmalıdır.", (string)Save(12, 0, 0, "ST001", 0, "d")["Message"]);
                Assert.Equal("Geçersiz istek.", (string)Save(51, 0, 0, "ST001", 1, "e")["Message"]);
                Assert.Empty(store.StockFiches(company));
                Assert.Equal(400.0, Balance(1, 0));

                // consumption lowers, production raises; a transfer into a warehouse that held none of the item opens its balance
                Assert.True((bool)Save(12, 0, 0, "ST001", 30, "f")["IsSucceeded"]);
                Assert.True((bool)Save(13, 1, 0, "ST001", 10, "g")["IsSucceeded"]);
                var sent = Save(25, 0, 2, "ST004", 50, "h");
                // The transfer gets reference 1 even though two fiches of other types were stored
                // before it, so those types do not share its numbering.
                Assert.Equal(1, (int)sent["ReturnData"]["LOGO_REC_REFNO"]);
                // Consumption of 30 takes warehouse 0 from 400 to 370, and production of 10 takes
                // warehouse 1 from 80 to 90.
                Assert.Equal((370.0, 90.0), (Balance(1, 0), Balance(1, 1)));
                // The 50 taken from warehouse 0 all appear in warehouse 2, which held none of
                // ST004 before.
                Assert.Equal((200.0, 50.0), (Balance(4, 0), Balance(4, 2)));

                // Sending the same GUID again returns the first fiche's reference instead of
                // booking a new fiche.
                Assert.Equal(1, (int)Save(25, 0, 2, "ST004", 50, "h")["ReturnData"]["LOGO_REC_REFNO"]);
                Assert.Equal((200.0, 50.0), (Balance(4, 0), Balance(4, 2)));
                // There are three fiches in all: the consumption, the production and the single
                // transfer.
                Assert.Equal(3, store.StockFiches(company).Count);
            }
        }

        #endregion
    }
}
