// The PriroVik service replacement: its data folder, made from seed.json on first start, kept in .db3 files in the app's own schema.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Newtonsoft.Json;
using SQLite;
using PriroVik.EntityMain.Bank.BankCard;
using PriroVik.EntityMain.Cash.CashCard;
using PriroVik.EntityMain.Common.Branch;
using PriroVik.EntityMain.Common.Company;
using PriroVik.EntityMain.Common.Department;
using PriroVik.EntityMain.Common.Factory;
using PriroVik.EntityMain.Common.Licence;
using PriroVik.EntityMain.Common.PayPlan;
using PriroVik.EntityMain.Common.Project;
using PriroVik.EntityMain.Common.Specodes;
using PriroVik.EntityMain.Common.TradingGroup;
using PriroVik.EntityMain.Common.Transporter;
using PriroVik.EntityMain.Common.Warehouse;
using PriroVik.EntityMain.Currency;
using PriroVik.EntityMain.Customer.CARD;
using PriroVik.EntityMain.Invoice;
using PriroVik.EntityMain.Order;
using PriroVik.EntityMain.Printer.Objects.Bluetooth;
using PriroVik.EntityMain.Printer.Objects.Local;
using PriroVik.EntityMain.Root_VisitEntity.Visit;
using PriroVik.EntityMain.SalesCondition;
using PriroVik.EntityMain.Stock;
using PriroVik.EntityMain.User;
using PriroVik.EntityMain.Waybill;
using PriroVik.Worker.GPS;
using eCurrencyRate = PriroVik.Model.Currency.eCurrencyRate;
using eRoot = PriroVik.Model.Rota.eRoot;

namespace PriroVikService
{
    /// <summary>
    /// The service's rows. Layout of the data folder:
    ///   Service.db3                  companies (eCompanyInfo), users (eSysUsers), the device licence register (eDeviceLicence, eLicenceInfo: empty)
    ///   {SysDatabase}_{Nr}_{Period}/ one folder a company, named as the app names its own (sData.CompanyInfo):
    ///       lorlarix.db3  users, user-in-company (eUser, XML content), authorisations, general settings, companies
    ///       General.db3, Stock.db3, Customer.db3, Cash.db3, Bank.db3, Currency.db3, Rota.db3: the master data
    /// </summary>
    public partial class Store
    {
        public const string ServiceFile = "Service.db3";
        public static readonly string[] Modules = { "lorlarix", "General", "Stock", "Customer", "Currency", "Bank", "Cash", "Rota" };

        private readonly object _lock = new object();

        public string DataFolder { get; }

        public Store(string dataFolder)
        {
            DataFolder = Path.GetFullPath(dataFolder);
        }

        public SQLiteConnection OpenService()
        {
            return LocalSchema.Open(Path.Combine(DataFolder, ServiceFile));
        }

        public static string FolderName(eCompanyInfo c)
        {
            return c.SysDatabase + "_" + c.CompanyNumber + "_" + c.PeriodNumber;
        }

        public string CompanyFolder(eCompanyInfo c)
        {
            return Path.Combine(DataFolder, FolderName(c));
        }

        public SQLiteConnection OpenCompany(eCompanyInfo c, string module)
        {
            return LocalSchema.Open(Path.Combine(CompanyFolder(c), module + ".db3"));
        }

        #region Seed

        /// <summary>Makes the data folder from the seed file when it holds no data yet.</summary>
        public void EnsureCreated(string seedJson)
        {
            lock (_lock)
            {
                if (File.Exists(Path.Combine(DataFolder, ServiceFile)))
                    return;
                Directory.CreateDirectory(DataFolder);
                var seed = JsonConvert.DeserializeObject<SeedFile>(seedJson);
                var tmp = Path.Combine(DataFolder, ServiceFile + ".new");
                if (File.Exists(tmp))
                    File.Delete(tmp);

                var companies = seed.Companies.Select(s => s.Company).ToList();
                var sysUsers = seed.Users.Select(ToSysUser).ToList();

                foreach (var sc in seed.Companies)
                    WriteCompany(seed, sc, companies, sysUsers);

                using (var db = LocalSchema.Open(tmp))
                {
                    LocalSchema.Write(db, companies);
                    LocalSchema.Write(db, sysUsers);
                    // the licence register: no record (no device is approved, no licence is held)
                    LocalSchema.Create<eDeviceLicence>(db);
                    LocalSchema.Create<eLicenceInfo>(db);
                }
                File.Move(tmp, Path.Combine(DataFolder, ServiceFile));
            }
        }

