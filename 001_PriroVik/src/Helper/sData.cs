
/*
 * Holds the app's session state in static fields (login settings, user, company, active fiche,
 * number format) along with static helpers that read it. The helpers choose the server and printer
 * address, test connectivity, and convert numbers and dates between strings and values. Others
 * build decimal format strings from user settings, write amounts in Turkish words, build
 * identifiers and document numbers, check tax and identity numbers, and handle navigation pages
 * and busy indicators. LocalDb may be null and is checked, but ActiveUser and numberFormat are
 * dereferenced without checks, so they must be set before the helpers that use them. Dates move
 * between a dd-MM-yyyy screen form and a yyyy-MM-dd database form.
 */
using PriroVik.Model;
using PriroVik.Model.LocalDB;
using PriroVik.Model.lorlarixProcess;
using PriroVik.Model.lorlarixProcess.Fiche;
using PriroVik.SQLiteManager.lorlarix;

using PriroVik.EntityMain.Common.Company;
using PriroVik.EntityMain.User;

using MobileLanguages;

using Plugin.DeviceInfo;
using Plugin.DeviceInfo.Abstractions;

using PCLStorage;

using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Services;

using Syncfusion.SfBusyIndicator.XForms;

using Xamarin.Forms;

using System;
using System.Globalization;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.IO;

using PriroVik.EntityMain.Common.Licence;
using PriroVik.Services;

namespace PriroVik.Helper
{
    public static class sData
    {
        /// <summary>
        /// Set to the server's reply text by isServerConnected on success; a failed test leaves the
        /// previous value.
        /// </summary>
        public static string ActiveDateTime = "";
        public static CultureInfo _CurrentCulture;
        /// <summary>
        /// convertDoubleFromString and convertStringFromDouble read its decimal separator and parse
        /// and format with it, so it must be set before either runs.
        /// </summary>
        public static NumberFormatInfo numberFormat;
        /// <summary>
        /// When null, ServiceAdress, PrinterAdress and CompanyInfo return empty strings.
        /// </summary>
        public static LoginSettings LocalDb;
        /// <summary>
        /// Read without a null check by isWorkingDateCorrect, the decimal-format helpers, GUID and
        /// DocumentNumber, so it must be set before they are called.
        /// </summary>
        public static eUser ActiveUser;
        /// <summary>
        /// Replaced as a whole object by SetActiveFiche and SetStockActiveFiche.
        /// </summary>
        public static eActiveFiche ActiveFiche;
        /// <summary>
        /// isWorkingDateCorrect reads its PeriodBeginDate and PeriodEndDate as dd-MM-yyyy strings.
        /// </summary>
        public static eCompanyInfo Company;
        public static FlowDirection _FlowDirection;
        public static Languages DefaultLanguage;
        public static eLicenceInfo Licence;

        /// <summary>
        /// Picks the address field named by LocalDb.ActiveAdress: Lan, Wan1, Wan2 or Wan3. Any
        /// other value, or a null LocalDb, yields an empty string.
        /// </summary>
        public static String ServiceAdress()
        {
            String Adress = "";
            if (LocalDb != null)
            {
                switch (LocalDb.ActiveAdress)
                {
                    case "Lan":
                        Adress = LocalDb.LocalAdress;
                        break;
                    case "Wan1":
                        Adress = LocalDb.Wan1Adress;
                        break;
                    case "Wan2":
                        Adress = LocalDb.Wan2Adress;
                        break;
                    case "Wan3":
                        Adress = LocalDb.Wan3Adress;
                        break;
                    default:
                        break;
                }
            }
            return Adress;
        }
        /// <summary>
        /// Same selection as ServiceAdress, but over the printer address fields.
        /// </summary>
        public static String PrinterAdress()
        {
            String Adress = "";
            if (LocalDb != null)
            {
                switch (LocalDb.ActiveAdress)
                {
                    case "Lan":
                        Adress = LocalDb.PrinterLocalAdress;
                        break;
                    case "Wan1":
                        Adress = LocalDb.PrinterWan1Adress;
                        break;
                    case "Wan2":
                        Adress = LocalDb.PrinterWan2Adress;
                        break;
                    case "Wan3":
                        Adress = LocalDb.PrinterWan3Adress;
                        break;
                    default:
                        Adress = "";
                        break;
                }
            }
            return Adress;
        }
        public static ResourceDictionary AppResource
        {
            get
            {
                return Application.Current.Resources;
            }
        }
        public static void ShortMessage(String message)
        {
            DependencyService.Get<lorlarix.Helper.IMessage>().ShortAlert(message);
        }
        public static void LongMessage(String message)
        {
            DependencyService.Get<lorlarix.Helper.IMessage>().LongAlert(message);
        }

