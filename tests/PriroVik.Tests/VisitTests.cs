/*
 * Runs visit scenarios on the phone through a Session and then checks what the service stored,
 * reading its data folder through a Store. TurnOn rewrites a false switch to true inside the XML
 * that the service keeps in its lorlarix file, before LogIn, so the user logs in with that setting
 * already on. NewProspectVisit is the shared opening of a visit to a new customer. Checks on the
 * service side go through Store.Visits and Store.AdvancedVisits for company 1, and one rules test
 * calls the service's endpoints directly with no phone and no login.
 */
using System;
using System.Linq;
using System.Text;
using PriroVikService;
using Xunit;
using eRoot = PriroVik.Model.Rota.eRoot;

namespace PriroVik.Tests
{
    /// <summary>Visits (simple and advanced), the visit lists and the daily route, as the phone runs them against the service.</summary>
    public class VisitTests
    {
        /// <summary>
        /// Put at the head of a script before ZİYARET, so the phone has a position: btnGetGPS turns
        /// it into address fields, and the service stores it as the strings "40,991" and "29,031".
        /// </summary>
        const string Here = "gps 40.991 29.031";   // Kadıköy, a place the phone's map knows

        /// <summary>
        /// Builds a new Store over the service's data folder on each call, so every check reads the
        /// files as they are at that moment.
        /// </summary>
        static Store StoreOf(Session s) => new Store(s.Service.DataFolder);

        /// <summary>
        /// Company 1 is the company whose data and visits every test opens.
        /// </summary>
        static PriroVik.EntityMain.Common.Company.eCompanyInfo Company(Store store) => store.CompanyByID(1);

        /// <summary>Turns a switch of the company's general settings or of the demo user's authorisation on, in the service's data (as its administrator does), before the user logs in.</summary>
        static void TurnOn(Session s, string table, string column, string setting)
        {
            var store = StoreOf(s);
            using (var db = store.OpenCompany(Company(store), "lorlarix"))
            {
                // ExecuteScalar reads the first row's column, which holds UTF-8 XML bytes.
                var xml = Encoding.UTF8.GetString(db.ExecuteScalar<byte[]>("select " + column + " from " + table));
                // Asserting that the switch is false first makes a missing or already-on setting
                // fail at once. Without it, Replace would silently leave the XML unchanged.
                Assert.Contains("<" + setting + ">false</" + setting + ">", xml);
                xml = xml.Replace("<" + setting + ">false</" + setting + ">", "<" + setting + ">true</" + setting + ">");
                // The decoded text may start with U+FEFF, which is trimmed before re-encoding. The
                // update has no WHERE, so every row of the table gets this XML.
                db.Execute("update " + table + " set " + column + " = ?", Encoding.UTF8.GetBytes(xml.TrimStart('\uFEFF')));
            }
        }

        static string NewProspectVisit(Session s, string name)
        {
            // Returns the screen output of the steps, so a caller can append show output and
            // assert on both.
            return s.Run(Here, "tap ZİYARET", "tap YENİ CARİ HESAP", "answer Devam Et", "type txtCustomerName " + name);
        }

        #region jobs

        [Fact]
        public void AProspectIsVisited_TheLocationFillsTheAddress_AndTheServiceStoresTheVisit()
        {
            using (var s = new Session())
            {
                s.LogIn();
                NewProspectVisit(s, "Ayşe Kafe");
                // btnGetGPS fills address and city from the gps position set by Here.
                var screen = s.Run("tap btnGetGPS", "show");
                Assert.Contains("VisitPage", screen);
                Assert.Contains("txtAddress=[CAFERAĞA MODA CADDESİ NO:1]", screen);
                Assert.Contains("txtCity=[İSTANBUL]", screen);

                // Answering Kamera for the attachment frame is what later makes v.Attacments
                // non-empty.
                screen = s.Run("pick PickerVisitType Satış ziyareti", "pick PickerStatus Görüşüldü", "type txtNotes ilk not", "type txtNotes2 ikinci not",
                               "tap frmAttacment", "answer Kamera", "tap btnSaveVisit", "answer Kaydet");
                Assert.Contains("Kayıt başarıyla tamamlandı", screen);
                Assert.Contains("Transfer işlemi başarıyla tamamlandı", screen);

                var v = Assert.Single(StoreOf(s).Visits(Company(StoreOf(s))));
                // A new customer is stored with an empty CustomerCode, and Status is 2 once the
                // transfer has succeeded.
                Assert.Equal(("", "Ayşe Kafe", "Satış ziyareti", "Görüşüldü", "ilk not", "ikinci not", 2), (v.CustomerCode, v.CustomerName, v.VisitType, v.VisitStatus, v.Notes, v.Notes2, v.Status));
                Assert.Equal(("İSTANBUL", "40,991", "29,031"), (v.City, v.Latitude, v.Longtitude));
                Assert.NotEmpty(v.Attacments);
            }
        }