        /// <summary>The sign-in card as the app keeps it (the password as sData.Encrypt makes it).</summary>
        private static eSysUsers ToSysUser(SeedUser u)
        {
            return new eSysUsers
            {
                ID = u.ID,
                Code = u.Code ?? "",
                UserPassword = Encrypt(u.Password ?? ""),
                Name = u.Name ?? "",
                Surname = u.Surname ?? "",
                Email = u.Email ?? "",
                Mobile_Phone = u.Mobile_Phone ?? "",
                isActive = u.isActive,
                isMobileUser = true,
                ActiveCompany = u.DefaultCompany,
            };
        }

        public static string Encrypt(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }

        private void WriteCompany(SeedFile seed, SeedCompany sc, List<eCompanyInfo> companies, List<eSysUsers> sysUsers)
        {
            var c = sc.Company;
            var folder = CompanyFolder(c);
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
            Directory.CreateDirectory(folder);
            var settings = sc.GeneralSettings ?? new eGeneralSettings();
            settings.Content = null;

            using (var db = OpenCompany(c, "lorlarix"))
            {
                var users = new List<eUser>();
                var auths = new List<eAuthorization>();
                foreach (var u in seed.Users)
                {
                    var uc = u.Companies.FirstOrDefault(x => x.CompanyID == c.ID);
                    if (uc == null)
                        continue;
                    var sys = sysUsers.First(s => s.ID == u.ID);
                    var user = MakeUser(sys, uc, sc, seed);
                    users.Add(new eUser { UserID = sys.ID, CompanyID = c.ID, UserContent = ToXml(user), SysUser = null, UserDetail = null, AuthorizationDetail = null, GeneralSettings = null, UpdateControl = null });
                    if (user.AuthorizationDetail != null && auths.All(a => a.AuthCode != user.AuthorizationDetail.AuthCode))
                        auths.Add(user.AuthorizationDetail);
                }
                foreach (var a in auths)
                    a.AuthContent = ToXml(a);
                var s = Clone(settings);
                s.Content = ToXml(settings);

                LocalSchema.Write(db, sysUsers.Where(x => seed.Users.First(u => u.ID == x.ID).Companies.Any(k => k.CompanyID == c.ID)).ToList());
                LocalSchema.Write(db, users);
                LocalSchema.Write(db, auths);
                LocalSchema.Write(db, new List<eGeneralSettings> { s });
                LocalSchema.Write(db, companies);
                // no licence record here either
                LocalSchema.Create<eDeviceLicence>(db);
                LocalSchema.Create<eLicenceInfo>(db);
                LocalSchema.Write(db, sc.Printers);
                LocalSchema.Write(db, sc.Designs);
                LocalSchema.Write(db, sc.BluetoothDesigns);
                // the advanced visit's custom fields: each row's Content is the definition as XML (lorlarixLocalDB.GetAdvancedVisitDefinition reads it)
                foreach (var d in sc.AdvancedVisitDefinitions)
                    d.Content = ToXml(d);
                LocalSchema.Write(db, sc.AdvancedVisitDefinitions);
            }

            using (var db = OpenCompany(c, "General"))
            {
                LocalSchema.Write(db, sc.Salesmen);
                LocalSchema.Write(db, sc.Branches);
                LocalSchema.Write(db, sc.Factories);
                LocalSchema.Write(db, sc.Departments);
                LocalSchema.Write(db, sc.Warehouses);
                LocalSchema.Write(db, sc.InvoiceTypes);
                LocalSchema.Write(db, sc.WaybillTypes);
                LocalSchema.Write(db, sc.OrderTypes);
                LocalSchema.Write(db, sc.PayPlans);
                LocalSchema.Write(db, sc.StockGroups);
                LocalSchema.Write(db, sc.UnitSets);
                LocalSchema.Write(db, sc.VisitTypes);
                LocalSchema.Write(db, sc.VisitStatuses);
                LocalSchema.Write(db, sc.Projects);
                LocalSchema.Write(db, sc.Transporters);
                LocalSchema.Write(db, sc.TradingGroups);
                LocalSchema.Write(db, sc.VisitDepartments);
                LocalSchema.Write(db, sc.VisitCustomerTypes);
                // the cities' points, which place a customer with no point of its own (CustomerNearMe)
                LocalSchema.Write(db, new wGpsOfCities().GetList());
                LocalSchema.Create<eCustomerLastPrice>(db);
                // the app also reads stock cards, units and barcodes through General.db3 (GeneralLocalDB, StockLocalDB.barcode)
                LocalSchema.Write(db, sc.StockCards);
                LocalSchema.Write(db, sc.StockUnits);
                LocalSchema.Write(db, sc.StockBarcodes);
                LocalSchema.Write(db, sc.ServiceCards);
            }

            using (var db = OpenCompany(c, "Stock"))
            {
                LocalSchema.Write(db, sc.StockCards);
                LocalSchema.Write(db, sc.StockUnits);
                LocalSchema.Write(db, sc.StockPrices);
                LocalSchema.Write(db, sc.StockBarcodes);
                LocalSchema.Write(db, sc.StockBalances);
                LocalSchema.Create<eStockDefinedArea>(db);
                LocalSchema.Create<ePackageCard>(db);
                LocalSchema.Create<eSalesCondition>(db);
                LocalSchema.Write(db, sc.StockVariants);
                LocalSchema.Write(db, sc.StockSerials);
                LocalSchema.Create<eStockVariantDetail>(db);
                LocalSchema.Create<eCustomerLastPrice>(db);
            }

            using (var db = OpenCompany(c, "Customer"))
            {
                LocalSchema.Write(db, sc.Customers);
                LocalSchema.Write(db, sc.CustomerAddresses);
                LocalSchema.Write(db, sc.CustomerBalances);
                LocalSchema.Write(db, sc.Specodes);
                LocalSchema.Write(db, sc.Prepayments);
            }

            using (var db = OpenCompany(c, "Cash"))
                LocalSchema.Write(db, sc.CashCards);
            using (var db = OpenCompany(c, "Bank"))
                LocalSchema.Write(db, sc.BankCards);
            using (var db = OpenCompany(c, "Currency"))
            {
                LocalSchema.Write(db, sc.Currencies);
                LocalSchema.Write(db, sc.CurrencyRates);
            }
            using (var db = OpenCompany(c, "Rota"))
            {
                foreach (var r in sc.Route)
                {
                    r.CompanyID = c.ID;
                    r.RootDate = r.RootDate ?? "";
                }
                LocalSchema.Write(db, sc.Route);
            }
            using (var db = OpenCompany(c, "Picture"))
                LocalSchema.Write(db, sc.StockPictures);
            using (var db = OpenCompany(c, "Campaign"))
                LocalSchema.Write(db, sc.Campaigns);
        }