        /// <summary>
        /// Calls Genel/Test with a timeout value of 5. On success the reply is stored in
        /// ActiveDateTime, and the as-cast stores null when the reply isn't a string.
        /// </summary>
        public async static Task<bool> isServerConnected()
        {
            var Controller = "Genel/Test";
            var sr = new ServiceObject<String>();
            var operation = await sr.GetData(5, Controller, null);
            if (operation.IsSucceeded)
            {
                ActiveDateTime = (operation.ReturnData as String);
            }
            return operation.IsSucceeded;
        }
        public async static Task<bool> isPrinterServerConnected()
        {
            var Controller = "Printer/Test";
            var sr = new PrinterService<String>();
            // Same test against the printer service with a timeout value of 10; nothing is stored.
            var operation = await sr.PrintData(10, Controller, null);
            return operation.IsSucceeded;
        }

        /// <summary>
        /// Returns the Base64 form of the text's UTF-8 bytes. Decrypt reverses it and throws
        /// FormatException for text that isn't valid Base64.
        /// </summary>
        public static String Encrypt(String Text)
        {
            byte[] encData_byte = System.Text.Encoding.UTF8.GetBytes(Text);
            return Convert.ToBase64String(encData_byte);
        }
        public static String Decrypt(String EncryptedText)
        {
            byte[] EndodedText = Convert.FromBase64String(EncryptedText);

            return System.Text.Encoding.UTF8.GetString(EndodedText, 0, EndodedText.Length);
        }

        /// <summary>
        /// Succeeds when the user may work outside the period, or when today lies inclusively
        /// between the company's period begin and end dates. Result carries the matching message:
        /// OK, CompanyNotFound when Company is null, or WorkingDateError.
        /// </summary>
        public static Boolean isWorkingDateCorrect(out eOperationResult<bool> Result)
        {
            using (new lorlarixLocalDB())
            {
                if (sData.ActiveUser.GeneralSettings.OutOfPeriodProcess == true)
                {
                    Result = new eOperationResult<bool>(eOperationResultType.Succeeded, "", MobileLanguages.Language.Common.lngCommon.OK);
                    return true;
                }
                else
                {
                    var c = sData.Company;
                    if (c == null)
                    {
                        Result = new eOperationResult<bool>(eOperationResultType.Failed, "", MobileLanguages.Language.Common.lngCommon.CompanyNotFound);
                        return false;
                    }
                    try
                    {
                        // DateTimeFromScreen turns a blank or unparsable period string into today,
                        // so a blank end date passes whenever today is on or after the begin date.
                        DateTime FromDate = sData.DateTimeFromScreen(c.PeriodBeginDate);
                        DateTime ToDate = sData.DateTimeFromScreen(c.PeriodEndDate);
                        DateTime Today = DateTime.Now.Date;
                        if ((Today >= FromDate) && (Today <= ToDate))
                        {
                            Result = new eOperationResult<bool>(eOperationResultType.Succeeded, "", MobileLanguages.Language.Common.lngCommon.OK);
                            return true;
                        }
                        Result = new eOperationResult<bool>(eOperationResultType.Failed, "", MobileLanguages.Language.Common.lngCommon.WorkingDateError);
                        return false;
                    }
                    catch (Exception)
                    {
                        Result = new eOperationResult<bool>(eOperationResultType.Failed, "", MobileLanguages.Language.Common.lngCommon.WorkingDateError);
                        return false;
                    }
                }
            }
        }
        /// <summary>
        /// Keeps digits, '-' and the numberFormat decimal separator, drops every other character,
        /// then parses with numberFormat. With ',' as separator, "1.234,56" becomes "1234,56" and
        /// gives 1234.56. Blank input, or text that still doesn't parse, gives 0.
        /// </summary>
        public static double convertDoubleFromString(String Value)
        {
            if (String.IsNullOrWhiteSpace(Value))
                return 0;

            var sep = numberFormat.NumberDecimalSeparator[0];
            // The scan runs from the end, so removing a character never shifts an index that is
            // still to be visited.
            for (int i = Value.Length - 1; i >= 0; i += -1)
            {
                var c = Value[i];
                if (!Char.IsDigit(c) && c != '-')
                {
                    if (sep == c)
                    {
                        var t = new StringBuilder(Value);
                        t[i] = numberFormat.NumberDecimalSeparator[0];
                        Value = t.ToString();
                    }
                    else
                    {
                        var t = new StringBuilder(Value);
                        t.Remove(i, 1);
                        Value = t.ToString();
                    }
                }
            }

            try
            {
                return Convert.ToDouble(Value, numberFormat);
            }
            catch (Exception)
            {
                return 0;
            }
        }
        /// <summary>
        /// Value.ToString() uses the current culture, and each non-digit, non-minus character is
        /// replaced with numberFormat's decimal separator so the text parses under numberFormat.
        /// The result is then formatted with stringFormat. With '.' in the current culture and ','
        /// in numberFormat, 12.5 becomes "12,5", then "12,50" for N2. Text that fails to parse
        /// returns "0".
        /// </summary>
        public static String convertStringFromDouble(String stringFormat, Double Value)
        {
            String IncomingValue = Value.ToString();
            for (int i = 0; i < IncomingValue.Length; i++)
            {
                var c = IncomingValue[i];
                if ((!Char.IsDigit(c)) && (c != '-'))
                {
                    var t = new StringBuilder(IncomingValue);
                    t[i] = numberFormat.NumberDecimalSeparator[0];
                    IncomingValue = t.ToString();
                }
            }

            try
            {
                var dec = Convert.ToDouble(IncomingValue, numberFormat);
                return dec.ToString(stringFormat, numberFormat);
            }
            catch (Exception)
            {
                return "0";
            }
        }