        [Fact]
        public void AnExistingCustomerIsVisited_AnUnfinishedVisitIsResumed_AndTheServiceStoresIt()
        {
            using (var s = new Session())
            {
                s.LogIn();
                s.Run(Here, "tap ZİYARET", "tap MEVCUT CARİ HESAP");
                // Choosing a listed customer and address fills the code and address and disables
                // the name field.
                var screen = s.Run("item lstCustomerCard 3", "item lstCustomerAddress 1", "tap Seç", "show");
                Assert.Contains("VisitPage", screen);
                Assert.Contains("120.001", screen);
                Assert.Contains("txtCustomerName=[Yıldız Market] (disabled)", screen);
                Assert.Contains("txtAddress=[Moda Cad. No: 10 ]", screen);

                // left unfinished: the menu opens it again instead of the customer list
                screen = s.Run("type txtNotes yarım kaldı", "back", "tap MEVCUT CARİ HESAP", "show");
                Assert.Contains("Tamamlanmamış bir ziyaret kaydı bulundu", screen);
                Assert.Contains("txtNotes=[yarım kaldı]", screen);

                // Saving the resumed visit sends the notes that were typed before it was left.
                screen = s.Run("tap btnSaveVisit", "answer Kaydet");
                Assert.Contains("Transfer işlemi başarıyla tamamlandı", screen);
                var v = Assert.Single(StoreOf(s).Visits(Company(StoreOf(s))));
                Assert.Equal(("120.001", "Yıldız Market", "yarım kaldı"), (v.CustomerCode, v.CustomerName, v.Notes));
            }
        }

        [Fact]
        public void AnAdvancedVisitShowsTheCustomFields_AndTheServiceStoresTheirValues()
        {
            using (var s = new Session())
            {
                // TurnOn has to come before LogIn so that the login brings the advanced-visit
                // setting with it.
                TurnOn(s, "eGeneralSettings", "Content", "UseAdvancedVisit");
                s.LogIn();
                var screen = NewProspectVisit(s, "Moda Kafe") + s.Run("show");
                Assert.Contains("AdvancedVisitPage", screen);
                Assert.Contains("KONU: -  <Sipariş | Tahsilat | Şikayet>", screen);
                Assert.Contains("TESHIR: off", screen);

                // Each custom field is set by its key with the matching command: type for text,
                // pick for a choice, date for a date and toggle for a switch.
                screen = s.Run("type YETKILI Ali Veli", "pick KONU Tahsilat", "type RAFSAYISI 4", "date TEKRAR 2026-12-20", "toggle TESHIR",
                               "tap btnSaveVisit", "answer Kaydet");
                Assert.Contains("Transfer işlemi başarıyla tamamlandı", screen);

                var v = Assert.Single(StoreOf(s).AdvancedVisits(Company(StoreOf(s)), true));
                Assert.Equal(("Moda Kafe", 2), (v.CustomerName, v.Status));
                // The service keeps the fields in this order, with the date written day-month-year
                // and the switch written as True.
                Assert.Equal("YETKILI=Ali Veli;KONU=Tahsilat;RAFSAYISI=4;TEKRAR=20-12-2026;TESHIR=True",
                             string.Join(";", v.CustomDefinedAreas.Select(a => a.KeyCode + "=" + a.Value)));

                // Reviewing an advanced visit opens popAdvancedVisitDetail, which shows the stored
                // values.
                screen = s.Run("tap GEÇMİŞ ZİYARETLER (2)", "item lstVisitList 1", "answer İncele", "show");
                Assert.Contains("popAdvancedVisitDetail", screen);
                Assert.Contains("Ali Veli", screen);
                Assert.Contains("20-12-2026", screen);
            }
        }

