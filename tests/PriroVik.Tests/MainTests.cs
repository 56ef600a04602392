/*
 * Drives the app through its login and main-page screens and checks the text that comes back. Each
 * test opens its own `Session` and passes it commands as strings: tap, type, pick, item, answer,
 * back, show. Each `Run` call returns the screen text, and the test checks it for messages, page
 * headers and bracketed tile or menu labels. Commands run in the order given, so a message box
 * must be closed with an "answer" step before the next tap.
 */
using System;
using Xunit;

namespace PriroVik.Tests
{
    /// <summary>Server settings, log in, the main page's tiles and side menu, favourites, change company, log out.</summary>
    public class MainTests
    {
        [Fact]
        public void ServerSettingsShowTheConnectionErrorForABadAddressAndSaveAGoodOne()
        {
            using (var s = new Session())
            {
                // Port 1 on the loopback address refuses the connection, so testing it shows the
                // connection error next to the default address label.
                var screen = s.Run("tap btnSettings", "answer Sunucu Ayarları", "show", "type txtWan3Address http://127.0.0.1:1", "tap Test");
                Assert.Contains("Varsayılan Bağlantı Adresi", screen);
                Assert.Contains("Sunucu bağlantısı sağlanamadı", screen);

                // The live test service's address is typed, tested and saved, and the settings
                // page is opened again so that "show" reveals the stored field value.
                screen = s.Run("answer Tamam", "type txtWan3Address " + s.Service.Url, "tap Test", "tap Kaydet", "back",
                               "tap btnSettings", "answer Sunucu Ayarları", "show");
                Assert.Contains("Bağlantı başarılı", screen);
                // The "show" output writes each text field as name=[value], so this checks that
                // the saved address was kept after leaving the page.
                Assert.Contains("txtWan3Address=[" + s.Service.Url + "]", screen);
            }
        }

        [Fact]
        public void LogInRefusesAnEmptyUserNameAndAWrongPassword()
        {
            using (var s = new Session())
            {
                s.UseService();
                // Nothing but blank text follows the field name, so the empty user-name check runs
                // before any password is checked.
                var screen = s.Run("type txtUserName  ", "tap btnLogin");
                Assert.Contains("Kullanıcı adı boş bırakılamaz.", screen);

                // "answer Tamam" closes the empty-name message first; without it the later taps
                // would not reach the form.
                screen = s.Run("answer Tamam", "type txtUserName demo", "type txtUserPassword yanlis", "tap btnLogin", "show");
                Assert.Contains("Kullanıcı adı veya şifre hatalı.", screen);
                // A wrong password leaves the app on the login page.
                Assert.Contains("== LoginPage ==", screen);
            }
        }

        [Fact]
        public void WithRememberMeTheNextStartLogsInByItself()
        {
            using (var s = new Session())
            {
                // Remember-me is already on before anything is tapped, so logging in once is
                // enough to set up the automatic log-in.
                Assert.Contains("rbRememberMe: on", s.Run("show"));
                Assert.Contains("(MainPage) ==", s.LogIn());
                var start = s.Restart();
                // After the restart the old-server-version message comes first, and it has to be
                // answered before the main page shows.
                Assert.Contains("Sunucu versiyonu eski", start);
                var screen = s.Run("answer Tamam", "show");
                // The header shows the codes 001 and 01 of the company the automatic log-in
                // opened.
                Assert.Contains("( 001_01 ) (MainPage) ==", screen);
            }
        }

        [Fact]
        public void TilesShowTheirSubMenuOrOpenTheirPageAndTheSideMenuOpensItsJobs()
        {
            using (var s = new Session())
            {
                var main = s.LogIn();
                Assert.Contains("[GÜNCELLEME]", main);
                // A tile's sub-menu items are not on the main page until that tile is tapped.
                Assert.DoesNotContain("[FATURA LİSTESİ]", main);

                var screen = s.Run("tap FATURA", "show");
                Assert.Contains("[FATURA LİSTESİ]", screen);
                // Tapping one tile shows only its own sub-menu, not that of another tile.
                Assert.DoesNotContain("[İRSALİYE LİSTESİ]", screen);

                // This tile opens its page straight away, with no sub-menu, and "back" returns to
                // the main page.
                Assert.Contains("(CurrencyRate) ==", s.Run("tap DÖVİZ", "show"));
                Assert.Contains("(MainPage) ==", s.Run("back", "show"));

                screen = s.Run("tap menu", "show");
                Assert.Contains("[Veri Güncelleme]", screen);
                Assert.Contains("(TransferMain) ==", s.Run("tap menuTransfer", "show"));
            }
        }

        [Fact]
        public void AStarredMenuItemOpensFromTheFavourites()
        {
            using (var s = new Session())
            {
                s.LogIn();
                // Tapping the item adds it to the favourites and shows a confirmation message.
                Assert.Contains("Favori menüsüne başarıyla eklendi.", s.Run("tap CustomerMenu"));
                var popup = s.Run("tap FAVORİLER", "show");
                Assert.Contains("== popup UserMenu ==", popup);
                Assert.Contains("[CARİ]", popup);
                Assert.Contains("(CustomerCardList) ==", s.Run("tap CARİ", "show"));
            }
        }