        /// <summary>The user as the app reads it at login (eUser: SysUser, UserDetail, AuthorizationDetail, GeneralSettings).</summary>
        private static eUser MakeUser(eSysUsers sys, SeedUserCompany uc, SeedCompany sc, SeedFile seed)
        {
            var user = new eUser();
            user.CompanyID = sc.Company.ID;
            user.UserID = sys.ID;
            user.SysUser = Clone(sys);
            user.SysUser.UserPassword = "";
            user.SysUser.ActiveCompany = sc.Company.ID;
            user.SysUser.CompanyName = sc.Company.CompanyName;

            var d = user.UserDetail;
            d.Company = Clone(sc.Company);
            d.Branch = sc.Branches.FirstOrDefault(b => b.NR == uc.BranchNr) ?? new eBranch();
            d.Factory = sc.Factories.FirstOrDefault(b => b.NR == uc.FactoryNr) ?? new eFactory();
            d.Department = sc.Departments.FirstOrDefault(b => b.NR == uc.DepartmentNr) ?? new eDepartment();
            d.Warehouse = sc.Warehouses.FirstOrDefault(b => b.NR == uc.WarehouseNr) ?? new eWareHouse();
            d.Salesman = sc.Salesmen.FirstOrDefault(s => s.CODE == uc.SalesmanCode) ?? new eSalesman();
            d.CashCodes = uc.CashCodes ?? "";
            d.BankCodes = uc.BankCodes ?? "";
            d.Reports = uc.Reports ?? "";
            d.PrinterSection = string.IsNullOrWhiteSpace(uc.PrinterSection) ? "1" : uc.PrinterSection;
            d.ServerVersion = Server.Version;

            var auth = seed.Authorizations.FirstOrDefault(a => a.AuthCode == uc.AuthCode);
            user.AuthorizationDetail = auth == null ? null : Clone(auth);
            if (user.AuthorizationDetail != null)
                user.AuthorizationDetail.AuthContent = null;
            user.GeneralSettings = Clone(sc.GeneralSettings ?? new eGeneralSettings());
            user.GeneralSettings.Content = null;
            user.UserContent = null;
            return user;
        }

