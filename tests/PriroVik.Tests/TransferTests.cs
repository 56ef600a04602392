/*
 * Drives the phone app through a Session to use the transfer hub, then checks each outcome by
 * opening the SQLite files directly, either in the company folder on the phone or in the service's
 * data folder. The helpers build the company folder path, test whether a module's .db3 file exists
 * there, switch the app to off-line, and plant an unsent invoice row in TempFiche.db3 without
 * using any screen. A test creates its own Session in a using block and runs the hub's jobs and
 * rules against it, so each scenario starts from a fresh session.
 */
using System.IO;
using System.Linq;
using PriroVik.EntityMain.Stock;
using PriroVikService;
using SQLite;
using Xunit;
using eTempFiche = PriroVik.Model.lorlarixProcess.Fiche.eTempFiche;

namespace PriroVik.Tests
{
    /// <summary>Data transfer: receive master data, send unsent documents, the transfer hub and its wipe, product pictures.</summary>
    public class TransferTests
    {
        /// <summary>
        /// These are script commands for Session.Run. The first opens the hub, and the others tap
        /// its buttons by their captions, so a caption that changes on screen breaks every test
        /// that uses it.
        /// </summary>
        const string Hub = "tap frameTransferMain";
        const string Receive = "tap SUNUCUDAN VERİLERİ AL";
        const string Send = "tap CİHAZDAKİ VERİLERİ GÖNDER";
        const string Pictures = "tap ÜRÜN RESİMLERİ";

        /// <summary>
        /// The module files of the one company these tests use sit in this folder under the phone's
        /// data folder. The service keeps a folder with the same name under its own data folder, as
        /// the picture tests show.
        /// </summary>
        static string CompanyFolder(Session s) => Path.Combine(s.Phone.DataFolder, "LOGODB_001_01");

        /// <summary>
        /// A module counts as present only if its file exists: Has(s, "Stock") looks for
        /// &lt;company folder&gt;/Stock.db3 and never reads what is inside.
        /// </summary>
        static bool Has(Session s, string module) => File.Exists(Path.Combine(CompanyFolder(s), module + ".db3"));

        /// <summary>Logs in and makes the app work off-line, so that its lists read the company's files on the device.</summary>
        static void LogInOffline(Session s)
        {
            s.LogIn();
            // The settings page is reached from the menu, Offline is picked on the connection-type
            // control, and Kaydet must be tapped before going back for the choice to be kept.
            s.Run("tap menu", "tap Sunucu Ayarları", "pick SegConnectionTypeControl Offline", "tap Kaydet", "back");
        }

        /// <summary>An invoice saved on the device and not sent yet (what a sales invoice made off-line leaves).</summary>
        static void LeaveUnsentInvoice(Session s, string code = "120.001", string name = "Yıldız Market")
        {
            // Writes straight into the phone's TempFiche.db3. CreateTable makes the table when the
            // file or table is new and keeps an existing one, and each call inserts one more row,
            // so two calls leave two unsent documents.
            using (var db = new SQLiteConnection(Path.Combine(CompanyFolder(s), "TempFiche.db3")))
            {
                db.CreateTable<eTempFiche>();
                // These SOURCE and STATUS values are what the send page counts under FATURA, as
                // the tests below assert; a refused send leaves STATUS at 2.
                db.Insert(new eTempFiche { SOURCE = 1, STATUS = 2, CUSTOMERCODE = code, CUSTOMERNAME = name });
            }
        }

        #region Jobs