        [Fact]
        public void TheVisitListShowsSentVisits_ReviewsAndDeletesThemOnTheService()
        {
            using (var s = new Session())
            {
                s.LogIn();
                NewProspectVisit(s, "Liste Kafe");
                s.Run("type txtNotes liste notu", "tap btnSaveVisit", "answer Kaydet");

                var screen = s.Run("tap GEÇMİŞ ZİYARETLER", "show");
                Assert.Contains("VisitListPage", screen);
                Assert.Contains("1. ( YENİ MÜŞTERİ ) Liste Kafe", screen);

                screen = s.Run("item lstVisitList 1", "answer İncele", "show");
                Assert.Contains("popVisitDetail", screen);
                Assert.Contains("liste notu", screen);

                // The first Sil chooses delete from the item's menu and the second confirms it.
                // The row then leaves the phone's list and the service's store.
                screen = s.Run("tap btnClose", "item lstVisitList 1", "answer Sil", "answer Sil", "show");
                Assert.Contains("Kayıt başarıyla silindi", screen);
                Assert.Contains("lstVisitList: 0 rows", screen);
                Assert.Empty(StoreOf(s).Visits(Company(StoreOf(s))));
            }
        }

        [Fact]
        public void WithRouteTracking_TheCustomerListFollowsTheDaysRoute_AndAVisitMarksTheStopDone()
        {
            using (var s = new Session())
            {
                TurnOn(s, "eAuthorization", "AuthContent", "RootTracking");
                // With both route authorisations on, the customer list offers only the day's stops
                // reached so far: the first stop at first, then the visited stop and the next one.
                TurnOn(s, "eAuthorization", "AuthContent", "OrderRootTracking");
                s.LogIn();
                var screen = s.Run(Here, "tap ZİYARET", "tap MEVCUT CARİ HESAP", "show");
                Assert.Contains("lstCustomerCard: 1 row", screen);          // the first stop only
                Assert.Contains("1. Yıldız Market", screen);

                s.Run("item lstCustomerCard 1", "item lstCustomerAddress 1", "tap Seç", "tap btnSaveVisit", "answer Kaydet");
                screen = s.Run("tap MEVCUT CARİ HESAP", "show");
                Assert.Contains("lstCustomerCard: 2 rows", screen);         // the visited stop and the next one
                Assert.Contains("2. Deniz Büfe", screen);

                var store = StoreOf(s);
                using (var db = store.OpenCompany(Company(store), "Rota"))
                {
                    // RootDate is text in yyyy-MM-dd form and is matched against the local date.
                    // Ordering by OrderNumber makes the expected array follow the stops, and of
                    // three stops only the first is done.
                    var today = db.Table<eRoot>().ToList().Where(r => r.RootDate == DateTime.Now.ToString("yyyy-MM-dd")).OrderBy(r => r.OrderNumber).ToList();
                    Assert.Equal(new[] { true, false, false }, today.Select(r => r.isCompleted).ToArray());
                }
            }
        }

        [Fact]
        public void WithRouteTracking_AnInvoiceOnTheStopMarksItDoneOnTheService()
        {
            using (var s = new Session())
            {
                TurnOn(s, "eAuthorization", "AuthContent", "RootTracking");
                s.LogIn();
                // With RootTracking alone, a sales invoice saved for the stop's customer through
                // the FicheTests helpers marks that stop done on the service.
                FicheTests.NewDocument(s, "FATURA", "frameSalesInvoice", 1);
                s.Run("type txtSearchByBarcode 8690000000011", "tap btnSearchByBarcode", "type txtAmount 2", "tap Ekle");
                Assert.Contains("Transfer işlemi başarıyla tamamlandı.", FicheTests.Save(s));

                // the route report reads the stop done from the service
                var screen = s.Run("back", "tap RAPORLAR", "tap Diğer Raporlar", "tap PLASİYER ROTA RAPORU", "tap imgShowReport", "show");
                // Each report line carries the stop's OK flag, read from the service.
                Assert.Contains("CustomerCode : 120.001 CustomerName : Yıldız Market OK : True", screen);
                Assert.Contains("CustomerCode : 120.002 CustomerName : Deniz Büfe OK : False", screen);
            }
        }