        #endregion

        #region Reading

        public List<eCompanyInfo> Companies()
        {
            lock (_lock)
                using (var db = OpenService())
                    return LocalSchema.Read<eCompanyInfo>(db);
        }

        public eSysUsers FindUser(string code, string password)
        {
            var pwd = Encrypt(password ?? "");
            lock (_lock)
                using (var db = OpenService())
                    return LocalSchema.Read<eSysUsers>(db).FirstOrDefault(u => u.Code == code && u.UserPassword == pwd && u.isActive);
        }

        /// <summary>Whether the user (by code) may use the company.</summary>
        public bool UserAllowed(string code, eCompanyInfo company)
        {
            eSysUsers sys;
            lock (_lock)
                using (var db = OpenService())
                    sys = LocalSchema.Read<eSysUsers>(db).FirstOrDefault(u => u.Code == code && u.isActive);
            if (sys == null)
                return false;
            var file = Path.Combine(CompanyFolder(company), "lorlarix.db3");
            if (!File.Exists(file))
                return false;
            lock (_lock)
                using (var db = LocalSchema.Open(file))
                    return LocalSchema.Read<eUser>(db).Any(u => u.UserID == sys.ID && u.CompanyID == company.ID);
        }

        public List<eDeviceLicence> DeviceLicences()
        {
            lock (_lock)
                using (var db = OpenService())
                    return LocalSchema.Read<eDeviceLicence>(db);
        }

        /// <summary>The user in the company, with authorisation and general settings, as kept in the company's lorlarix.db3.</summary>
        public eUser UserInCompany(eSysUsers sys, eCompanyInfo company)
        {
            var file = Path.Combine(CompanyFolder(company), "lorlarix.db3");
            if (!File.Exists(file))
                return null;
            lock (_lock)
                using (var db = LocalSchema.Open(file))
                {
                    var row = LocalSchema.Read<eUser>(db).FirstOrDefault(u => u.UserID == sys.ID && u.CompanyID == company.ID);
                    if (row == null || row.UserContent == null)
                        return null;
                    var user = FromXml<eUser>(row.UserContent);
                    if (user == null)
                        return null;
                    var settings = LocalSchema.Read<eGeneralSettings>(db).FirstOrDefault();
                    if (settings != null && settings.Content != null)
                        user.GeneralSettings = FromXml<eGeneralSettings>(settings.Content);
                    var code = user.AuthorizationDetail == null ? null : user.AuthorizationDetail.AuthCode;
                    var auth = LocalSchema.Read<eAuthorization>(db).FirstOrDefault(a => a.AuthCode == code);
                    user.AuthorizationDetail = auth != null && auth.AuthContent != null ? FromXml<eAuthorization>(auth.AuthContent) : null;
                    return user;
                }
        }

