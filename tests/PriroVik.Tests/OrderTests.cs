/*
 * Drives the mobile app through a Session, which runs scripted taps, typed text and dialog answers
 * and returns screen dumps, against a service that keeps its data in a folder. Each job test seeds
 * sales orders straight into that folder's store with PlaceOrder, then logs in. It then walks
 * order confirmation, partial delivery with serials, and waiting and unsent deliveries. Afterwards
 * it reads the store back to check the waybills, invoices, remaining amounts and balances the
 * service wrote. The rules test skips the app and posts to the service over HTTP. It checks how
 * waybills count against order lines and how Fiche/GetOrderDeliveryFiche and
 * Fiche/ChangeFicheStatus refuse bad input.
 */
using System;
using System.Collections.Generic;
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
    /// <summary>Order confirmation and order delivery: confirm orders, deliver an order in parts (with serials) as a waybill and an invoice, waiting and unsent deliveries; then the rules they rest on.</summary>
    public class OrderTests
    {

        /// <summary>
        /// A sales order dated today as the ERP holds it (stored as Fiche/SaveFiche stores one): the customer, its approval status,
        /// and its lines (item code, or code/unit for another unit than the main one; amount in that unit; its sales price). Answers its record number.
        /// </summary>
        static int PlaceOrder(Store store, eCompanyInfo company, string customerCode, int status, params (string code, double amount)[] lines)
        {
            // First throws if the customer code is not in the store, so every code passed in must
            // exist in the seeded data.
            var customer = store.Customers(company).Cards.First(c => c.CODE == customerCode);
            var stock = store.Stock(company);
            var f = new FICHE { Company = company, FicheHeader = new eTempFiche(), FicheLines = new List<eTempItemLine>() };
            foreach (var (item, amount) in lines)
            {
                // An item is either "CODE" or "CODE/UNIT": "ST001/KOLI" takes card ST001 and its
                // unit named KOLI, while "ST003" takes ST003's unit with LINENR 1.
                var card = stock.Cards.First(c => c.CODE == item.Split('/')[0]);
                var unit = stock.Units.First(u => u.ITEMREF == card.LOGICALREF && (item.Contains('/') ? u.NAME == item.Split('/')[1] : u.LINENR == 1));
                // The price is per the chosen unit, so 2 KOLI are priced at the KOLI price and not
                // at 48 times the ADET price.
                var price = stock.Prices.First(p => p.STOCKREF == card.LOGICALREF && p.UOMREF == unit.UOMREF && p.TYPE == 2).PRICE;
                // No discount or VAT is applied, so TOTAL, NET_TOTAL, VATMATRAH and LINE_TOTAL are
                // all amount × price; for example 10 ST001 at 10 gives 100 in each.
                f.FicheLines.Add(new eTempItemLine
                {
                    STOCKREF = card.LOGICALREF, STOCK_CODE = card.CODE, STOCK_NAME = card.NAME, CARDTYPE = card.CARDTYPE, TRACKTYPE = card.TRACKTYPE, IO_CODE = 4,
                    AMOUNT = amount, PRICE = price, TOTAL = amount * price, NET_TOTAL = amount * price, VATMATRAH = amount * price, LINE_TOTAL = amount * price,
                    UNIT_NAME = unit.NAME, UOMREF = unit.UOMREF, USREF = unit.USREF, UINFO1 = unit.UINFO1, UINFO2 = unit.UINFO2,
                    SOURCEINDEX = 1, SOURCE_NAME = "Araç Deposu", BARCODE = "", SPECODE1 = "", SPECODE2 = "",
                });
            }
            // The lines are filled in before the header so that the header's NET_TOTAL can be
            // summed from them.
            var h = f.FicheHeader;
            h.SOURCE = FicheSources.Order;
            h.TRCODE = 1;
            h.DATE = DateTime.Now.ToString("yyyy-MM-dd");
            h.GUID = Guid.NewGuid().ToString();
            h.CUSTOMER_ID = customer.LOGICALREF;
            h.CUSTOMERCODE = customer.CODE;
            h.CUSTOMERNAME = customer.DEFINITION_;
            h.SALESMAN_ID = 1;
            h.WAREHOUSE_NUMBER = 1;
            // The tests pass 1 for an order that the confirmation screen lists under Öneri and 4
            // for one that is confirmed as Sevk Edilebilir; only status 4 orders reach the
            // delivery list.
            h.ORDER_STATUS = status;
            h.NET_TOTAL = f.FicheLines.Sum(l => l.NET_TOTAL);
            // The answer is the record number of the fiche as AddFiche returns it; the tests use
            // it as LogoRecRefNo and OrderRefNo in service calls.
            return store.AddFiche(company, f, out _).FicheHeader.LOGO_REC_REFNO;
        }

        /// <summary>The main page's TESLİMAT tile (its sub-menu opens and closes on each tap), then one of its lines.</summary>
        static string DeliveryMenu(Session s, string line)
        {
            // The TESLİMAT tile toggles its sub-menu, so it is tapped only when the wanted line is
            // not already on screen; tapping it again would close the menu.
            if (!s.Run("show").Contains("[" + line + "]"))
                s.Run("tap TESLİMAT");
            return s.Run("tap " + line, "show");
        }

        /// <summary>The Toplam tab of the delivery, its menu, then save as a waybill (imgSaveWaybillTempFiche) or invoice (imgSaveInvoiceTempFiche) or put it on hold (imgWaitTempFiche).</summary>
        static string SaveDelivery(Session s, string image, string answer)
        {
            // The answer is the confirm dialog's choice: "Kaydet" for a save, "Beklemeye Al" for a
            // hold.
            return s.Run("tap Toplam", "tap imgGeneralMenu", "tap " + image, "answer " + answer, "show");
        }

        /// <summary>
        /// Opens the store over the service's own data folder so it sees what the service wrote,
        /// lists the headers of one source, and loads each full fiche with its lines and serials by
        /// record number.
        /// </summary>
        static List<FICHE> Delivered(Session s, int source)
        {
            var store = StoreOf(s.Service.DataFolder, out var company);
            return store.Fiches(company).Where(f => f.SOURCE == source).Select(f => store.Fiche(company, source, f.LOGO_REC_REFNO)).ToList();
        }

        #region Jobs

        /// <summary>
        /// Two orders are left at status 1: Yıldız Market (120.001) totals 10×10 + 4×45 = 280 and
        /// Deniz Büfe (120.002) totals 6×25 = 150, so the Öneri list sums to 430.
        /// </summary>
        [Fact]
        public void OrdersAreConfirmedAndTheServiceKeepsTheirNewStatus()
        {
            using (var s = new Session())
            {
                var store = StoreOf(s.Service.DataFolder, out var company);
                PlaceOrder(store, company, "120.001", 1, ("ST001", 10), ("ST002", 4));
                PlaceOrder(store, company, "120.002", 1, ("ST003", 6));
                s.LogIn();

                var screen = s.Run("tap SİPARİŞ", "tap SİPARİŞ ONAYLAMA", "show");
                Assert.Contains("(OrderConfirm) ==", screen);
                Assert.Contains("SegOrderStatusControl: Öneri", screen);
                Assert.Contains("1. Deniz Büfe | " + DateTime.Today.ToString("dd-MM-yyyy") + " | Toplam : 150,00", screen);
                Assert.Contains("Evrak No : SP00000002   Ref : 2", screen);
                Assert.Contains("2. Yıldız Market", screen);
                Assert.Contains("2  Adet -- Toplam : 430,00", screen);

                // Confirming the first row, Deniz Büfe, to status 4 takes it off the Öneri list
                // and leaves only Yıldız Market's 280.
                screen = s.Run("item lstFicheList 1", "answer 4-Sevk Edilebilir", "tap btnConfirm", "answer Onayla", "show");
                Assert.Contains("Kayıt başarıyla tamamlandı.", screen);
                Assert.Contains("1  Adet -- Toplam : 280,00", screen);
                Assert.DoesNotContain("Deniz Büfe", screen);
                // ToDictionary would throw on a repeated customer code; each customer here has
                // exactly one order.
                var orders = store.Orders(company).ToDictionary(o => o.FicheHeader.CUSTOMERCODE, o => o.FicheHeader.ORDER_STATUS);
                Assert.Equal(4, orders["120.002"]);
                Assert.Equal(1, orders["120.001"]);

                // The Sevk Edilebilir filter now shows only the order just confirmed.
                screen = s.Run("pick SegOrderStatusControl Sevk Edilebilir", "show");
                Assert.Contains("1. Deniz Büfe", screen);
                Assert.DoesNotContain("Yıldız Market", screen);

                // its lines
                screen = s.Run("item lstFicheList 1", "answer İncele", "show");
                Assert.Contains("== popup popFicheDetail ==", screen);
                Assert.Contains("1. ST003 | Bisküvi 150 g | 6,00 | ADET | 25,00 | 150,00", screen);
            }
        }

        /// <summary>
        /// Only 120.001's order is shippable (status 4): 10 ST001, 4 ST002 and 2 serial-tracked
        /// ST005, 16 units in all; 120.002's status 1 order must not appear in the delivery list.
        /// </summary>
        [Fact]
        public void AnOrderIsDeliveredPartlyWithSerialsAsAWaybillAndTheRestAsAnInvoice()
        {
            using (var s = new Session())
            {
                var store = StoreOf(s.Service.DataFolder, out var company);
                PlaceOrder(store, company, "120.001", 4, ("ST001", 10), ("ST002", 4), ("ST005", 2));
                PlaceOrder(store, company, "120.002", 1, ("ST003", 6));
                s.LogIn();

                var screen = DeliveryMenu(s, "SİPARİŞ TESLİMATI");
                Assert.Contains("(OrderFicheList) ==", screen);
                var today = DateTime.Now.ToString("yyyy-MM-dd");
                Assert.Contains("1. " + today + " | " + today + " | Yıldız Market | MERKEZ_MERKEZ ADRES | SP00000001", screen);
                Assert.DoesNotContain("Deniz Büfe", screen);

                screen = s.Run("item lstFicheList 1", "answer Seç", "show");
                Assert.Contains("(DeliveryItems) ==", screen);
                Assert.Contains("Miktar : 16,00   Teslim : 0,00   Kalan : 16,00", screen);
                // Delivering 6 of the 10 ST001 leaves 4 on that line.
                screen = s.Run("item lstItemList 1", "answer Ürünü Teslim Et", "type txtDeliveryAmount 6", "tap btnSave", "show");
                Assert.Contains("Su 0,5 L | Miktar : 10 | Teslim : 6 | Kalan : 4", screen);
                // the serial-tracked item: both, with their serial numbers
                screen = s.Run("item lstItemList 3", "answer Ürünü Teslim Et", "type txtDeliveryAmount 2", "tap frameSeriLotTapped",
                    "type txtSearchBar 1002", "enter txtSearchBar", "type txtSearchBar 1003", "enter txtSearchBar", "tap Seç", "show");
                Assert.Contains("[KM-1002  KM-1003]", screen);
                screen = s.Run("tap btnSave", "show");
                Assert.Contains("Kahve Makinesi | Miktar : 2 | Teslim : 2 | Kalan : 0", screen);
                // Delivered so far: 6 ST001 + 2 ST005 = 8 of 16, so 8 remain.
                Assert.Contains("Miktar : 16,00   Teslim : 8,00   Kalan : 8,00", screen);

                screen = SaveDelivery(s, "imgSaveWaybillTempFiche", "Kaydet");
                Assert.Contains("Transfer işlemi başarıyla tamamlandı.", screen);
                Assert.Contains("(PrintFiche) ==", screen);
                var waybill = Delivered(s, FicheSources.Waybill).Single();
                var order = store.Orders(company).Single(o => o.FicheHeader.CUSTOMERCODE == "120.001");
                // Each waybill line points back to its order line through SHIPPED_LOGICALREF; the
                // lines are sorted by code because their order in the waybill is not checked.
                Assert.Equal(new[] { ("ST001", 6.0, order.FicheLines[0].LOGICALREF), ("ST005", 2.0, order.FicheLines[2].LOGICALREF) },
                    waybill.FicheLines.Select(l => (l.STOCK_CODE, l.AMOUNT, l.SHIPPED_LOGICALREF)).OrderBy(l => l.STOCK_CODE));
                Assert.Equal(new[] { "KM-1002", "KM-1003" }, waybill.SerialNumbers.Select(x => x.CODE).OrderBy(c => c));
                // What is left per order line: ST001 10 − 6 = 4, ST002 4 − 0 = 4, ST005 2 − 2 = 0.
                Assert.Equal(new[] { 4.0, 4.0, 0.0 }, order.FicheLines.Select(l => l.AMOUNT_TOBE_DELIVERED));

                // the order stays open with what is left
                screen = s.Run("back", "show");
                Assert.Contains("Yıldız Market | MERKEZ_MERKEZ ADRES | SP00000001", screen);
                screen = s.Run("item lstFicheList 1", "answer İncele", "show");
                Assert.Contains("1. ST001 | Su 0,5 L | Miktar : 10,00 | ADET | Teslim : 6,00 | Kalan : 4,00", screen);
                Assert.Contains("lstItemList: 2 rows", screen);
                s.Run("tap Kapat");
                // Selecting all takes the remaining 4 ST001 and 4 ST002, so 8 are delivered and
                // nothing is left.
                screen = s.Run("item lstFicheList 1", "answer Seç", "toggle rbSelectAll", "answer Evet", "show");
                Assert.Contains("Su 0,5 L | Miktar : 4 | Teslim : 4 | Kalan : 0", screen);
                Assert.Contains("Miktar : 8,00   Teslim : 8,00   Kalan : 0,00", screen);
                screen = SaveDelivery(s, "imgSaveInvoiceTempFiche", "Kaydet");
                Assert.Contains("Transfer işlemi başarıyla tamamlandı.", screen);
                var invoice = Delivered(s, FicheSources.Invoice).Single();
                Assert.Equal(new[] { ("ST001", 4.0), ("ST002", 4.0) }, invoice.FicheLines.Select(l => (l.STOCK_CODE, l.AMOUNT)));
                Assert.DoesNotContain(store.OpenOrders(company), o => o.FicheHeader.CUSTOMERCODE == "120.001");
                // The invoice holds 4 ST001 at 10 and 4 ST002 at 45: 40 + 180 = 220.
                Assert.Equal(220, invoice.FicheHeader.NET_TOTAL, 2);
                Assert.Equal(1470.50, store.Customers(company).Cards.First(c => c.CODE == "120.001").BALANCE, 2);
                // With every line delivered the order is closed and the delivery list is empty.
                Assert.Contains("lstFicheList: 0 rows", s.Run("back", "show"));
            }
        }

        /// <summary>
        /// The app's list is loaded once; the second order's status is changed in the store behind
        /// it, and opening that row asks the service again, which now refuses it.
        /// </summary>
        [Fact]
        public void AnOrderNoLongerShippableShowsNoLinesOfTheOrderSeenBefore()
        {
            using (var s = new Session())
            {
                var store = StoreOf(s.Service.DataFolder, out var company);
                PlaceOrder(store, company, "120.001", 4, ("ST001", 10));
                var other = PlaceOrder(store, company, "120.002", 4, ("ST003", 6));
                s.LogIn();

                DeliveryMenu(s, "SİPARİŞ TESLİMATI");
                Assert.Contains("1. ST001 | Su 0,5 L", s.Run("item lstFicheList 1", "answer İncele", "show"));
                s.Run("tap Kapat");
                // meanwhile the second order is set back to a suggestion: the service no longer gives it
                store.SetOrderStatus(company, other, OrderStatuses.Suggestion);
                // Row 2 is the order whose status was just set back to a suggestion.
                var screen = s.Run("item lstFicheList 2", "answer İncele", "show");
                Assert.Contains("Fiş bilgisine ulaşılamadı.", screen);
                Assert.DoesNotContain("popOrderDetail", screen);
            }
        }

        /// <summary>
        /// The hold keeps all 14 units (10 ST001 + 4 ST002) selected, and resuming it must bring
        /// back that selection unchanged.
        /// </summary>
        [Fact]
        public void AWaitingDeliveryIsResumedAndAnUnsentOneIsEditedAndSentAgain()
        {
            using (var s = new Session())
            {
                var store = StoreOf(s.Service.DataFolder, out var company);
                PlaceOrder(store, company, "120.001", 4, ("ST001", 10), ("ST002", 4));
                s.LogIn();

                DeliveryMenu(s, "SİPARİŞ TESLİMATI");
                s.Run("item lstFicheList 1", "answer Seç", "toggle rbSelectAll", "answer Evet");
                var screen = SaveDelivery(s, "imgWaitTempFiche", "Beklemeye Al");
                Assert.Contains("Kayıt başarıyla tamamlandı.", screen);
                Assert.Contains("SİPARİŞ LİSTESİ (OrderFicheList) ==", screen);

                s.Run("back");
                screen = DeliveryMenu(s, "BEKLEMEYE ALINANLAR");
                Assert.Contains("Beklemeye Alınan Siparişler (OrderFicheList) ==", screen);
                Assert.Contains("1. 20", screen);
                Assert.Contains("Yıldız Market | MERKEZ_MERKEZ ADRES", screen);
                screen = s.Run("item lstFicheList 1", "answer Aktif Et", "show");
                Assert.Contains("Miktar : 14,00   Teslim : 14,00   Kalan : 0,00", screen);

                // no connection: the waybill is kept on the device, unsent
                s.Service.Stop();
                screen = SaveDelivery(s, "imgSaveWaybillTempFiche", "Kaydet");
                Assert.Contains("Kayıt başarıyla tamamlandı.", screen);
                Assert.DoesNotContain("Transfer işlemi başarıyla", screen);
                Assert.Empty(Delivered(s, FicheSources.Waybill));

                // The new server takes the same URL and data folder, so the app reconnects to the
                // same data it was using before.
                using (var again = Server.Start(s.Service.Url, s.Service.DataFolder))
                {
                    // Two backs return to the main page, so DeliveryMenu can open the TESLİMAT
                    // sub-menu again.
                    s.Run("back", "back");
                    screen = DeliveryMenu(s, "AKTARILMAYAN SİPARİŞLER");
                    Assert.Contains("(OrderFicheList) ==", screen);
                    Assert.Contains("Yıldız Market | MERKEZ_MERKEZ ADRES", screen);
                    screen = s.Run("item lstFicheList 1", "answer Düzenle", "show");
                    Assert.Contains("Miktar : 14,00   Teslim : 14,00   Kalan : 0,00", screen);
                    screen = SaveDelivery(s, "imgSaveWaybillTempFiche", "Kaydet");
                    Assert.Contains("Transfer işlemi başarıyla tamamlandı.", screen);
                    var waybill = Delivered(s, FicheSources.Waybill).Single();
                    Assert.Equal(new[] { ("ST001", 10.0), ("ST002", 4.0) }, waybill.FicheLines.Select(l => (l.STOCK_CODE, l.AMOUNT)));
                    // The resent waybill delivers both lines in full, so no order is left open.
                    Assert.Empty(store.OpenOrders(company));
                }
            }
        }

        #endregion

        #region Rules


        [Fact]
        public void TheServiceCountsDeliveriesAgainstTheOrderInItsUnitsAndListsOnlyWhatIsLeft()
        {
            // Each run gets its own temp folder, so its seeded orders and document numbers start
            // fresh.
            var folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "prirovik-tests", Guid.NewGuid().ToString("N"));
            using (var service = Server.Start("http://127.0.0.1:" + FreePort(), folder))
            {
                var store = StoreOf(folder, out var company);
                JObject Call(string method, object body)
                {
                    return Post(service.Url, method, body);
                }
                var today = DateTime.Now.ToString("yyyy-MM-dd");
                // Builds a query for today's period only; ForOrderDelivery true asks for shippable
                // orders only, and refNo picks one order by its record number.
                object Asked(int trcode, bool forDelivery, int refNo = 0) => new { Company = company, TRCODE = trcode, BeginDate = today, EndDate = today, ForOrderDelivery = forDelivery, LogoRecRefNo = refNo };
                string[] Listed(int trcode, bool forDelivery) => Call("Fiche/NotDeliveredOrders", Asked(trcode, forDelivery))["ReturnData"].Select(h => (string)h["DOCUMENT_NUMBER"]).ToArray();

                // order 1: 2 KOLI of ST001 (24 ADET each) and 5 ST003, shippable; order 2 a suggestion
                var first = PlaceOrder(store, company, "120.001", 4, ("ST001/KOLI", 2), ("ST003", 5));
                var order = store.Fiche(company, FicheSources.Order, first);
                var second = PlaceOrder(store, company, "120.002", 1, ("ST002", 3));
                // ForOrderDelivery lists only the status 4 order; without it both TRCODE 1 orders
                // appear, and TRCODE 2 matches neither.
                Assert.Equal(new[] { "SP00000001" }, Listed(1, true));
                Assert.Equal(new[] { "SP00000001", "SP00000002" }, Listed(1, false));
                Assert.Empty(Listed(2, false));

                // a waybill delivers 30 ADET against the KOLI line: 18 ADET (0,75 KOLI) are left
                var koli = order.FicheLines[0];
                var waybill = new
                {
                    _Fiche = new FICHE
                    {
                        Company = company,
                        FicheHeader = new eTempFiche { SOURCE = FicheSources.Waybill, TRCODE = 8, DATE = today, GUID = "w1", CUSTOMER_ID = 1, CUSTOMERCODE = "120.001" },
                        FicheLines = new List<eTempItemLine>
                        {
                            new eTempItemLine { STOCKREF = 1, STOCK_CODE = "ST001", AMOUNT = 30, UINFO1 = 1, UINFO2 = 1, IO_CODE = 4, SHIPPED_LOGICALREF = koli.LOGICALREF, SHIPPED_FICHEREF = first },
                        },
                    },
                };
                Assert.True((bool)Call("Fiche/SaveFiche", waybill)["IsSucceeded"]);
                var open = Call("Fiche/GetOrderDeliveryFiche", Asked(1, true, first))["ReturnData"].ToObject<FICHE>();
                Assert.Equal(new[] { ("ST001", 0.75, 1.25), ("ST003", 5.0, 0.0) }, open.FicheLines.Select(l => (l.STOCK_CODE, l.AMOUNT_TOBE_DELIVERED, l.SHIPPED_AMOUNT)));
                // Every open line carries the order's record number, including the ST003 line that
                // nothing has been shipped against yet.
                Assert.All(open.FicheLines, l => Assert.Equal(first, l.SHIPPED_FICHEREF));
                Assert.Equal(new[] { "SP00000001" }, Listed(1, true));

                // the rest delivered (more than left on ST003: counted, nothing goes below 0): the order is closed
                waybill._Fiche.FicheHeader.GUID = "w2";
                // 30 + 18 = 48 ADET, the whole 2 KOLI.
                waybill._Fiche.FicheLines[0].AMOUNT = 18;
                // 6 ST003 against the 5 ordered: the extra one is counted, but the line's
                // remainder stops at 0 and does not go below it.
                waybill._Fiche.FicheLines.Add(new eTempItemLine { STOCKREF = 3, STOCK_CODE = "ST003", AMOUNT = 6, UINFO1 = 1, UINFO2 = 1, IO_CODE = 4, SHIPPED_LOGICALREF = order.FicheLines[1].LOGICALREF });
                Assert.True((bool)Call("Fiche/SaveFiche", waybill)["IsSucceeded"]);
                Assert.Empty(Listed(1, true));
                Assert.Contains("Siparişin teslim edilecek satırı kalmadı: SP00000001", Call("Fiche/GetOrderDeliveryFiche", Asked(1, true, first))["Message"].ToString());
                Assert.Contains("Sipariş sevk edilebilir durumda değil: SP00000002", Call("Fiche/GetOrderDeliveryFiche", Asked(1, true, second))["Message"].ToString());
                Assert.Contains("Sipariş bulunamadı: 99", Call("Fiche/GetOrderDeliveryFiche", Asked(1, true, 99))["Message"].ToString());

                // a status change naming an unknown order or status changes nothing
                var bad = Call("Fiche/ChangeFicheStatus", new { Company = company, ConfirmList = new[] { new { OrderRefNo = second, OrderStatus = 4 }, new { OrderRefNo = 99, OrderStatus = 4 } } });
                Assert.Equal("Sipariş bulunamadı: 99", (string)bad["Message"]);
                Assert.Equal("Geçersiz sipariş durumu: 3", (string)Call("Fiche/ChangeFicheStatus", new { Company = company, ConfirmList = new[] { new { OrderRefNo = second, OrderStatus = 3 } } })["Message"]);
                Assert.Equal(1, store.Fiche(company, FicheSources.Order, second).FicheHeader.ORDER_STATUS);
                // Only a known order with a valid status succeeds, and the order then joins the
                // shippable list.
                Assert.True((bool)Call("Fiche/ChangeFicheStatus", new { Company = company, ConfirmList = new[] { new { OrderRefNo = second, OrderStatus = 4 } } })["IsSucceeded"]);
                Assert.Equal(new[] { "SP00000002" }, Listed(1, true));
            }
        }

        #endregion
    }
}