        [Fact]
        public void ChangeCompanyChecksTheUserDownloadsAndShowsTheOtherCompany()
        {
            using (var s = new Session())
            {
                s.LogIn();
                var list = s.Run("tap ŞİRKETLER", "show");
                Assert.Contains("Demo Yapı Malzemeleri Ltd. | 002 | 01", list);

                // The second list row is the company with codes 002 and 01; choosing it downloads
                // that company's data before the main page shows again.
                var screen = s.Run("item lstCompanyList 2", "tap Seç", "show");
                Assert.Contains("Veriler güncellendi.", screen);
                Assert.Contains("( 002_01 ) (MainPage) ==", screen);
                // The downloaded data is stored under a folder named after the company's two
                // codes.
                Assert.True(System.IO.File.Exists(System.IO.Path.Combine(s.Phone.DataFolder, "LOGODB_002_01", "General.db3")));
            }
        }

        [Fact]
        public void LogOutGoesBackToTheLoginPage()
        {
            using (var s = new Session())
            {
                s.LogIn();
                // Logging out asks for confirmation first; answering it brings back the login
                // page.
                Assert.Contains("Programdan çıkış yapıyorsunuz.", s.Run("tap ÇIKIŞ"));
                Assert.Contains("== LoginPage ==", s.Run("answer Tamam", "show"));
            }
        }

        [Fact]
        public void TheUsersAuthorisationsHideTheTilesAndMenuItemsOfOtherModules()
        {
            using (var s = new Session())
            {
                // The "depo" user's rights allow only the stock module, so the other main tiles
                // must be absent.
                var main = s.LogIn("depo", "depo");
                Assert.Contains("Depo Sorumlusu", main);
                Assert.Contains("[STOK]", main);
                foreach (var hidden in new[] { "[YÖNETİCİ]", "[CARİ]", "[FATURA]", "[SİPARİŞ]", "[FİNANS]", "[RAPORLAR]", "[DÖVİZ]", "[ŞİRKETLER]" })
                    Assert.DoesNotContain(hidden, main);

                var stock = s.Run("tap STOK", "show");
                Assert.Contains("[SAYIM  FİŞİ]", stock);
                // Rights also filter within a sub-menu: the stock tile opens without its barcode
                // item.
                Assert.DoesNotContain("[AddBarcodeMenu]", stock);

                var menu = s.Run("tap menu", "show");
                Assert.Contains("[Stok İşlemleri]", menu);
                Assert.DoesNotContain("[Fatura İşlemleri]", menu);
                Assert.DoesNotContain("[Cihaz Onaylama]", menu);
            }
        }

        [Fact]
        public void TheUsageTypeChoosesTheServiceOrTheDevicesOwnData()
        {
            using (var s = new Session())
            {
                s.LogIn();
                // The test logs out so that the server settings can be changed from the login
                // page.
                s.Run("tap ÇIKIŞ", "answer Tamam");

                // Online: the service only; it cannot be reached
                s.Run("tap btnSettings", "answer Sunucu Ayarları", "type txtWan3Address http://127.0.0.1:1",
                      "pick SegConnectionTypeControl Online", "tap Kaydet", "back");
                // In Online mode the unreachable address ends the log-in with the connection
                // error, and the app stays on the login page.
                var screen = s.Run("tap btnLogin", "answer Tamam", "show");
                Assert.Contains("Sunucu bağlantısı sağlanamadı.", screen);
                Assert.Contains("== LoginPage ==", screen);

                // Hybrid without the service: the device's own data, where the unregistered device is refused (the licence stays in force)
                s.Run("tap btnSettings", "answer Sunucu Ayarları", "pick SegConnectionTypeControl Hybrid", "tap Kaydet", "back");
                screen = s.Run("tap btnLogin", "answer Tamam", "show");
                Assert.Contains("Cihazınız sistemde kayıtlı değil.", screen);
                // In Hybrid mode the same unreachable address gives no connection error; the
                // device check refuses the log-in instead.
                Assert.DoesNotContain("Sunucu bağlantısı sağlanamadı.", screen);
                Assert.Contains("== LoginPage ==", screen);
            }
        }

        [Fact]
        public void TheUpdatesTileCountsTheUnsentDocuments()
        {
            using (var s = new Session())
            {
                Assert.Contains("[GÜNCELLEME]", s.LogIn());
                // the service goes out of reach, so the saved visit stays unsent
                s.Run("tap menu", "tap menuServerSettings", "type txtWan3Address http://127.0.0.1:1", "tap Kaydet", "back");
                var screen = s.Run("tap ZİYARET", "tap frameNewCustomerVisit", "answer Devam Et", "type txtCustomerName Yeni Bakkal",
                                   "pick PickerVisitType 1", "pick PickerStatus 1", "tap Ziyareti Tamamla", "answer Kaydet", "show");
                Assert.Contains("Kayıt başarıyla tamamlandı.", screen);
                // The number in brackets on the updates tile counts the documents still waiting to
                // be sent, here the one visit.
                Assert.Contains("[GÜNCELLEME(1)]", screen);
            }
        }
    }
}
