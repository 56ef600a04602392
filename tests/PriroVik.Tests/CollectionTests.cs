/*
 * Drives the app through a Session to take collections for the seeded customers, on-line, off-line
 * and when the service refuses them. Each job test then checks the screen text, the service's
 * stored collection and the customer's balance. The rule tests cover the due-date warning, a
 * refused bond, and the service's SaveCollection endpoint called over HTTP. StoreOf, Post and
 * FreePort come in through the static import of Session, and Server.Start runs a service in its
 * own temporary folder. Balances are read from the service's store, not from the device, so a test
 * can tell what was really sent.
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
using eCollection = PriroVik.Model.lorlarixProcess.Collection.eCollection;

namespace PriroVik.Tests
{
    /// <summary>Collections: take a collection on-line and off-line, its receipt, the lists, reprint, delete; then the rules they rest on.</summary>
    public class CollectionTests
    {

        /// <summary>
        /// Reads the balance that the service's store holds for the card with this code. First
        /// throws if the code is missing, so a wrong code fails the test rather than giving zero.
        /// </summary>
        static double ServiceBalance(Session s, string code)
        {
            var store = StoreOf(s.Service.DataFolder, out var company);
            return store.Customers(company).Cards.First(c => c.CODE == code).BALANCE;
        }

        /// <summary>The side menu's Finans İşlemleri entry (opened once, it stays open), then one of its lines.</summary>
        static string FinanceMenu(Session s, string line)
        {
            // The screen shown after tapping the menu lists the line in brackets only while the
            // section is open. Tapping the heading again would close it, so it is tapped only when
            // the line is missing.
            if (!s.Run("tap menu", "show").Contains("[" + line + "]"))
                s.Run("tap Finans İşlemleri");
            return s.Run("tap " + line, "show");
        }

        /// <summary>Yeni Hareket, the customer (row of the list: 1 Deniz Büfe, 2 Güneş Toptan, 3 Yıldız Market), the collection's tile (NAKİT TAHSİLAT, KREDİ KART TAHSİLATI, ÇEK TAHSİLATI, SENET TAHSİLATI, NAKİT ÖDEME).</summary>
        static string NewCollection(Session s, int customerRow, string tile)
        {
            // Opens the finance section's Yeni Hareket list, picks the customer by its row in
            // lstCustomerCard, then the collection tile, and returns the resulting screen.
            FinanceMenu(s, "Yeni Hareket");
            return s.Run("item lstCustomerCard " + customerRow, "tap " + tile, "show");
        }

        #region Jobs

        [Fact]
        public void ACashCollectionIsSavedSentAndLowersTheCustomersBalance()
        {
            using (var s = new Session())
            {
                s.LogIn();
                var screen = NewCollection(s, 3, "NAKİT TAHSİLAT");
                Assert.Contains("NAKİT TAHSİLAT (CollectionDetail)", screen);
                // Yıldız Market starts at a balance of 1.250,50, which is the base for every
                // balance this file checks for 120.001.
                Assert.Contains("1.250,50 ( Borç )", screen);
                Assert.Contains("txtCardCode=[K01]", screen);
                // The card field starts on the first cash card, K01, and the picker must be able
                // to move it to K02 before saving.
                screen = s.Run("tap txtCardCode", "show");
                Assert.Contains("2. K02 | Araç Kasası", screen);
                screen = s.Run("item lstCardList 2", "tap Seç", "show");
                Assert.Contains("txtCardCode=[K02]", screen);

                // Saving on-line is expected to show both the local completion message and the
                // transfer success, then move on to the receipt page.
                screen = s.Run("type txtTotal 250", "type txtLineExplanation1 ilk ziyaret", "tap imgSaveCollection", "show");
                Assert.Contains("[ Nakit Tahsilat ] İşlem tamamlandı.", screen);
                Assert.Contains("Transfer işlemi başarıyla tamamlandı.", screen);
                Assert.Contains("(PrintCollection)", screen);

                // Single also proves that exactly one collection reached the service.
                var stored = StoreOf(s.Service.DataFolder, out var company).Collections(company).Single();
                // A cash collection is stored with SOURCE 38, the first reference number and the
                // first document number.
                Assert.Equal(("120.001", 38, "K02", 250.0, "ilk ziyaret", 1, "T00000001"),
                    (stored.CUSTOMER_CODE, stored.SOURCE, stored.CARD_CODE, stored.TOTAL, stored.EXPLAIN1, stored.LOGOREC_REFNO, stored.DOCUMENT_NUMBER));
                // 1.250,50 less the collection of 250 gives 1.000,50.
                Assert.Equal(1000.50, ServiceBalance(s, "120.001"), 2);

                s.Run("back", "back");
                screen = FinanceMenu(s, "Yeni Hareket");
                // The customer list on the device must show the new balance as soon as the user
                // returns to it.
                Assert.Contains("Yıldız Market | 120.001 | Bakiye : 1.000,50", screen);
            }
        }

        [Fact]
        public void OffLineACollectionIsKeptUnsentWithTheLocalBalanceAndCanBeDeleted()
        {
            using (var s = new Session())
            {
                s.LogIn();
                // The service is stopped after log-in, so the saves below are meant to work
                // without any transfer.
                s.Service.Stop();
                var screen = NewCollection(s, 3, "KREDİ KART TAHSİLATI");
                Assert.Contains("KREDİ KART TAHSİLATI (CollectionDetail)", screen);
                Assert.Contains("txtCardCode=[B01]", screen);
                screen = s.Run("type txtTotal 100", "tap imgSaveCollection", "show");
                Assert.Contains("İşlem tamamlandı.", screen);
                // No transfer message at all, because with the service down nothing is attempted.
                Assert.DoesNotContain("Transfer", screen);
                // A cash payment is saved from the same customer's tile screen with no
                // reselection.
                screen = s.Run("back", "tap NAKİT ÖDEME", "type txtTotal 40", "tap imgSaveCollection", "show");
                Assert.Contains("[ Nakit Ödeme ] İşlem tamamlandı.", screen);

                s.Run("back", "back");
                screen = FinanceMenu(s, "Yeni Hareket");
                // The collection lowers the balance and the payment raises it: 1.250,50 − 100 + 40
                // = 1.190,50, computed on the device alone.
                Assert.Contains("Yıldız Market | 120.001 | Bakiye : 1.190,50", screen);

                s.Run("back");
                // Both unsent records are listed, each with its kind and total.
                screen = FinanceMenu(s, "Transfer Edilmeyen Tahsilatlar");
                Assert.Contains("lstCollectionList: 2 rows", screen);
                Assert.Contains("KREDİ KARTI | Toplam : 100,00", screen);
                Assert.Contains("ÖDEME | Toplam : 40,00", screen);

                // The search narrows the list to the payment, row 1 is chosen, and both prompts
                // are answered with Sil. Clearing the search then shows what is left.
                screen = s.Run("type txtSearchBar ödeme", "item lstCollectionList 1", "answer Sil", "answer Sil", "type txtSearchBar", "show");
                Assert.Contains("lstCollectionList: 1 row", screen);
                Assert.Contains("KREDİ KARTI | Toplam : 100,00", screen);
            }
        }

        [Fact]
        public void SentCollectionsAreListedFromTheServiceSearchedAndReprinted()
        {
            using (var s = new Session())
            {
                s.LogIn();
                // Two on-line cash collections for different customers: 75 for Deniz Büfe and 25
                // for Yıldız Market.
                NewCollection(s, 1, "NAKİT TAHSİLAT");
                s.Run("type txtTotal 75", "tap imgSaveCollection", "back", "back");
                NewCollection(s, 3, "NAKİT TAHSİLAT");
                s.Run("type txtTotal 25", "tap imgSaveCollection", "back", "back");

                var screen = FinanceMenu(s, "Transfer Edilen Tahsilatlar");
                Assert.Contains("lstCollectionList: 2 rows", screen);
                // The footer counts the rows and adds their totals: 75 + 25 = 100,00.
                Assert.Contains("Toplam 2 Adet  -  100,00", screen);
                Assert.Contains("Deniz Büfe", screen);

                // The search is typed without a tap, and the footer is recomputed over the
                // filtered row only.
                screen = s.Run("type txtSearchBar yıldız", "show");
                Assert.Contains("lstCollectionList: 1 row", screen);
                Assert.Contains("Yıldız Market", screen);
                Assert.Contains("Toplam 1 Adet  -  25,00", screen);

                // Picking a sent row offers Yazdır, which reopens the receipt page.
                screen = s.Run("item lstCollectionList 1", "answer Yazdır", "show");
                Assert.Contains("(PrintCollection)", screen);
            }
        }

        #endregion

        #region Rules

        [Fact]
        public void TheDueDateCheckWarnsOfACheckBeyondTheAverageDueDate()
        {
            using (var s = new Session())
            {
                s.LogIn();
                NewCollection(s, 3, "ÇEK TAHSİLATI");
                // The check is dated beyond the average due date shown, so saving must stop at a
                // warning.
                var screen = s.Run("type txtCheckBondNumber C-1001", "type txtTotal 400", "date dtExpDate 2031-01-15", "tap imgSaveCollection");
                Assert.Contains("Ödeme vadesi ortalama vadenin üzerinde. - Ortalama Vade : 30-06-2030", screen);
                // Answering Vazgeç leaves the user on the detail page, and nothing has been sent.
                screen = s.Run("answer Vazgeç", "show");
                Assert.Contains("(CollectionDetail)", screen);
                Assert.Empty(StoreOf(s.Service.DataFolder, out var company).Collections(company));

                // A date before the average saves and transfers without the warning.
                screen = s.Run("date dtExpDate 2030-06-15", "tap imgSaveCollection", "show");
                Assert.Contains("Transfer işlemi başarıyla tamamlandı.", screen);
                var stored = StoreOf(s.Service.DataFolder, out company).Collections(company).Single();
                // A check collection is stored as SOURCE 5 with DOC_TYPE 1, and its expiry date is
                // kept as a yyyy-MM-dd string.
                Assert.Equal((5, 1, "C-1001", "2030-06-15"), (stored.SOURCE, stored.DOC_TYPE, stored.CHECK_BOND_NUMBER, stored.EXPIRY_DATE));
                // 1.250,50 − 400 = 850,50.
                Assert.Equal(850.50, ServiceBalance(s, "120.001"), 2);
            }
        }

        [Fact]
        public void ACollectionTheServiceRefusesIsKeptUnsentWithItsTransferError()
        {
            using (var s = new Session())
            {
                s.LogIn();
                NewCollection(s, 2, "SENET TAHSİLATI");
                // A bond with no number is sent and refused. The service's message is shown next
                // to the failed transfer.
                var screen = s.Run("type txtTotal 60", "tap imgSaveCollection", "show");
                Assert.Contains("Çek / senet numarası boş olamaz.", screen);
                Assert.Contains("Transfer işlemi başarısız.", screen);
                Assert.Empty(StoreOf(s.Service.DataFolder, out var company).Collections(company));
                // Güneş Toptan's balance at the service stays at zero, because the refused
                // collection moved nothing.
                Assert.Equal(0, ServiceBalance(s, "120.003"), 2);

                s.Run("back", "back");
                screen = FinanceMenu(s, "Transfer Edilmeyen Tahsilatlar");
                // The unsent list keeps the record together with the service's error, prefixed
                // with Hata !.
                Assert.Contains("SENET | Toplam : 60,00", screen);
                Assert.Contains("Hata ! Çek / senet numarası boş olamaz.", screen);
            }
        }


        [Fact]
        public void TheServiceNumbersACollectionOnceAndMovesTheBalanceByItsKind()
        {
            // A fresh folder per run gives the service its own seeded data, so the reference
            // numbers below start at 1.
            var folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "prirovik-tests", Guid.NewGuid().ToString("N"));
            using (var service = Server.Start("http://127.0.0.1:" + FreePort(), folder))
            {
                var store = StoreOf(folder, out var company);
                // Posts one collection for Deniz Büfe (id 2, code 120.002) with the company from
                // the store. The GUID is what the service uses to spot a repeat, and the service's
                // JSON answer is returned.
                JObject Save(int source, string card, double total, string guid)
                {
                    var c = new eCollection { GUID = guid, SOURCE = source, CARD_CODE = card, TOTAL = total, CUSTOMER_ID = 2, CUSTOMER_CODE = "120.002" };
                    var body = JsonConvert.SerializeObject(new { Collection = c, Company = company });
                    return Post(service.Url, "Fiche/SaveCollection", body);
                }
                // Deniz Büfe starts at −300.
                double Balance() => store.Customers(company).Cards.First(c => c.CODE == "120.002").BALANCE;

                // Source 38 lowers the balance by its total: −300 − 100 = −400.
                Save(38, "K02", 100, "g1");
                Assert.Equal(-400, Balance(), 2);
                // Source 40 raises it: −400 + 50 = −350.
                Save(40, "K01", 50, "g2");
                Assert.Equal(-350, Balance(), 2);
                // A second save with the same GUID must change neither the balance nor the number
                // of stored collections.
                Save(40, "K01", 50, "g2");
                Assert.Equal(-350, Balance(), 2);
                // Only two reference numbers exist, which shows that the repeat was not numbered
                // again.
                Assert.Equal(new[] { 1, 2 }, store.Collections(company).Select(c => c.LOGOREC_REFNO).OrderBy(n => n));

                // Refused saves: an unknown cash card, a card checked as a bank account for source
                // 39, and a zero total.
                Assert.Contains("Kasa kartı bulunamadı: K99", Save(38, "K99", 10, "g3").ToString());
                Assert.Contains("Banka hesabı bulunamadı: K01", Save(39, "K01", 10, "g4").ToString());
                Assert.Contains("sıfırdan büyük", Save(38, "K01", 0, "g5").ToString());
                // None of the refusals stored a row or moved the balance.
                Assert.Equal(2, store.Collections(company).Count);
                Assert.Equal(-350, Balance(), 2);
            }
        }

        #endregion
    }
}