        [Fact]
        public void ReceiveDataFillsTheDeviceFromTheServiceAndTheListsShowItsRows()
        {
            using (var s = new Session())
            {
                LogInOffline(s);
                // The hub's trash empties the company data first, so the customer list can be
                // shown at 0 rows before the receive. No unsent document exists here, so only the
                // one Sil answer is given.
                s.Run(Hub, "tap imgDelete", "answer Sil", "back");
                Assert.Contains("lstCustomerCard: 0 rows", s.Run("tap frameCustomerMain", "show", "back"));

                // The update is confirmed with Evet under the default module selection, after
                // which all eight listed module files are expected.
                var screen = s.Run(Hub, Receive, "tap Güncelle", "answer Evet");
                Assert.Contains("Veriler güncellendi", screen);
                foreach (var module in new[] { "lorlarix", "Stock", "Customer", "Cash", "Bank", "Currency", "General", "Rota" })
                    Assert.True(Has(s, module), module + ".db3");

                // Two backs leave the receive page and the hub. The customer list is then opened
                // again, and because the app is off-line it now reads the files just received.
                screen = s.Run("back", "back", "tap frameCustomerMain", "show");
                Assert.Contains("lstCustomerCard: 3 rows", screen);
                Assert.Contains("Yıldız Market | 120.001", screen);
            }
        }

        [Fact]
        public void SendDataCountsTheUnsentDocumentsAndSaysWhenAGroupHasNone()
        {
            using (var s = new Session())
            {
                s.LogIn();
                LeaveUnsentInvoice(s);
                // Show prints the send page, where each group's caption carries its count. One
                // planted invoice therefore gives FATURA ( 1 ), and the three other groups show 0.
                var screen = s.Run(Hub, Send, "show");
                Assert.Contains("[FATURA ( 1 )]", screen);
                Assert.Contains("[SİPARİŞ ( 0 )]", screen);
                Assert.Contains("[FİNANS ( 0 )]", screen);
                Assert.Contains("[ZİYARET ( 0 )]", screen);
                // Tapping a group that holds no documents gives this message instead of starting a
                // send.
                Assert.Contains("Transfer edilecek fiş bulunamadı", s.Run("tap SİPARİŞ ( 0 )"));
            }
        }

        [Fact]
        public void TheHubsTrashDeletesTheCompanyDataAfterWarningAboutUnsentDocuments()
        {
            using (var s = new Session())
            {
                s.LogIn();
                LeaveUnsentInvoice(s);
                // With an unsent document present, the app shows a warning after Sil. Answering
                // Vazgeç to that warning still lets the wipe finish, as the next assertions show.
                var screen = s.Run(Hub, "tap imgDelete", "answer Sil");
                Assert.Contains("Transfer edilmemiş fişler mevcut", screen);
                screen = s.Run("answer Vazgeç");
                Assert.Contains("İşlem tamamlandı", screen);
                // The wipe removes these six module files but keeps lorlarix and General.
                foreach (var module in new[] { "Stock", "Customer", "Cash", "Bank", "Currency", "Rota" })
                    Assert.False(Has(s, module), module + ".db3");
                Assert.True(Has(s, "lorlarix"));
                Assert.True(Has(s, "General"));
            }
        }

        [Fact]
        public void ProductPicturesComeFromTheServiceOnce()
        {
            using (var s = new Session())
            {
                s.LogIn();
                // This is the first download. PhonePictures returns sorted stock codes, so the
                // order in which pictures arrive does not matter.
                Assert.Contains("İşlem tamamlandı", s.Run(Hub, Pictures, "tap RESİM EKLE / GÜNCELLE", "answer Evet"));
                Assert.Equal(new[] { "ST001", "ST002", "ST003" }, PhonePictures(s));

                // the second time the device reports the pictures it holds, and the service has nothing new for it
                Assert.Contains("Yeni resim bulunamadı", s.Run("tap RESİM EKLE / GÜNCELLE", "answer Evet"));
                // This is the service's own Picture.db3 under its data folder, and it holds one
                // eDevicePictureRef row for each picture the phone reported.
                using (var db = new SQLiteConnection(Path.Combine(s.Service.DataFolder, "LOGODB_001_01", "Picture.db3")))
                    Assert.Equal(3, db.Table<eDevicePictureRef>().Count()); // what the device reported it holds
            }
        }

        #endregion

        #region Rules