        /// <summary>
        /// This name is the company folder used by CompanyDBPath and TransferFile.TransferDatabase.
        /// </summary>
        public static String CompanyInfo()
        {
            if (LocalDb == null)
                return "";
            return LocalDb.SysDatabase + "_" + LocalDb.CompanyNumber + "_" + LocalDb.PeriodNumber;
        }

        /// <summary>
        /// An exception gives an empty string. With no LocalDb, CompanyInfo is empty and
        /// Path.Combine returns the local storage root itself.
        /// </summary>
        public static String CompanyDBPath()
        {
            try
            {
                return Path.Combine(FileSystem.Current.LocalStorage.Path, sData.CompanyInfo());
            }
            catch (Exception)
            {
                return "";
            }
        }
        public static String LoginDBPath()
        {
            try
            {
                return Path.Combine(FileSystem.Current.LocalStorage.Path, "LoginDB");
            }
            catch (Exception)
            {
                return "";
            }
        }
        /// <summary>
        /// Each of these five helpers builds "N" plus the digit count from the user's settings, so
        /// a CurrencyDecimal of 3 gives "N3". Without GeneralSettings, each falls back to its own
        /// fixed default.
        /// </summary>
        public static String CurrencyDecimal()
        {
            if (sData.ActiveUser.GeneralSettings == null)
                return "N4";
            return "N" + sData.ActiveUser.GeneralSettings.CurrencyDecimal.ToString();
        }
        public static String PriceDecimal()
        {
            if (sData.ActiveUser.GeneralSettings == null)
                return "N2";
            return "N" + sData.ActiveUser.GeneralSettings.PriceDecimal.ToString();
        }
        public static String TotalDecimal()
        {
            if (sData.ActiveUser.GeneralSettings == null)
                return "N2";
            return "N" + sData.ActiveUser.GeneralSettings.TotalDecimal.ToString();
        }
        public static String UnitDecimal()
        {
            if (sData.ActiveUser.GeneralSettings == null)
                return "N0";
            return "N" + sData.ActiveUser.GeneralSettings.UnitDecimal.ToString();
        }
        public static String DiscountDecimal()
        {
            if (sData.ActiveUser.GeneralSettings == null)
                return "N0";
            return "N" + sData.ActiveUser.GeneralSettings.DiscountDecimal.ToString();
        }
        /// <summary>
        /// The database form puts the year first and the screen form puts the day first; the
        /// helpers below switch between the two.
        /// </summary>
        public static String DateStringFormatForDatabase()
        {
            return "yyyy-MM-dd";
        }
        public static String DateStringFormatForScreen()
        {
            return "dd-MM-yyyy";
        }