        /// <summary>
        /// The module's .db3 file for the device, as the app reads it: a copy of the company's file, where the
        /// daily route and the standing currency rates are dated for today, and the company list is the user's.
        /// </summary>
        public byte[] ModuleFile(eCompanyInfo company, string module, DateTime today, string userCode)
        {
            var allowed = module == "lorlarix" ? Companies().Where(c => UserAllowed(userCode, c)).Select(c => c.ID).ToList() : null;
            var file = Path.Combine(CompanyFolder(company), module + ".db3");
            if (!File.Exists(file))
                return null;
            var tmp = Path.Combine(DataFolder, "tmp", Guid.NewGuid().ToString("N") + ".db3");
            Directory.CreateDirectory(Path.GetDirectoryName(tmp));
            try
            {
                lock (_lock)
                {
                    using (var src = LocalSchema.Open(file))
                        src.Backup(tmp);
                }
                using (var db = LocalSchema.Open(tmp))
                {
                    var day = today.ToString("yyyy-MM-dd");
                    if (module == "Rota")
                    {
                        var daily = LocalSchema.Read<eRoot>(db).Where(r => string.IsNullOrEmpty(r.RootDate)).ToList();
                        var written = LocalSchema.Read<eRoot>(db).Where(r => !string.IsNullOrEmpty(r.RootDate)).Select(r => r.UserCode + "|" + r.RootDate).ToList(); // days already written down (a visited stop)
                        db.Execute("delete from \"eRoot\" where RootDate is null or RootDate = ''");
                        var dated = new List<eRoot>();
                        for (int i = 0; i < 7; i++)
                            foreach (var r in daily)
                            {
                                if (written.Contains(r.UserCode + "|" + today.AddDays(i).ToString("yyyy-MM-dd")))
                                    continue;
                                var x = Clone(r);
                                x.ID = 0;
                                x.RootDate = today.AddDays(i).ToString("yyyy-MM-dd");
                                dated.Add(x);
                            }
                        db.InsertAll(dated);
                    }
                    else if (module == "lorlarix")
                    {
                        // the companies this user may change to (ChangeCompany lists them)
                        db.Execute("delete from \"eCompanyInfo\" where ID not in (" + string.Join(",", allowed.Select(i => i.ToString()).DefaultIfEmpty("0")) + ")");
                    }
                    else if (module == "Stock")
                        AddStockTotals(db);
                    else if (module == "General")
                        WriteLastPrices(company, db);
                    else if (module == "Currency")
                    {
                        var rates = LocalSchema.Read<eCurrencyRate>(db);
                        var standing = rates.Where(r => string.IsNullOrEmpty(r.CURDATE)).ToList();
                        db.Execute("delete from \"eCurrencyRate\" where CURDATE is null or CURDATE = ''");
                        foreach (var r in standing)
                        {
                            if (rates.Any(x => x.CURNUMBER == r.CURNUMBER && x.CURDATE == day))
                                continue;
                            var x2 = Clone(r);
                            x2.ID = 0;
                            x2.CURDATE = day;
                            db.Insert(x2);
                        }
                    }
                }
                return File.ReadAllBytes(tmp);
            }
            finally
            {
                try { File.Delete(tmp); } catch (Exception) { }
            }
        }

        #endregion

        #region Helpers

        public static T Clone<T>(T obj)
        {
            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(obj));
        }

        /// <summary>XML bytes as the app's XMLHelper reads them (XmlSerializer).</summary>
        public static byte[] ToXml<T>(T obj)
        {
            var serializer = new XmlSerializer(typeof(T));
            using (var ms = new MemoryStream())
            {
                serializer.Serialize(ms, obj);
                return ms.ToArray();
            }
        }

        public static T FromXml<T>(byte[] data)
        {
            var serializer = new XmlSerializer(typeof(T));
            using (var ms = new MemoryStream(data))
                return (T)serializer.Deserialize(ms);
        }

        #endregion
    }
}