        [Fact]
        public void OnlyTheChosenModulesAndTheUsersFileAreReceived()
        {
            using (var s = new Session())
            {
                s.LogIn();
                s.Run(Hub, "tap imgDelete", "answer Sil");
                // The wipe keeps lorlarix.db3, so it is deleted by hand; its return after the
                // receive shows that the receive asked for it.
                File.Delete(Path.Combine(CompanyFolder(s), "lorlarix.db3"));

                // Toggling rbSelectAll clears the default choice, which the off rbStock confirms,
                // and then only rbCustomer is turned on. s.Screen holds the last output.
                s.Run(Receive, "toggle rbSelectAll", "toggle rbCustomer", "show");
                Assert.Contains("rbStock: off", s.Screen);
                s.Run("tap Güncelle", "answer Evet");

                Assert.True(Has(s, "Customer"));
                Assert.True(Has(s, "lorlarix")); // always asked for, under the service's module name
                foreach (var module in new[] { "Stock", "Cash", "Bank", "Currency", "Rota" })
                    Assert.False(Has(s, module), module + ".db3");
            }
        }

        [Fact]
        public void ReceiveDataFirstOffersToSendUnsentDocuments()
        {
            using (var s = new Session())
            {
                s.LogIn();
                LeaveUnsentInvoice(s);
                // A receive with an unsent document first shows the warning. Answering Evet leads
                // to the send page, which is marked (SendData) and counts the planted invoice.
                var screen = s.Run(Hub, Receive, "tap Güncelle", "answer Evet");
                Assert.Contains("Transfer edilmemiş fişler mevcut", screen);
                screen = s.Run("answer Evet", "show");
                Assert.Contains("(SendData)", screen);
                Assert.Contains("[FATURA ( 1 )]", screen);
            }
        }

        [Fact]
        public void ARefusedSendKeepsTheDocumentUnsentWithItsError()
        {
            using (var s = new Session())
            {
                s.LogIn();
                // This customer code is not in the service's data, so the service refuses the
                // invoice and its message names the customer.
                LeaveUnsentInvoice(s, "999.999", "Bilinmeyen Cari");
                var screen = s.Run(Hub, Send, "tap FATURA ( 1 )", "answer Evet");
                Assert.Contains("Bilinmeyen Cari", screen);
                screen = s.Run("answer Tamam", "show");
                Assert.Contains("[FATURA ( 1 )]", screen);
                using (var db = new SQLiteConnection(Path.Combine(CompanyFolder(s), "TempFiche.db3")))
                {
                    // Single also fails if the refused send added or removed rows. The one row
                    // keeps STATUS 2 and gains a non-empty TRANSFER_ERROR.
                    var row = db.Table<eTempFiche>().Single();
                    Assert.Equal(2, row.STATUS);
                    Assert.False(string.IsNullOrEmpty(row.TRANSFER_ERROR));
                }
            }
        }

        [Fact]
        public void UnusedPicturesAreThoseTheServiceNoLongerHoldsAndDeleteAllEmptiesTheDevice()
        {
            using (var s = new Session())
            {
                s.LogIn();
                // The first download fills the phone with ST001 to ST003.
                s.Run(Hub, Pictures, "tap RESİM EKLE / GÜNCELLE", "answer Evet");
                var file = Path.Combine(s.Service.DataFolder, "LOGODB_001_01", "Picture.db3");
                using (var db = new SQLiteConnection(file))
                    db.Execute("delete from eStockPicture where STOCKCODE = 'ST002'");

                s.Run("tap KULLANILMAYAN RESİMLERİ SİL", "answer Devam Et");
                Assert.Equal(new[] { "ST001", "ST003" }, PhonePictures(s));

                // Deleting all pictures removes the phone's Picture.db3 file itself, not only its
                // rows.
                Assert.Contains("İşlem tamamlandı", s.Run("tap TÜM RESİMLERİ SİL", "answer Devam Et"));
                Assert.False(Has(s, "Picture"));
            }
        }

        #endregion

        /// <summary>
        /// Opens the phone's Picture.db3 and returns its stock codes in ascending order, so tests
        /// can compare against a sorted array. ToList runs the table query before the in-memory
        /// Select and OrderBy.
        /// </summary>
        static string[] PhonePictures(Session s)
        {
            using (var db = new SQLiteConnection(Path.Combine(CompanyFolder(s), "Picture.db3")))
                return db.Table<eStockPicture>().ToList().Select(p => p.STOCKCODE).OrderBy(c => c).ToArray();
        }
    }
}