        /// <summary>
        /// Reverses the first three dash-separated parts, turning yyyy-MM-dd into dd-MM-yyyy. Extra
        /// parts are dropped, fewer than three give an empty string, and the values themselves are
        /// not checked.
        /// </summary>
        public static String DateStringFromDatabase(String Text)
        {
            if (String.IsNullOrWhiteSpace(Text))
                return "";

            var parts = Text.Split('-');
            if (parts.Length >= 3)
                return parts[2] + "-" + parts[1] + "-" + parts[0];
            return "";
        }
        /// <summary>
        /// Same reversal as DateStringFromDatabase, used here to turn dd-MM-yyyy into yyyy-MM-dd.
        /// </summary>
        public static String DateStringForDatabase(String Text)
        {
            if (String.IsNullOrWhiteSpace(Text))
                return "";

            var parts = Text.Split('-');
            if (parts.Length >= 3)
                return parts[2] + "-" + parts[1] + "-" + parts[0];
            return "";
        }

        /// <summary>
        /// Parses dd-MM-yyyy text. Blank text, fewer than three parts, non-numeric parts or an
        /// impossible date all give today's date instead of an error.
        /// </summary>
        public static DateTime DateTimeFromScreen(String Text)
        {
            DateTime Date;
            try
            {
                if (String.IsNullOrWhiteSpace(Text))
                    Date = DateTime.Now.Date;
                else
                {
                    var parts = Text.Split('-');
                    if (parts.Length >= 3)
                        Date = new DateTime(Convert.ToInt32(parts[2]), Convert.ToInt32(parts[1]), Convert.ToInt32(parts[0]));
                    else
                        Date = DateTime.Now.Date;
                }
            }
            catch (Exception)
            {
                Date = DateTime.Now.Date;
            }
            return Date;
        }
        /// <summary>
        /// Same as DateTimeFromScreen, but the parts are read in yyyy-MM-dd order.
        /// </summary>
        public static DateTime DateTimeFromDatabase(String Text)
        {
            DateTime Date;
            try
            {
                if (String.IsNullOrWhiteSpace(Text))
                    Date = DateTime.Now.Date;
                else
                {
                    var parts = Text.Split('-');
                    if (parts.Length >= 3)
                        Date = new DateTime(Convert.ToInt32(parts[0]), Convert.ToInt32(parts[1]), Convert.ToInt32(parts[2]));
                    else
                        Date = DateTime.Now.Date;
                }
            }
            catch (Exception)
            {
                Date = DateTime.Now.Date;
            }
            return Date;
        }
        /// <summary>
        /// Type follows the order of DatePeriods: 0 today, 1 this week, 2 this month, 3 this year.
        /// Other values leave both outputs empty, and both dates use the dd-MM-yyyy screen format.
        /// </summary>
        public static void GetDateStringForReport(int Type, out String Date1, out String Date2)
        {
            var Today = DateTime.Now.Date;
            String FirstDate = "";
            String LastDate = "";

            switch (Type)
            {
                case 0:
                    FirstDate = Today.ToString(sData.DateStringFormatForScreen());
                    LastDate = Today.ToString(sData.DateStringFormatForScreen());
                    break;
                case 1:
                    // The week start follows the current culture. With Monday first on a
                    // Wednesday, sub is 3 - 1 = 2, so the range runs from two days back to four
                    // days ahead. A negative difference, such as Sunday (0) minus Monday (1),
                    // wraps to 6.
                    var firstDayOfWeek = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
                    var sub = Today.DayOfWeek - firstDayOfWeek;
                    if (sub < 0) sub += 7;
                    var softtime = Today.AddDays(-sub);
                    FirstDate = softtime.ToString(sData.DateStringFormatForScreen());
                    LastDate = softtime.AddDays(6).ToString(sData.DateStringFormatForScreen());
                    break;
                case 2:
                    var now = DateTime.Now;
                    var date1 = new DateTime(now.Year, now.Month, 1);
                    // The first day of the next month minus one day gives the last day of the
                    // month, whether it has 28 or 31 days.
                    var date2 = date1.AddMonths(1).AddDays(-1);
                    FirstDate = date1.ToString(sData.DateStringFormatForScreen());
                    LastDate = date2.ToString(sData.DateStringFormatForScreen());
                    break;
                case 3:
                    var date11 = new DateTime(DateTime.Now.Year, 1, 1);
                    FirstDate = date11.ToString(sData.DateStringFormatForScreen());
                    var date12 = new DateTime(DateTime.Now.Year, 12, 31);
                    LastDate = date12.ToString(sData.DateStringFormatForScreen());
                    break;
                default:
                    break;
            }
            Date1 = FirstDate;
            Date2 = LastDate;
        }

