/*
 * End-to-end tests of the app's document lists, shared drafts, order tracking, the general
 * discount and campaigns. Each job test seeds the service's data folder straight through Store:
 * Document builds a FICHE and Stored writes it with AddFiche. It then logs in a Session and drives
 * the app with Run scripts, checking both the screen text and what the store holds afterwards. The
 * rules test starts its own service on a free port in a fresh temp folder and posts JSON to it
 * directly, with no app involved. Seeded documents must be stored before LogIn so the app lists
 * them from the start.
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
using eGeneralDiscount = PriroVik.Model.lorlarixProcess.Fiche.eGeneralDiscount;
using eTempFiche = PriroVik.Model.lorlarixProcess.Fiche.eTempFiche;
using eTempItemLine = PriroVik.Model.lorlarixProcess.ItemLine.eTempItemLine;

namespace PriroVik.Tests
{
    /// <summary>
    /// Documents' lists: transferred documents, shared drafts, order tracking, the general
    /// discount and campaigns; then the rules they rest on.
    /// </summary>
    public class FicheListTests
    {
        /// <summary>
        /// Uses local time in yyyy-MM-dd form, and every seeded document is dated with it. That
        /// lets the list rows be asserted with "| Today |" and lets the rules test query a one-day
        /// range.
        /// </summary>
        static string Today => DateTime.Now.ToString("yyyy-MM-dd");

        /// <summary>A sales document of Yıldız Market (120.001) as a device sends it: 12 ADET of ST001 at 10,00, VAT 10 %.</summary>
        static FICHE Document(int source, int trcode, string guid, double discount = 0, int shippedRef = 0)
        {
            // Net after the first general discount. With discount 10 it is 120 × 0,9 = 108, so
            // TOTAL_DISCOUNTS is 12, VAT is 10,8 and NET_TOTAL is 118,8, the 118,80 the list tests
            // look for.
            var net = 120 * (1 - discount / 100);
            return new FICHE
            {
                FicheHeader = new eTempFiche
                {
                    GUID = guid, SOURCE = source, TRCODE = trcode, DATE = Today, TIME = "10:00", CUSTOMER_ID = 1, CUSTOMERCODE = "120.001",
                    CUSTOMERNAME = "Yıldız Market", SALESMAN_ID = 1, GROSS_TOTAL = 120, TOTAL_DISCOUNTS = 120 - net,
                    VAT_TOTAL = net / 10, NET_TOTAL = net * 1.1, TRCURRCODE = "TL",
                },
                FicheLines = new List<eTempItemLine>
                {
                    new eTempItemLine
                    {
                        // A document with shippedRef set stands for a waybill delivering part of
                        // an order, so its amount is 5 instead of 12; TOTAL stays 120 either way.
                        // The rules test relies on this: two orders reserve 24, and one 5-piece
                        // delivery leaves 19.
                        STOCKREF = 1, STOCK_CODE = "ST001", STOCK_NAME = "Su 0,5 L", BARCODE = "", AMOUNT = shippedRef > 0 ? 5 : 12, PRICE = 10, TOTAL = 120,
                        UNIT_NAME = "ADET", SECOND_UNIT_NAME = "ADET", UINFO1 = 1, UINFO2 = 1, VAT = 10, IO_CODE = 4, LINE_TOTAL = 120, SHIPPED_LOGICALREF = shippedRef,
                    },
                },
                GeneralDiscounts = new List<eGeneralDiscount> { new eGeneralDiscount { DISCPER = discount }, new eGeneralDiscount { DISCPER = 0 } },
            };
        }

        /// <summary>
        /// Writes the document into the store without the app and discards AddFiche's out value.
        /// The FICHE it returns carries the assigned LOGO_REC_REFNO and line LOGICALREFs, which
        /// later steps use as shippedRef or for DeleteOrder.
        /// </summary>
        static FICHE Stored(Store store, eCompanyInfo company, FICHE f)
        {
            return store.AddFiche(company, f, out _);
        }

        #region Jobs

        /// <summary>
        /// Seeds an invoice and an open order for company 1. It then walks the invoice list
        /// (review, refused delete, payment, copy) and the order list (edit and resend, offline
        /// view, withdraw).
        /// </summary>
        [Fact]
        public void TransferredDocumentsAreListedReviewedAndAnOrderIsDeleted()
        {
            using (var s = new Session())
            {
                // Opens company 1 of the same folder the running service uses, so seeded data and
                // the service's writes are seen through one store.
                var store = StoreOf(s.Service.DataFolder, out var company, 1);
                Stored(store, company, Document(1, 8, "inv-1", 10));
                var order = Document(3, 1, "ord-1");
                // The order is stored with ORDER_STATUS 1 so that it is marked open before the app
                // lists it.
                order.FicheHeader.ORDER_STATUS = 1;
                Stored(store, company, order);
                // Logs in only after seeding, so the first list load already holds both documents.
                s.LogIn();

                var screen = s.Run("tap FATURA", "tap FATURA LİSTESİ", "show");
                Assert.Contains("Transfer Edilen Faturalar (SearchFicheList)", screen);
                Assert.Contains("1. Yıldız Market | " + Today + " | / | Demo Satıcı | ", screen);
                // 118,80 is the seeded invoice's net: 108 after the 10 % general discount, plus
                // 10,80 VAT.
                Assert.Contains("| 118,80 | ", screen);
                // The first invoice of source 1 gets FT00000001 and record number 1.
                Assert.Contains("Evrak No : FT00000001    Ref : 1", screen);

                screen = s.Run("item lstFicheList 1", "answer İncele", "show");
                Assert.Contains("[İncele]", screen);
                Assert.Contains("1. ST001 | Su 0,5 L | 12,00 | ADET | 10,00 | 120,00 | KDV : HARİÇ", screen);
                screen = s.Run("pick SegmentControl Fiş Bilgisi", "show");
                // The header tab shows the general discount rate and its amount, 10 % of 120 =
                // 12,00, above the 118,80 net. Carriage returns are stripped so the multi-line
                // text compares the same on any platform.
                Assert.Contains("FT00000001\n( S01 ) - Demo Satıcı\n( % 10,00 )  12,00\n118,80", screen.Replace("\r", ""));

                // an invoice the ERP still holds is not dropped
                screen = s.Run("tap btnClose", "item lstFicheList 1", "answer Sil", "show");
                // Deleting from the list only removes the device's copy. Because the store still
                // holds source 1, record 1, the app reports that the program-side record was not
                // deleted.
                Assert.Contains("Program tarafındaki kayıt silinmemiş.", screen);
                Assert.NotNull(store.Fiche(company, 1, 1));

                // a payment for the invoice: the collection opens for its customer and total
                screen = s.Run("item lstFicheList 1", "answer Tahsilat/Ödeme", "tap NAKİT TAHSİLAT", "show");
                Assert.Contains("(page: NAKİT TAHSİLAT (CollectionDetail))", screen);
                // The customer's balance shown is 1.369,30, that is 1.250,50 already owed plus the
                // seeded invoice's 118,80, since Stored moves the account.
                Assert.Contains("Yıldız Market\n1.369,30 ( Borç )", screen.Replace("\r", ""));
                // The collection's amount is prefilled with the invoice's net total.
                Assert.Contains("txtTotal=[118,80]", screen);

                // Three backs return to the main page. The tile text "SİPARİŞ  LİSTESİ" has two
                // spaces and must be typed exactly so.
                screen = s.Run("back", "back", "back", "tap SİPARİŞ", "tap SİPARİŞ  LİSTESİ", "show");
                Assert.Contains("Evrak No : SP00000001", screen);

                // the order edited: 20 instead of 12; sent again, it replaces the stored one under its number
                screen = s.Run("item lstFicheList 1", "answer Düzenle", "tap Liste", "item lstSelectedItems 1", "answer Güncelle", "type txtAmount 20",
                    "tap imgSaveTempLine", "tap Toplam", "tap imgSaveTempFiche", "answer Kaydet", "show");
                // Resending the edited order with its record number replaces it rather than adding
                // one.
                Assert.Contains("Transfer işlemi başarıyla tamamlandı.", screen);
                var edited = store.Fiche(company, 3, 1);
                // It keeps SP00000001 and now has a single line of 20.
                Assert.Equal(("SP00000001", 20.0), (edited.FicheHeader.DOCUMENT_NUMBER, edited.FicheLines.Single().AMOUNT));
                // Only one source 3 document exists, proving the edit did not make a second order.
                Assert.Single(store.Fiches(company), f => f.SOURCE == 3);

                // hybrid with the service out of reach: the list is the device's own copy of what it sent; order tracking needs the service
                s.Run("back", "tap menu", "tap menuServerSettings", "type txtWan3Address http://127.0.0.1:1", "pick SegConnectionTypeControl Hybrid", "tap Kaydet", "back");
                // In hybrid mode with the address set to an unreachable port 1, the list comes
                // from the device's own copy of what it sent.
                screen = s.Run("tap SİPARİŞ  LİSTESİ", "show");
                Assert.Contains("Offline çalışıyorsunuz.", screen);
                // 220,00 is the edited order's net from the device copy: 20 × 10,00 plus 10 % VAT.
                Assert.Contains("1. Yıldız Market | " + Today + " | / | Demo Satıcı | 220,00 | ", screen);
                Assert.Contains("Evrak No : SP00000001", screen);
                screen = s.Run("back", "tap SİPARİŞ TAKİBİ", "show");
                // Order tracking has no local copy, so with the service out of reach it shows the
                // connection error and an empty list.
                Assert.Contains("Sunucu bağlantısı sağlanamadı.", screen);
                Assert.Contains("lstFicheList: 0 rows", screen);
                // Restores the real address and online mode so that the remaining steps reach the
                // service again.
                s.Run("back", "tap menu", "tap menuServerSettings", "type txtWan3Address " + s.Service.Url, "pick SegConnectionTypeControl Online", "tap Kaydet", "back");

                // and withdrawn
                screen = s.Run("tap SİPARİŞ  LİSTESİ", "item lstFicheList 1", "answer Sil", "answer Sil", "show");
                // The two Sil answers confirm the withdrawal. The row leaves the list and the
                // store no longer holds source 3, record 1.
                Assert.Contains("lstFicheList: 0 rows", screen);
                Assert.Null(store.Fiche(company, 3, 1));

                // copied into a new document: the invoice's line comes along, without its number
                s.Run("back");
                // The back step may land on the main page or inside the FATURA group. The group is
                // opened only if its list tile is not showing, so the next tap finds it either
                // way.
                if (!s.Run("show").Contains("[FATURA LİSTESİ]"))
                    s.Run("tap FATURA");
                screen = s.Run("tap FATURA LİSTESİ", "item lstFicheList 1", "answer Kopyala", "tap Liste", "show");
                // Kopyala opens a new document on its Liste tab with the copied line but without
                // the original's number.
                Assert.Contains("tabs: [Fiş Bilgisi] [Ürün Ara] (Liste) [Toplam]", screen);
                Assert.Contains("ST001 | Su 0,5 L | MİKTAR : 12 ADET", screen);
            }
        }

        /// <summary>
        /// Shared drafts: one is saved through the app with the customer's last general discount,
        /// then listed, taken, freed and deleted. Each step is checked against STATUS in the store.
        /// </summary>
        [Fact]
        public void ADraftIsSharedWithTheCustomersLastDiscountTakenForEditingFreedAndDeleted()
        {
            using (var s = new Session())
            {
                // An earlier invoice with a 10 % general discount for Güneş Toptan (120.003) gives
                // lblLastDiscounts something to offer.
                var store = StoreOf(s.Service.DataFolder, out var company, 1);
                var earlier = Document(1, 8, "inv-3", 10);
                earlier.FicheHeader.CUSTOMER_ID = 3;
                earlier.FicheHeader.CUSTOMERCODE = "120.003";
                Stored(store, company, earlier);
                s.LogIn();

                // a sales invoice for Güneş Toptan: 12 ADET of ST001, then the general discount the customer had last time
                s.Run("tap FATURA", "tap frameSalesInvoice", "item lstCustomerCard 2", "type txtSearchByBarcode 8690000000011", "tap btnSearchByBarcode",
                    "type txtAmount 12", "tap Ekle");
                // Tapping lblLastDiscounts fills the first rate with the 10 % from the earlier
                // invoice.
                var screen = s.Run("tap Toplam", "tap imgGeneralDiscount", "tap lblLastDiscounts", "show");
                Assert.Contains("(page: popup GeneralDiscount)", screen);
                Assert.Contains("txtDiscrate1=[10,00]", screen);
                screen = s.Run("tap btnCalculateDiscount", "show");
                // The totals read gross 120, line discounts 0, general discount 12, subtotal 108,
                // VAT 10,80 and net 118,80.
                Assert.Contains("120,00\n0,00\n12,00\n108,00\n10,80\n118,80", screen.Replace("\r", ""));

                // shared: it leaves the device and is kept by the service
                screen = s.Run("tap imgSaveCommonFiche", "answer Kaydet", "show");
                // Saving as a shared draft stores it through the service as a common fiche, not as
                // a document.
                Assert.Contains("Kayıt başarıyla tamamlandı.", screen);
                var draft = store.CommonFiches(company).Single();
                var content = Store.CommonContent(draft);
                // The draft keeps the customer, the 12-piece line and the 10 % discount, and
                // starts with STATUS 0, free.
                Assert.Equal(("120.003", 12.0, 10.0, 0), (content.FicheHeader.CUSTOMERCODE, content.FicheLines.Single().AMOUNT, content.GeneralDiscounts[0].DISCPER, draft.STATUS));

                screen = s.Run("tap ORTAK FİŞ", "tap ORTAK FATURALAR", "show");
                Assert.Contains("Ortak Faturalar (SearchFicheList)", screen);
                Assert.Contains("1. Güneş Toptan Ltd. | ", screen);

                // taken for editing: the draft opens with its totals and is no longer free
                screen = s.Run("item lstFicheList 1", "answer Düzenle", "tap Toplam", "show");
                Assert.Contains("tabs: [Fiş Bilgisi] [Ürün Ara] [Liste] (Toplam)", screen);
                Assert.Contains("108,00\n10,80\n118,80", screen.Replace("\r", ""));
                // Taking it sets STATUS 1 in the store, so other devices no longer list it.
                Assert.Equal(1, store.CommonFiche(draft.ID).STATUS);

                // dropped from the device, it is free again; then deleted from the list
                screen = s.Run("tap imgDeleteTempFiche", "answer Sil", "show");
                // Discarding the device's working copy sets the shared draft back to STATUS 0
                // instead of deleting it.
                Assert.Equal(0, store.CommonFiche(draft.ID).STATUS);
                // Deleting from the shared list, confirmed twice, removes it from the store.
                screen = s.Run("tap ORTAK FATURALAR", "item lstFicheList 1", "answer Sil", "answer Sil", "show");
                Assert.Contains("lstFicheList: 0 rows", screen);
                Assert.Empty(store.CommonFiches(company));
            }
        }

        /// <summary>
        /// A campaign for company 2 is tested: the popup shows the fitted "10+1" campaign for 10
        /// cement bags, a brick line is made that line's promotion, and the saved document carries
        /// the campaign's lines and totals.
        /// </summary>
        [Fact]
        public void TheCampaignThatFitsIsShownAndALineIsMadeAPromotion()
        {
            using (var s = new Session())
            {
                s.LogIn();
                // Switches to company 2, where the cement items and the campaign exist.
                var screen = s.Run("tap ŞİRKETLER", "item lstCompanyList 2", "tap Seç", "show");
                Assert.Contains("( 002_01 ) (MainPage) ==", screen);

                // a sales order of 10 cement bags: the company's "10+1" campaign fits
                s.Run("tap SİPARİŞ", "tap frameSalesOrder", "item lstCustomerCard 1", "type txtSearchByBarcode 8690000001001", "tap btnSearchByBarcode",
                    "type txtAmount 10", "tap Ekle");
                screen = s.Run("tap Campaign", "show");
                Assert.Contains("(page: popup CampaignPage)", screen);
                // 10 × 250 = 2.500 gross. The net price 285 is 250 less 5 %, plus 20 % VAT, and
                // the net amount is 2.375 × 1,2 = 2.850.
                Assert.Contains("1. Malzeme | Kod : YM001  Adı : Çimento 50 kg | Miktar : 10  Fiyat : 250,00 Tutar : 2.500,00 | Net Fiyat : 285,00 Net Tutar : 2.850,00", screen);
                // The campaign discount is 5 % of 2.500 = 125.
                Assert.Contains("2. Kampanya İndirimi  ( Çimento 10+1 ) | Isk % : 5,00  Tutar : 125,00", screen);
                Assert.Contains("3. Promosyon  ( Çimento 10+1 ) | Kod : YM001  Adı : Çimento 50 kg | Miktar : 1", screen);

                // bricks given away with the cement: the line is made a promotion of the cement line
                s.Run("tap btnClose", "tap Ürün Ara", "type txtSearchByBarcode 8690000001002", "tap btnSearchByBarcode", "type txtAmount 50", "tap Ekle");
                screen = s.Run("tap Liste", "item lstSelectedItems 1", "answer Güncelle", "toggle rbPromotion", "show");
                Assert.Contains("(page: popup ItemListForPromotion)", screen);
                Assert.Contains("YM001 | Çimento 50 kg | Miktar : 10", screen);
                // The cement row's position in the popup is not fixed, so its number is read from
                // the text before the first dot of its line.
                var row = screen.Split('\n').First(l => l.Contains("YM001 | Çimento")).Trim().Split('.')[0];
                screen = s.Run("item lstItemList " + row, "tap btnSelect", "tap imgSaveTempLine", "tap Liste", "show");
                // As a promotion the brick line keeps its 4,50 price and 225,00 amount but has a
                // net of 0.
                Assert.Contains("YM002 | Tuğla | MİKTAR : 50 ADET FİYAT : 4,50  TUTAR : 225,00 NET FİYAT : 0,00   NET TUTAR : 0,00", screen);

                // saved with the campaign applied: the service stores its discount and free-item lines and the totals
                screen = s.Run("tap Toplam", "tap imgSaveTempFiche", "answer Kaydet", "answer Evet", "show");
                Assert.Contains("Transfer işlemi başarıyla tamamlandı.", screen);
                var store = StoreOf(s.Service.DataFolder, out var company, 2);
                var h = store.Fiches(company).Single();
                // The stored header records that the campaign was applied.
                Assert.True(h.APPLY_CAMPAIGN);
                // Subtotal 2.375 is 2.500 less 125, and VAT is 20 % of it, 475. The promoted
                // bricks add nothing to the totals.
                Assert.Equal((2500.0, 125.0, 2375.0, 475.0, 2850.0), (h.GROSS_TOTAL, h.LINE_DISCOUNTS, h.SUBTOTAL, h.VAT_TOTAL, h.NET_TOTAL));
                var lines = store.Fiche(company, h.SOURCE, h.LOGO_REC_REFNO).FicheLines;
                // LINETYPE 2 is the campaign discount line, 1 is the free item and 0 is the item
                // line, whose net total is 2.375 after the 5 %.
                Assert.Contains(lines, l => l.LINETYPE == 2 && l.STOCK_NAME == "Çimento 10+1" && l.DISCPER == 5 && l.TOTAL == 125);
                Assert.Contains(lines, l => l.LINETYPE == 1 && l.STOCK_CODE == "YM001" && l.AMOUNT == 1 && l.LINEEXP == "Çimento 10+1");
                Assert.Contains(lines, l => l.LINETYPE == 0 && l.STOCK_CODE == "YM001" && l.AMOUNT == 10 && l.NET_TOTAL == 2375);
            }
        }

        /// <summary>
        /// Seeds an order and two deliveries against its line, then checks the tracking view's
        /// delivered and remaining figures.
        /// </summary>
        [Fact]
        public void OrderTrackingShowsWhatWasDeliveredOfEachLine()
        {
            using (var s = new Session())
            {
                var store = StoreOf(s.Service.DataFolder, out var company, 1);
                var order = Document(3, 1, "ord-1");
                order.FicheLines[0].AMOUNT = 36;
                order.FicheLines[0].LINE_TOTAL = 360;
                // The stored order is kept so its line LOGICALREF can link the waybills to it.
                order = Stored(store, company, order);
                // This waybill delivers 5 ADET, because Document uses 5 when shippedRef is set.
                Stored(store, company, Document(2, 8, "wb-1", 0, order.FicheLines[0].LOGICALREF));
                // and one KOLI (24 ADET)
                var koli = Document(2, 8, "wb-2", 0, order.FicheLines[0].LOGICALREF);
                koli.FicheLines[0].AMOUNT = 1;
                koli.FicheLines[0].UNIT_NAME = "KOLI";
                // With UINFO2 24, one KOLI counts as 24 ADET.
                koli.FicheLines[0].UINFO2 = 24;
                Stored(store, company, koli);
                s.LogIn();

                var screen = s.Run("tap SİPARİŞ", "tap SİPARİŞ TAKİBİ", "show");
                Assert.Contains("Sipariş Takibi (SearchFicheList)", screen);
                Assert.Contains("1. Yıldız Market | ", screen);
                screen = s.Run("item lstFicheList 1", "show");
                // 36 ordered, 29 delivered (5 + 24) and 7 still to deliver.
                Assert.Contains("1. ST001 | Su 0,5 L | 36,00 | ADET | 10,00 | 360,00 | 29,00 | 7,00", screen);
            }
        }

        #endregion

        #region Rules

        /// <summary>
        /// Service rules without the app: campaign fitting, deleting orders with and without
        /// deliveries, last general discounts, and the shared-draft list.
        /// </summary>
        [Fact]
        public void TheServiceFitsCampaignsKeepsDeliveredOrdersAndFindsTheLastDiscounts()
        {
            // A fresh folder per run keeps seeded data from leaking between tests.
            var folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "prirovik-tests", Guid.NewGuid().ToString("N"));
            // The service runs on a free local port and is disposed when the block ends.
            using (var service = Server.Start("http://127.0.0.1:" + FreePort(), folder))
            {
                // Posts the body to the service and returns the JSON answer, IsSucceeded and
                // ReturnData included.
                JObject Call(string method, object body)
                {
                    return Post(service.Url, method, body);
                }
                var store = StoreOf(folder, out var company, 1);
                // Company 2 holds the campaign, while company 1 is used for orders and drafts.
                var store2 = StoreOf(folder, out var company2, 2);

                // campaign: 10 cement bags or more get 5 % off and one bag free; the general discount comes after it
                object Campaign(double amount, int customer, int trcode = 1) => new
                {
                    Campaign = new
                    {
                        Company = company2,
                        CampaignHeader = new { TRSOURCE = 3, TRCODE = trcode, CLIENTREF = customer, TRRATE = 1, Date = DateTime.Now.Date },
                        CampaignLine = new[] { new { LINE_NO = 1, LINETYPE = 0, STOCKCODE = "YM001", UNITCODE = "ADET", AMOUNT = amount, PRICE = 250.0, VAT = 20.0 } },
                        GenDiscount = new[] { new { DISCPER = 10.0 } },
                    },
                };
                // Ten bags at 250 meet the campaign's threshold.
                var fit = Call("Fiche/ShowCampaign", Campaign(10, 1));
                Assert.True(fit.Value<bool>("IsSucceeded"), fit.ToString());
                var h = fit["ReturnData"]["CampaignHeader"];
                Assert.Equal(2500, h.Value<double>("GROSSTOTAL"), 2);
                Assert.Equal(125, h.Value<double>("LINEDISCOUNT"), 2);      // 5 % of 2500
                Assert.Equal(237.5, h.Value<double>("ADDDISCOUNTS"), 2);    // 10 % of 2375
                // 2.375 less the 10 % general discount is 2.137,5, and 20 % VAT on that gives the
                // net.
                Assert.Equal(2137.5 * 1.2, h.Value<double>("NETTOTAL"), 2);
                var lines = fit["ReturnData"]["CampaignLine"].ToList();
                Assert.Contains(lines, l => l.Value<bool>("isCAMPAIGNLINE") && l.Value<int>("LINETYPE") == 1 && l.Value<string>("STOCKCODE") == "YM001" && l.Value<double>("AMOUNT") == 1);
                Assert.Contains(lines, l => l.Value<bool>("isCAMPAIGNLINE") && l.Value<int>("LINETYPE") == 2 && l.Value<double>("DISCPER") == 5);
                // Nine bags are below the threshold, so no campaign fits.
                Assert.Contains("Uygun kampanya bulunamadı.", Call("Fiche/ShowCampaign", Campaign(9, 1)).ToString());
                // TRCODE 2 makes it a purchase order, which the sales campaign does not fit.
                Assert.Contains("Uygun kampanya bulunamadı.", Call("Fiche/ShowCampaign", Campaign(10, 1, 2)).ToString()); // a purchase order

                // an order with a delivery against it stays; one without goes, and its reservation with it
                var order = Stored(store, company, Document(3, 1, "ord-1"));
                // An order with no delivery against it.
                var free = Stored(store, company, Document(3, 1, "ord-2"));
                // Delivers 5 of the first order's 12.
                Stored(store, company, Document(2, 8, "wb-1", 0, order.FicheLines[0].LOGICALREF));
                double Reserved() => store.Stock(company).Balances.First(b => b.STOCKREF == 1 && b.WAREHOUESE_NR == 0).RESERVED;
                // Two orders of 12 reserve 24, and the 5 delivered leave 19.
                Assert.Equal(24 - 5, Reserved(), 2);   // two orders of 12, 5 delivered
                // Both orders are still open, since the partly delivered one is not finished.
                var open = Call("Fiche/NotDeliveredOrders", new { Company = company, TRCODE = 1 })["ReturnData"];
                Assert.Equal(new[] { "Demo Satıcı", "Demo Satıcı" }, open.Select(f => f.Value<string>("SALESMAN_NAME")));
                // An order with a delivery against it cannot be deleted.
                Assert.Contains("Sevkiyatı yapılmış sipariş silinemez.", Call("Fiche/DeleteOrder", new { Company = company, RefNO = order.FicheHeader.LOGO_REC_REFNO, UpdateStatus = true }).ToString());
                Assert.True(Call("Fiche/DeleteOrder", new { Company = company, RefNO = free.FicheHeader.LOGO_REC_REFNO, UpdateStatus = false }).Value<bool>("IsSucceeded"));
                // Only the delivered order's 12 − 5 remain reserved once the free order's
                // reservation is released with it.
                Assert.Equal(12 - 5, Reserved(), 2);
                // An unknown record number is reported as not found.
                Assert.Contains("Belge bulunamadı.", Call("Fiche/DeleteOrder", new { Company = company, RefNO = 99 }).ToString());

                // the last general discounts: none before a document has them, then the latest document's
                Assert.Contains("genel iskontolu belgesi yok", Call("Customer/CustomerLastDiscounts", new { Company = company, CLIENT_CODE = "120.001", Source = 1 }).ToString());
                // An invoice carrying general discounts of 10 % and 0 %.
                Stored(store, company, Document(1, 8, "inv-1", 10));
                var last = Call("Customer/CustomerLastDiscounts", new { Company = company, CLIENT_CODE = "120.001", Source = 1 });
                // Only the 10 appears; the zero discount is not returned.
                Assert.Equal(new[] { 10.0 }, last["ReturnData"].ToObject<double[]>());

                // a shared draft taken for editing leaves the list; freed, it is back; sent as a document, it is gone
                var p = new { Company = company, FicheSource = 1, TRCODE = 8, BeginDate = Today, EndDate = Today };
                var draft = Document(1, 8, "common-1");
                // The draft's header, lines and discounts are sent as separate fields.
                Assert.True(Call("Fiche/SaveCommonFiche", new { Company = company, draft.FicheHeader, draft.FicheLines, draft.GeneralDiscounts }).Value<bool>("IsSucceeded"));
                var id = Call("Fiche/CommonFicheList", p)["ReturnData"].Single().Value<int>("COMMON_REFNO");
                // STATUS 1 marks the draft as taken, and it drops out of the list.
                Call("Fiche/UpdateCommonStatus", new { _ID = id, _Status = 1 });
                Assert.Empty(Call("Fiche/CommonFicheList", p)["ReturnData"]);
                Call("Fiche/UpdateCommonStatus", new { _ID = id, _Status = 0 });
                // Freed with STATUS 0, it is listed again with its salesman's name.
                Assert.Equal("Demo Satıcı", Call("Fiche/CommonFicheList", p)["ReturnData"].Single().Value<string>("SALESMAN_NAME"));
                var sent = Document(1, 8, "inv-2");
                // The document names its draft through COMMON_REFNO, so storing it removes the
                // draft from the list.
                sent.FicheHeader.COMMON_REFNO = id;
                sent.FicheHeader.SALESMAN_ID = 2;
                Stored(store, company, sent);
                Assert.Empty(Call("Fiche/CommonFicheList", p)["ReturnData"]);
                // the list names each document's salesman by SALESMAN_ID
                Assert.Equal(new[] { "Ayşe Yılmaz", "Demo Satıcı" }, Call("Fiche/FicheList", p)["ReturnData"].Select(f => f.Value<string>("SALESMAN_NAME")));
                // An unknown draft ID is reported as not found.
                Assert.Contains("Ortak fiş bulunamadı.", Call("Fiche/GetCommonFiche", new { _ID = 99 }).ToString());
            }
        }

        #endregion
    }
}