        [Fact]
        public void WithTheServiceUnreachable_AVisitWaitsOnThePhone_AndGoesWithTheNextOne()
        {
            using (var s = new Session())
            {
                s.LogIn();
                // With the service stopped, the save succeeds on the phone and no transfer message
                // appears.
                s.Service.Stop();
                NewProspectVisit(s, "Bekleyen Kafe");
                var screen = s.Run("tap btnSaveVisit", "answer Kaydet");
                Assert.Contains("Kayıt başarıyla tamamlandı", screen);
                Assert.DoesNotContain("Transfer işlemi", screen);

                screen = s.Run("tap menu", "tap Ziyaret İşlemleri", "tap Transfer Edilmeyenler", "show");
                Assert.Contains("VisitListPage", screen);
                Assert.Contains("1. ( YENİ MÜŞTERİ ) Bekleyen Kafe", screen);

                // A new server starts on the same URL and data folder, and the using block
                // disposes it at the end. The next save sends the waiting visit along with the new
                // one, hence the all-documents message; names are sorted before comparing.
                using (Server.Start(s.Service.Url, s.Service.DataFolder))
                {
                    s.Run("back");
                    NewProspectVisit(s, "Sonraki Kafe");
                    screen = s.Run("tap btnSaveVisit", "answer Kaydet");
                    Assert.Contains("Tüm fişlerin transfer işlemi başarıyla tamamlandı", screen);
                    Assert.Equal(new[] { "Bekleyen Kafe", "Sonraki Kafe" }, StoreOf(s).Visits(Company(StoreOf(s))).Select(v => v.CustomerName).OrderBy(n => n).ToArray());
                }
            }
        }

        #endregion

        #region rules

        [Fact]
        public void NotesAreRequiredWhenTheAuthorisationSaysSo()
        {
            using (var s = new Session())
            {
                TurnOn(s, "eAuthorization", "AuthContent", "VisitNotesNotEmpty");
                s.LogIn();
                NewProspectVisit(s, "Not Kafe");
                // With VisitNotesNotEmpty on, txtNotes alone is refused with an error alert and
                // nothing is stored. The save succeeds once txtNotes2 is filled as well.
                var screen = s.Run("type txtNotes bir not", "tap btnSaveVisit", "answer Kaydet");
                Assert.Contains("alert \"Hata", screen);
                Assert.Empty(StoreOf(s).Visits(Company(StoreOf(s))));

                screen = s.Run("answer Tamam", "type txtNotes2 iki not", "tap btnSaveVisit", "answer Kaydet");
                Assert.Contains("Transfer işlemi başarıyla tamamlandı", screen);
                Assert.Single(StoreOf(s).Visits(Company(StoreOf(s))));
            }
        }

        [Fact]
        public void TheServiceRefusesAVisitOfAnUnknownCustomerOrWithoutAName_AndUnknownVisits()
        {
            using (var s = new Session())
            {
                // Builds Endpoints over the Store directly, with no phone and no login. Call takes
                // a route and JSON and returns IsSucceeded and Message.
                var endpoints = new Endpoints(StoreOf(s));
                var unknown = endpoints.Call("RootVisit/SaveVisit", "{\"CompanyID\":1,\"CustomerCode\":\"999.999\",\"CustomerName\":\"X\"}");
                Assert.False(unknown.IsSucceeded);
                Assert.Contains("999.999", unknown.Message);
                // A blank code with a whitespace-only name, an unknown company 99, and unknown
                // visit IDs for GetVisit and UpdateAdvancedVisit are each refused, and nothing is
                // stored.
                Assert.False(endpoints.Call("RootVisit/SaveVisit", "{\"CompanyID\":1,\"CustomerCode\":\"\",\"CustomerName\":\" \"}").IsSucceeded);
                Assert.False(endpoints.Call("RootVisit/SaveVisit", "{\"CompanyID\":99,\"CustomerName\":\"X\"}").IsSucceeded);
                Assert.False(endpoints.Call("RootVisit/GetVisit", "{\"CompanyID\":1,\"VisitID\":5}").IsSucceeded);
                Assert.False(endpoints.Call("RootVisit/UpdateAdvancedVisit", "{\"ID\":5,\"CompanyID\":1,\"CustomerName\":\"X\"}").IsSucceeded);
                Assert.Empty(StoreOf(s).Visits(Company(StoreOf(s))));
            }
        }

        #endregion
    }
}