        /// <summary>
        /// Writes the amount in Turkish words as integer words, "/", MainPlace, "/", then decimal
        /// words, "/" and DecimalPlace. For 1150.25 the groups 001 and 150 give BİN and YÜZELLİ,
        /// and the result is BİNYÜZELLİ/MainPlace/YİRMİBEŞ/DecimalPlace.
        /// </summary>
        public static String NumberToText(double Number, String MainPlace, String DecimalPlace)
        {
            String YaziyaCevir;
            String[] yaziBir = { "", "BİR", "İKİ", "ÜÇ", "DÖRT", "BEŞ", "ALTI", "YEDİ", "SEKİZ", "DOKUZ" };
            String[] yaziIki = { "", "ON", "YİRMİ", "OTUZ", "KIRK", "ELLİ", "ALTMIŞ", "YETMİŞ", "SEKSEN", "DOKSAN" };
            String[] yaziUc = { "KATRİLYON", "TRİLYON", "MİLYAR", "MİLYON", "BİN", "" };
            int kactane = 6;
            // F2 rounds to two decimals. Replacing '.' with ',' lets the split on ',' work whether
            // the culture writes a point or a comma.
            String GelenSayi = Number.ToString("F2").Replace('.', ',');
            String IntPart = GelenSayi.Substring(0, GelenSayi.IndexOf(","));
            String DecPart = GelenSayi.Substring(GelenSayi.IndexOf(",") + 1, 2);

            int i;

            YaziyaCevir = "";

            // The integer part is padded to 18 digits and read as six groups of three. Each group
            // is paired with the scale word at the same index in yaziUc, from KATRİLYON down to
            // none.
            IntPart = IntPart.PadLeft(kactane * 3, '0');
            for (int k = 0; k <= (kactane * 3) - 1; k = k + 3)
            {
                String SetText = "";
                // The hundreds digit adds its word plus YÜZ, and BİRYÜZ is shortened to YÜZ. After
                // the tens, units and scale word are added, BİRBİN is likewise shortened to BİN.
                if (IntPart.Substring(k, 1) != "0")
                    SetText = SetText + yaziBir[Convert.ToInt32(IntPart.Substring(k, 1))] + "YÜZ";
                if (SetText == "BİRYÜZ") SetText = "YÜZ";

                SetText = SetText + yaziIki[Convert.ToInt32(IntPart.Substring(k + 1, 1))];
                SetText = SetText + yaziBir[Convert.ToInt32(IntPart.Substring(k + 2, 1))];

                if (SetText != "")
                    SetText = SetText + yaziUc[(k) / 3];
                if (SetText == "BİRBİN")
                    SetText = "BİN";

                YaziyaCevir = YaziyaCevir + SetText;
            }
            // The main unit is added only when the integer part produced words, so 0.50 gives just
            // ELLİ/DecimalPlace.
            if (YaziyaCevir != "") YaziyaCevir = YaziyaCevir + "/" + MainPlace + "/";

            // i records the length before the decimal words so the code can tell whether any were
            // added; when none were, SIFIR is written before DecimalPlace.
            i = YaziyaCevir.Length;

            if (DecPart.Substring(0, 1) != "0") YaziyaCevir = YaziyaCevir + yaziIki[Convert.ToInt32(DecPart.Substring(0, 1))];
            if (DecPart.Substring(1, 1) != "0") YaziyaCevir = YaziyaCevir + yaziBir[Convert.ToInt32(DecPart.Substring(1, 1))];

            if (YaziyaCevir.Length > i)
                YaziyaCevir = YaziyaCevir + "/" + DecimalPlace + "";
            else
                YaziyaCevir = YaziyaCevir + "SIFIR/" + DecimalPlace + "";

            return YaziyaCevir;
        }

        /// <summary>
        /// Joins the user's code and full name, today's date, the time to the millisecond, the last
        /// 10 characters of a device hash and a new Guid. The result is cut to at most 98
        /// characters, so long names can cut off part of the Guid.
        /// </summary>
        public static String GUID()
        {
            IDeviceInfo info = CrossDeviceInfo.Current;
            var DeviceId = Hash("lorlarix" + info.Id);
            // Hash always returns 35 characters ("LP-" plus 32 hex digits), so this keeps the last
            // 10 hex digits.
            if (!String.IsNullOrWhiteSpace(DeviceId) && DeviceId.Length > 10)
                DeviceId = DeviceId.Substring(DeviceId.Length - 10, 10);

            var Result = sData.ActiveUser.SysUser.Code +
                         "_" +
                         sData.ActiveUser.SysUser.Name +
                         " " +
                         sData.ActiveUser.SysUser.Surname +
                         " _ " +
                         DateTime.Now.Date.ToString("ddMMyyyy") +
                         "-" +
                         DateTime.Now.ToString("HH:mm:ss") +
                         ":" +
                         DateTime.Now.Millisecond.ToString() +
                         "-D:" +
                         DeviceId +
                         "-" +
                         Guid.NewGuid().ToString();

            if (Result.Length > 98)
                return Result.Substring(0, 98);
            return Result;
        }

        /// <summary>
        /// MD5 of the ASCII bytes of Value, written as 32 upper-case hex digits after "LP-".
        /// ASCIIEncoding turns non-ASCII characters into '?' before hashing.
        /// </summary>
        public static string Hash(string Value)
        {
            var md5Hasher = System.Security.Cryptography.MD5.Create();
            var encoder = new System.Text.ASCIIEncoding();
            var sb = new StringBuilder();

            var hashedDataBytes = md5Hasher.ComputeHash(encoder.GetBytes(Value));
            for (int i = 0; i < hashedDataBytes.Length; i++)
            {
                sb.Append(hashedDataBytes[i].ToString("X2"));
            }

            return "LP-" + sb.ToString();
        }
        /// <summary>
        /// Produces the initials of the name and surname, then -ddMMyy-, then the time as hh:mm on
        /// a 12-hour clock. Name and Surname must not be null.
        /// </summary>
        public static String DocumentNumber()
        {
            var U = sData.ActiveUser;
            var version = "";

            if (U.SysUser.Name.Length > 0)
                version += U.SysUser.Name.Substring(0, 1);
            if (U.SysUser.Surname.Length > 0)
                version += U.SysUser.Surname.Substring(0, 1);
            version = version +
                      "-" +
                      DateTime.Now.Date.ToString("ddMMyy") +
                      "-" +
                      DateTime.Now.ToString("hh:mm");
            return version;
        }
        /// <summary>
        /// As async void, this can't be awaited, and the indicator changes about 50 ms after the
        /// call returns; hideIndicator behaves the same way.
        /// </summary>
        public async static void showIndicator(SfBusyIndicator indicator)
        {
            if (indicator != null)
            {
                await Task.Delay(50);
                indicator.IsVisible = true;
                indicator.IsBusy = true;
            }
        }
        public async static void hideIndicator(SfBusyIndicator indicator)
        {
            if (indicator != null)
            {
                await Task.Delay(50);
                indicator.IsVisible = false;
                indicator.IsBusy = false;
            }
        }
        /// <summary>
        /// Builds a new ActiveFiche from the fiche's ID, customer codes and warehouse, plus TRCODE,
        /// direction and source from p. A CustomerID of 0 in p falls back to the fiche's own
        /// customer. An exception is shown as a long message and leaves ActiveFiche unchanged.
        /// </summary>
        public static void SetActiveFiche(eTempFiche Fiche, eTempFicheParameters p)
        {
            try
            {
                var FICHEUPD = new eActiveFiche()
                {
                    FicheID = Fiche.ID,
                    TRCODE = p.TRCODE,
                    InputOutput = p.InputOutput,
                    Source = p.FicheSource,
                    CustomerID = (p.CustomerID == 0 ? Fiche.CUSTOMER_ID : p.CustomerID),
                    CustomerCode = Fiche.CUSTOMERCODE,
                    CustomerSpecode = Fiche.CUSTOMERSPECODE,
                    WarehouseNR=Fiche.WAREHOUSE_NUMBER
                };
                ActiveFiche = FICHEUPD;
            }
            catch (Exception ex)
            {
                LongMessage(ex.ToString());
            }
        }
        /// <summary>
        /// In the stock variant, Source takes TRCODE, CustomerID comes only from p, and the
        /// warehouse is MAIN_WAREHOUSE_NUMBER; exceptions are not caught here.
        /// </summary>
        public static void SetStockActiveFiche(Model.lorlarixProcess.Stock.eTempStockFiche Fiche, eTempFicheParameters p)
        {
            var FICHEUPD = new eActiveFiche()
            {
                FicheID = Fiche.ID,
                TRCODE = p.TRCODE,
                InputOutput = p.InputOutput,
                Source = p.TRCODE,
                CustomerID = p.CustomerID,
                CustomerCode = Fiche.CUSTOMERCODE,
                WarehouseNR = Fiche.MAIN_WAREHOUSE_NUMBER
            };
            ActiveFiche = FICHEUPD;
        }
        /// <summary>
        /// Removes each page whose ToString() text, which by default is its full type name, matches
        /// an entry in PageNames. The stack is copied to a list first so removals don't disturb the
        /// loop, and any exception is ignored.
        /// </summary>
        public static void RemoveNavigationPage(INavigation Navigation, List<string> PageNames)
        {
            try
            {
                var navigation = Navigation;
                var Pages = navigation.NavigationStack.ToList();
                for (int i = 0; i < Pages.Count; i++)
                {
                    var PageName = Pages[i].ToString();
                    var x = PageNames.FirstOrDefault(c => c == PageName);
                    if (!string.IsNullOrWhiteSpace(x))
                        navigation.RemovePage(Pages[i]);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Each label's index in this list is the Type value that GetDateStringForReport expects.
        /// </summary>
        public static List<String> DatePeriods()
        {
            return new List<String>() { MobileLanguages.Language.Common.lngCommon.Today,
                                        MobileLanguages.Language.Common.lngCommon.ThisWeek,
                                        MobileLanguages.Language.Common.lngCommon.ThisMonth,
                                        MobileLanguages.Language.Common.lngCommon.ThisYear};
        }

        /// <summary>
        /// Upper-cases the first character and lower-cases the rest with current-culture rules;
        /// blank input returns an empty string.
        /// </summary>
        public static String ToTitleCase(String Text)
        {
            if (String.IsNullOrWhiteSpace(Text))
                return "";
            return Text.Substring(0, 1).ToUpper() + Text.Substring(1).ToLower();
        }

        /// <summary>
        /// Requires 10 digits. Each of the first nine digits d at index i gives v = (d + 9 - i) %
        /// 10, then v * 2^(9 - i) % 9, with 9 used when that is 0 but v isn't. The last digit must
        /// equal (10 - sum % 10) % 10. A leading 0, for example, gives v = 9 and 9 * 512 % 9 = 0,
        /// so it counts as 9. Non-digits throw in int.Parse and return false.
        /// </summary>
        public static Boolean isCorrectTaxNumber(String TaxNR)
        {
            try
            {
                if (String.IsNullOrWhiteSpace(TaxNR) || TaxNR.Length != 10)
                    return false;
                int[] V = new int[9];
                int[] Vr = new int[9];

                for (int i = 0; i < 9; i++)
                {
                    V[i] = (int.Parse(TaxNR[i].ToString()) + 9 - i) % 10;
                    Vr[i] = (V[i] * (int)Math.Pow(2, (9 - i)) % 9);
                    if ((V[i] != 0) && (Vr[i] == 0))
                        Vr[i] = 9;
                }
                var Sum = Vr.Sum();

                int LastDigit = (10 - Sum % 10) % 10;
                if (LastDigit != int.Parse(TaxNR[9].ToString()))
                    return false;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Requires 11 digits not starting with 0. The 10th digit must be (7 × (d1+d3+d5+d7+d9) −
        /// (d2+d4+d6+d8)) mod 10, kept non-negative, and the 11th must be the sum of the first ten
        /// mod 10. For 10000000078, 7 × 1 − 0 = 7 and 1 + 7 = 8, so it passes; non-digits throw and
        /// return false.
        /// </summary>
        public static Boolean isCorrectTCKNumber(string TckNO)
        {
            try
            {
                if (String.IsNullOrWhiteSpace(TckNO))
                    return false;
                if (TckNO.Length != 11)
                    return false;

                int[] _kontrolString = new int[11];
                int hane1Kontrol = 0;
                int _toplamlar = 0;
                int _t1;
                int _t2;

                if (TckNO.Substring(0, 1) != "0")
                {
                    // The sums are recomputed on every pass, and only the values from the last
                    // pass, with all digits read, are compared.
                    for (int i = 0; i < TckNO.Length; i++)
                    {
                        _kontrolString[i] = int.Parse(TckNO.Substring(i, 1));
                        _t1 = ((_kontrolString[0] + _kontrolString[2] + _kontrolString[4] + _kontrolString[6] + _kontrolString[8]) * 7);
                        _t2 = (_kontrolString[1] + _kontrolString[3] + _kontrolString[5] + _kontrolString[7]);
                        hane1Kontrol = ((_t1 - _t2) % 10 + 10) % 10;
                        _toplamlar = (_kontrolString[0] + _kontrolString[1] + _kontrolString[2] + _kontrolString[3] + _kontrolString[4] + _kontrolString[5] + _kontrolString[6] + _kontrolString[7] + _kontrolString[8] + _kontrolString[9]) % 10;
                    }
                    if (int.Parse(TckNO.Substring(9, 1)) == hane1Kontrol && int.Parse(TckNO.Substring(10, 1)) == _toplamlar)
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the embedded resource named PriroVik.sounds. plus filename, or null when the
        /// assembly has no such resource.
        /// </summary>
        public static System.IO.Stream GetStreamFromFile(string filename)
        {
            var assembly = typeof(App).GetTypeInfo().Assembly;
            return assembly.GetManifestResourceStream("PriroVik.sounds." + filename);
        }

        #region Biçimlendirme (Converter'lar)
        public static bool isDouble(object Value)
        {
            return Value is double;
        }
        /// <summary>
        /// Uses the user's total-decimal format, or N2 when no user is set. The result is prefixed
        /// with Caption and " : " unless Caption is blank.
        /// </summary>
        public static String stringFormat(String Caption, double Value)
        {
            return stringFormat(Caption, Value, ActiveUser == null ? "N2" : TotalDecimal());
        }
        public static String stringFormat(String Caption, double Value, String Format)
        {
            String Text = convertStringFromDouble(Format, Value);
            return String.IsNullOrWhiteSpace(Caption) ? Text : Caption + " : " + Text;
        }
        #endregion

        #region Durum Kodları
        /// <summary>
        /// Gönderilmemiş / gönderilmiş kayıt durumu (STATUS)
        /// </summary>
        public const int Unsent = 1;
        /// <summary>
        /// Together with TransferStatus.Saved (3), the STATUS values defined here are 1, 2 and 3.
        /// </summary>
        public const int Sent = 2;

        /// <summary>
        /// Ambar fişi türleri (TRCODE)
        /// </summary>
        public enum Processcode
        {
            StockDispatch = 25,
            StockVirtualTotal = 50
        }

        /// <summary>
        /// LoginSettings.UsageType
        /// </summary>
        public enum UsageType
        {
            Online = 0,
            Offline = 1,
            Hybrid = 2
        }

        /// <summary>
        /// Fişin aktarım durumu (STATUS): servise kaydedildi
        /// </summary>
        public enum TransferStatus
        {
            Saved = 3
        }
        #endregion
    }
}
