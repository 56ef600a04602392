/*
 * Supplies localized report titles and labels as static string properties, each of which picks its
 * text from the language most recently passed to a constructor. Creating an instance stores its
 * language argument in a static property that every getter reads, so a constructor call has to
 * come before the reads; until then the getters answer for the enum's zero value. Each getter
 * re-runs its switch on every read, covering TURKISH, ENGLISH, ARABIC, GERMANY and SORANI, and
 * falls back to the same text as the ENGLISH case for any other value. Nothing is cached, so
 * changing the language changes every later read at once.
 */
namespace MobileLanguages.Language.Report
{
    /// <summary>
    /// Derives from LanguageBase and passes the chosen language to it. Every title here is a static
    /// property, so callers must read them through the class name rather than through an instance;
    /// the instance is useful only for what its constructor does, which is to set the shared
    /// language.
    /// </summary>
    public class lngReportHeader : LanguageBase
    {

        /// <summary>
        /// Static, so one value is shared by all instances and by every getter in the class, and
        /// each constructor call overwrites it, with the last call winning. Before any instance
        /// exists it holds default(Languages), the enum value whose underlying number is zero, and
        /// the getters answer for that value. It is protected, so derived classes can also assign
        /// it and so change the text that every caller sees.
        /// </summary>
        protected static Languages SelectedLanguage { get; set; }

        /// <summary>
        /// Takes the language in which the titles should appear. Two places receive it: base(LNG)
        /// hands it up to LanguageBase, and the body copies it into the static property that drives
        /// the getters.
        /// </summary>
        public lngReportHeader(Languages LNG)
            : base(LNG)
        {
            // This assignment is what makes the getters localize. For example, constructing an
            // instance with TURKISH and then another with ARABIC switches every title to the
            // ARABIC literals for all callers, including code that still holds the first instance.
            SelectedLanguage = LNG;
        }


        /// <summary>
        /// Title for the debit/credit summary report. Like every property in this class it has only
        /// a getter and no backing field, so the text cannot be set from outside; changing a
        /// translation means editing the literal in the matching case.
        /// </summary>
        public static string DebitCreditReport
        {
            // The getter is evaluated again on each read. A caller that stored the returned string
            // earlier keeps the old text after the language changes, while a fresh read gets the
            // text for the new language.
            get
            {
                // The switch reads SelectedLanguage at the moment of the call. Each case returns
                // directly, so no case falls through into the next, and the order of the labels
                // does not change the result.
                switch (SelectedLanguage)
                {
                    // Worked case: after the constructor runs with Languages.TURKISH,
                    // SelectedLanguage equals TURKISH, this label matches, and the getter returns
                    // the literal below without checking any later case.
                    case Languages.TURKISH:
                        return "BORÇ / ALACAK DURUM RAPORU";

                    case Languages.ENGLISH:
                        return "DEBT/CREDIT SUMMARY REPORT";

                    case Languages.ARABIC:
                        return "تقرير ملخص الدين / الائتمان";

                    // The GERMANY branch returns the same literal as ENGLISH and default, and this
                    // is so for every property in the class. An edit to the English wording
                    // therefore has to be repeated in all three returns to keep them matching.
                    case Languages.GERMANY:
                        return "DEBT/CREDIT SUMMARY REPORT";
                    case Languages.SORANI:
                        return "راپۆرتی دۆخی قەرز/ وەرگرتنەوە";

                    // Reached for any value that matches none of the five labels, such as one cast
                    // from an integer that is not among them. The result is the English title, and
                    // because every branch returns a literal, the getter never yields null.
                    default:
                        return "DEBT/CREDIT SUMMARY REPORT";

                }
            }
        }

        /// <summary>
        /// Title for the account statement. DetailedAccountStatement below is a separate property
        /// with its own literals, so editing one leaves the other unchanged.
        /// </summary>
        public static string AccountStatement
        {
            get
            {
                // Same selection as the other getters: five named cases and a default, each
                // returning a fixed literal and none of them reading any other state.
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "CARİ HESAP EKSTRESİ";

                    case Languages.ENGLISH:
                        return "ACCOUNT STATEMENT";

                    case Languages.ARABIC:
                        return "كشف حساب";

                    case Languages.GERMANY:
                        return "ACCOUNT STATEMENT";
                    case Languages.SORANI:
                        return "كەشفی هەژمار";

                    default:
                        return "ACCOUNT STATEMENT";

                }
            }
        }

        /// <summary>
        /// Title for the detailed form of the account statement. In every language its text differs
        /// from AccountStatement's, so screens can use the two titles side by side without
        /// confusing them.
        /// </summary>
        public static string DetailedAccountStatement
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "DETAYLI CARİ HESAP EKSTRESİ";
                    case Languages.ENGLISH:
                        return "DETAILED ACCOUNT STATEMENT";
                    case Languages.ARABIC:
                        return "بيان حساب مفصل";
                    case Languages.GERMANY:
                        return "DETAILED ACCOUNT STATEMENT";
                    case Languages.SORANI:
                        return "کەشفی هەژماری جاری بە وردەکاری";
                    default:
                        return "DETAILED ACCOUNT STATEMENT";
                }
            }
        }

        /// <summary>
        /// One-word heading for orders. SalesOrders, PurchaseOrders and the pending-order
        /// properties further down have independent literals, so a change here does not carry over
        /// to them.
        /// </summary>
        public static string Orders
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "SİPARİŞLER";
                    case Languages.ENGLISH:
                        return "ORDERS";
                    case Languages.ARABIC:
                        return "أوامر";
                    case Languages.GERMANY:
                        return "ORDERS";
                    case Languages.SORANI:
                        return "ئۆردەر";
                    default:
                        return "ORDERS";
                }
            }
        }

        /// <summary>
        /// Heading for invoices. SalesInvoices and PurchaseInvoices further down return their own
        /// texts rather than building on this one.
        /// </summary>
        public static string Invoices
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "FATURALAR";
                    case Languages.ENGLISH:
                        return "INVOICES";
                    case Languages.ARABIC:
                        return "الفواتير";
                    case Languages.GERMANY:
                        return "INVOICES";
                    case Languages.SORANI:
                        return "فاتورەکان";
                    default:
                        return "INVOICES";
                }
            }
        }

        /// <summary>
        /// Heading for dispatches. The returned text is a fixed literal and nothing normalizes it,
        /// so any code that compares a title against text must use exactly the literal for the
        /// active language.
        /// </summary>
        public static string Dispatchs
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "İRSALİYELER";
                    case Languages.ENGLISH:
                        return "DISPATCHS";
                    case Languages.ARABIC:
                        return "إيفاد";
                    case Languages.GERMANY:
                        return "DISPATCHS";
                    case Languages.SORANI:
                        return "نێردراوەکان";
                    default:
                        return "DISPATCHS";
                }
            }
        }

        /// <summary>
        /// Title for the transaction list. Its ENGLISH, ARABIC, GERMANY and default literals are
        /// identical to those of StockTransactionList further down, so the two titles differ only
        /// in the TURKISH and SORANI cases.
        /// </summary>
        public static string TransactionList
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "CARİ HAREKET LİSTESİ";

                    case Languages.ENGLISH:
                        return "TRANSACTION LIST";

                    case Languages.ARABIC:
                        return "قائمة المعاملات";

                    case Languages.GERMANY:
                        return "TRANSACTION LIST";
                    case Languages.SORANI:
                        return "لیستی جاری جموجۆلەکان";

                    default:
                        return "TRANSACTION LIST";

                }
            }
        }

        /// <summary>
        /// Heading for the list of customers near the user. Only the TURKISH literal mentions GPS;
        /// the other branches describe proximity without naming it.
        /// </summary>
        public static string NearCustomers
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "YAKINIMDAKİ CARİ HESAPLAR (GPS)";
                    case Languages.ENGLISH:
                        return "CUSTOMERS NEAR ME";
                    case Languages.ARABIC:
                        return "العملاء بالقرب مني";
                    case Languages.GERMANY:
                        return "CUSTOMERS NEAR ME";
                    case Languages.SORANI:
                        return "خېرىدارلار مېنىڭ يېنىمدا";
                    default:
                        return "CUSTOMERS NEAR ME";
                }
            }
        }

        /// <summary>
        /// Heading for customers with no sales. Like the titles around it, it is returned in
        /// capitals in every branch that uses a Latin script.
        /// </summary>
        public static string NonSalesCustomers
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "SATIŞ YAPILMAYAN CARİ HESAPLAR";
                    case Languages.ENGLISH:
                        return "NON-SALES CUSTOMERS";
                    case Languages.ARABIC:
                        return "عملاء غير المبيعات";
                    case Languages.GERMANY:
                        return "NON-SALES CUSTOMERS";
                    case Languages.SORANI:
                        return "هەژماری جاری نەفرۆسراوەکان";
                    default:
                        return "NON-SALES CUSTOMERS";
                }
            }
        }

        /// <summary>
        /// Heading for the customers with the most sales. MostBuyingCustomer just below is its
        /// counterpart for purchases; the two share their layout but none of their literals.
        /// </summary>
        public static string MostSalesCustomer
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "EN ÇOK SATIŞ YAPILAN CARİLER";
                    case Languages.ENGLISH:
                        return "MOST SALES CUSTOMERS";
                    case Languages.ARABIC:
                        return "معظم المبيعات العملاء";
                    case Languages.GERMANY:
                        return "MOST SALES CUSTOMERS";
                    case Languages.SORANI:
                        return "زۆرترین جارییە فرۆشراوەکان";
                    default:
                        return "MOST SALES CUSTOMERS";
                }
            }
        }


        /// <summary>
        /// Counterpart of MostSalesCustomer for purchases. In every language its text differs from
        /// the sales version, so the two headings can appear on the same screen.
        /// </summary>
        public static string MostBuyingCustomer
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "EN ÇOK ALIM YAPILAN CARİLER";
                    case Languages.ENGLISH:
                        return "MOST BUYING CUSTOMERS";
                    case Languages.ARABIC:
                        return "معظم العملاء شراء";
                    case Languages.GERMANY:
                        return "MOST BUYING CUSTOMERS";
                    case Languages.SORANI:
                        return "زۆرترین جارییە کڕاوەکان";
                    default:
                        return "MOST BUYING CUSTOMERS";
                }
            }
        }

        /// <summary>
        /// Heading for the customer check list. CustomerBondList below follows the same pattern for
        /// bonds and returns independent literals.
        /// </summary>
        public static string CustomerCheckList
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "MÜŞTERİ ÇEK LİSTESİ";
                    case Languages.ENGLISH:
                        return "CUSTOMER CHECK LIST";
                    case Languages.ARABIC:
                        return "الشيكات العملاء";
                    case Languages.GERMANY:
                        return "CUSTOMER CHECK LIST";
                    case Languages.SORANI:
                        return "ضةكى مةعميل";
                    default:
                        return "CUSTOMER CHECK LIST";
                }
            }
        }

        /// <summary>
        /// Heading for the customer bond list, the companion of CustomerCheckList above.
        /// </summary>
        public static string CustomerBondList
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "MÜŞTERİ SENET LİSTESİ";
                    case Languages.ENGLISH:
                        return "CUSTOMER BOND LIST";
                    case Languages.ARABIC:
                        return "سندات العملاء";
                    case Languages.GERMANY:
                        return "CUSTOMER BOND LIST";
                    case Languages.SORANI:
                        return "لیستی سەنەدی کڕیار";
                    default:
                        return "CUSTOMER BOND LIST";
                }
            }
        }

        /// <summary>
        /// Title for the best-selling products. Its ENGLISH, ARABIC, GERMANY and default literals
        /// equal those of BestSellingProducts further down, while the TURKISH and SORANI texts
        /// differ, so the two properties read the same outside those two languages.
        /// </summary>
        public static string MostPreferredProductsSales
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "EN ÇOK TERCİH EDİLEN ÜRÜNLER ( SATIŞLAR )";
                    case Languages.ENGLISH:
                        return "BEST SELLING PRODUCTS";
                    case Languages.ARABIC:
                        return "أفضل المنتجات مبيعا";
                    case Languages.GERMANY:
                        return "BEST SELLING PRODUCTS";
                    case Languages.SORANI:
                        return "پڕ خوازترین بابەت/ فرۆشراوەکان";
                    default:
                        return "BEST SELLING PRODUCTS";
                }
            }
        }

        /// <summary>
        /// Purchase-side counterpart of MostPreferredProductsSales. Its ENGLISH, GERMANY and
        /// default literals equal BestBuyingProducts', while its ARABIC literal differs from that
        /// property's.
        /// </summary>
        public static string MostPreferredProductsBuys
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "EN ÇOK TERCİH EDİLEN ÜRÜNLER ( ALIŞLAR )";
                    case Languages.ENGLISH:
                        return "BEST BUYING PRODUCTS";
                    case Languages.ARABIC:
                        return "أفضل المنتجات شراء";
                    case Languages.GERMANY:
                        return "BEST BUYING PRODUCTS";
                    case Languages.SORANI:
                        return "پڕ خوازترین بابەت/ کرینەکان";
                    default:
                        return "BEST BUYING PRODUCTS";
                }
            }
        }

        /// <summary>
        /// Location report title. The TURKISH literal ends with a space, which callers that
        /// measure, trim or compare the text will see. The ENGLISH and ARABIC literals match
        /// LocationReport's further down.
        /// </summary>
        public static string GPSReport
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "GPS (KONUM) RAPORU ";
                    case Languages.ENGLISH:
                        return "LOCATION REPORT";
                    case Languages.ARABIC:
                        return "تقرير الموقع";
                    case Languages.GERMANY:
                        return "LOCATION REPORT";
                    case Languages.SORANI:
                        return "راپۆرتی شوێن GPS";
                    default:
                        return "LOCATION REPORT";
                }
            }
        }


        /// <summary>
        /// Faturalar Menüsü
        /// </summary>
        public static string InvoiceReports
        {
            // Unlike the report titles in capitals above, menu-group headings such as this one,
            // OrderReports, OtherReports and DispatchReports return mixed-case text, so a screen
            // that wants capitals must convert them itself.
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Fatura Raporları";
                    case Languages.ENGLISH:
                        return "Invoice Reports";
                    case Languages.ARABIC:
                        return "تقارير الفاتورة";
                    case Languages.GERMANY:
                        return "Invoice Reports";
                    case Languages.SORANI:
                        return "راثؤرتةكانى ثسوولة";
                    default:
                        return "Invoice Reports";
                }
            }
        }



        /// <summary>
        /// Title for sales invoices. PurchaseInvoices below is the purchase-side counterpart with
        /// its own literals.
        /// </summary>
        public static string SalesInvoices
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "SATIŞ FATURALARI";
                    case Languages.ENGLISH:
                        return "SALES INVOICES";
                    case Languages.ARABIC:
                        return "فواتير المبيعات";
                    case Languages.GERMANY:
                        return "SALES INVOICES";
                    case Languages.SORANI:
                        return "ثسوولةى فرؤشتنةكان";
                    default:
                        return "SALES INVOICES";
                }
            }
        }

        /// <summary>
        /// Title for purchase invoices, paired with SalesInvoices above.
        /// </summary>
        public static string PurchaseInvoices
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "ALIŞ FATURALARI";
                    case Languages.ENGLISH:
                        return "PURCHASE INVOICES";
                    case Languages.ARABIC:
                        return "فواتير الشراء";
                    case Languages.GERMANY:
                        return "PURCHASE INVOICES";
                    case Languages.SORANI:
                        return "فاتورەی کرینەکان";
                    default:
                        return "PURCHASE INVOICES";
                }
            }
        }

        /// <summary>
        /// Title for the invoice analysis view. It is separate from InvoiceReports, so the menu
        /// heading and this title can be changed independently.
        /// </summary>
        public static string InvoiceAnalysis
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "FATURA KARLILIK DURUMU";
                    case Languages.ENGLISH:
                        return "INVOICE ANALYSIS";
                    case Languages.ARABIC:
                        return "تحليل الفواتير";
                    case Languages.GERMANY:
                        return "INVOICE ANALYSIS";
                    case Languages.SORANI:
                        return "فاتورەی دۆخی قازانج";
                    default:
                        return "INVOICE ANALYSIS";
                }
            }
        }

        /// <summary>
        /// /Sipariş Menüsü
        /// </summary>
        public static string OrderReports
        {
            // Mixed-case heading for the order reports group, shown above the sales, purchase and
            // pending order titles that follow.
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Sipariş Raporları";
                    case Languages.ENGLISH:
                        return "Order Reports";
                    case Languages.ARABIC:
                        return "تقارير الطلب";
                    case Languages.GERMANY:
                        return "Order Reports";
                    case Languages.SORANI:
                        return "راپۆرتی ئۆردەر";
                    default:
                        return "Order Reports";
                }
            }
        }

        /// <summary>
        /// Title for sales orders. PendingSalesOrders further down adds the pending qualifier in
        /// its own literals rather than reusing this text.
        /// </summary>
        public static string SalesOrders
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "SATIŞ SİPARİŞLERİ";
                    case Languages.ENGLISH:
                        return "SALES ORDERS";
                    case Languages.ARABIC:
                        return "أوامر المبيعات";
                    case Languages.GERMANY:
                        return "SALES ORDERS";
                    case Languages.SORANI:
                        return "ئۆردەرەکانی فرۆشتن";
                    default:
                        return "SALES ORDERS";
                }
            }
        }

        /// <summary>
        /// Title for purchase orders, the counterpart of SalesOrders.
        /// </summary>
        public static string PurchaseOrders
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "ALIŞ SİPARİŞLERİ";
                    case Languages.ENGLISH:
                        return "PURCHASE ORDERS";
                    case Languages.ARABIC:
                        return "أوامر الشراء";
                    case Languages.GERMANY:
                        return "PURCHASE ORDERS";
                    case Languages.SORANI:
                        return "ئۆردەرەکانی کڕین";
                    default:
                        return "PURCHASE ORDERS";
                }
            }
        }

        /// <summary>
        /// Title for sales orders that are still pending. Its text differs from SalesOrders' in
        /// every language.
        /// </summary>
        public static string PendingSalesOrders
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "BEKLEYEN SATIŞ SİPARİŞLERİ";
                    case Languages.ENGLISH:
                        return "PENDING SALES ORDERS";
                    case Languages.ARABIC:
                        return "أوامر المبيعات المعلقة";
                    case Languages.GERMANY:
                        return "PENDING SALES ORDERS";
                    case Languages.SORANI:
                        return "ئۆردەری فرۆشراوەکان کە لەچاوەڕوانین";
                    default:
                        return "PENDING SALES ORDERS";
                }
            }
        }

        /// <summary>
        /// Title for pending purchase orders, paired with PendingSalesOrders above.
        /// </summary>
        public static string PendingPurchaseOrders
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "BEKLEYEN ALIŞ SİPARİŞLERİ";
                    case Languages.ENGLISH:
                        return "PENDING PURCHASE ORDERS";
                    case Languages.ARABIC:
                        return "أوامر الشراء المعلقة";
                    case Languages.GERMANY:
                        return "PENDING PURCHASE ORDERS";
                    case Languages.SORANI:
                        return "ئۆردەری کڕاوەکان کە لەچاوەڕوانین";
                    default:
                        return "PENDING PURCHASE ORDERS";
                }
            }
        }

        /// <summary>
        /// Diğer Raporlar Menüsü
        /// </summary>
        public static string OtherReports
        {
            // Mixed-case heading for the group that holds the visit, location and salesman titles
            // that follow.
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Diğer Raporlar";
                    case Languages.ENGLISH:
                        return "Other Reports";
                    case Languages.ARABIC:
                        return "تقارير أخرى";
                    case Languages.GERMANY:
                        return "Other Reports";
                    case Languages.SORANI:
                        return "راپۆرتی دیکە";
                    default:
                        return "Other Reports";
                }
            }
        }

        /// <summary>
        /// Title for the visit list. VisitList2 below is a second, distinct visit-list title.
        /// </summary>
        public static string VisitList
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "ZİYARET LİSTESİ";
                    case Languages.ENGLISH:
                        return "VISIT LIST";
                    case Languages.ARABIC:
                        return "قائمة الزيارة";
                    case Languages.GERMANY:
                        return "VISIT LIST";
                    case Languages.SORANI:
                        return "لیستی سەردانیکردن";
                    default:
                        return "VISIT LIST";
                }
            }
        }

        /// <summary>
        /// Second visit-list title. ENGLISH, GERMANY and default add "(CUSTOM)", while ARABIC and
        /// SORANI append "(2)", so in every language it reads differently from VisitList.
        /// </summary>
        public static string VisitList2
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "ZİYARET LİSTESİ (ÖZEL)";
                    case Languages.ENGLISH:
                        return "VISIT LIST (CUSTOM)";
                    case Languages.ARABIC:
                        return "قائمة الزيارة(2)";
                    case Languages.GERMANY:
                        return "VISIT LIST (CUSTOM)";
                    case Languages.SORANI:
                        return "لیستی سەردانیکردن(2)";
                    default:
                        return "VISIT LIST (CUSTOM)";
                }
            }
        }


        /// <summary>
        /// Salesman location report title. Its ENGLISH, ARABIC, GERMANY and default literals match
        /// GPSReport's, so outside TURKISH and SORANI the two properties return the same text.
        /// </summary>
        public static string LocationReport
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "PLASİYER GPS RAPOR";
                    case Languages.ENGLISH:
                        return "LOCATION REPORT";
                    case Languages.ARABIC:
                        return "تقرير الموقع";
                    case Languages.GERMANY:
                        return "LOCATION REPORT";
                    case Languages.SORANI:
                        return "راپۆرتی GPSفرۆشیار";
                    default:
                        return "LOCATION REPORT";
                }
            }
        }

        /// <summary>
        /// Title for the salesman's daily operations. The SORANI case returns the same literal as
        /// ENGLISH, GERMANY and default, so only the TURKISH and ARABIC branches give different
        /// text.
        /// </summary>
        public static string SalesmanDailyReport
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "PLASİYER GÜNLÜK İŞLEMLER";
                    case Languages.ENGLISH:
                        return "SALESMAN DAILY OPERATIONS";
                    case Languages.ARABIC:
                        return "عمليات البائع اليومية";
                    case Languages.GERMANY:
                        return "SALESMAN DAILY OPERATIONS";
                    case Languages.SORANI:
                        return "SALESMAN DAILY OPERATIONS";
                    default:
                        return "SALESMAN DAILY OPERATIONS";
                }
            }
        }

        // Stok Raporları
        public static string ProductBalanceReport
        {
            // Title for the inventory balance report, the first of the stock titles grouped under
            // the comment above.
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "STOK BAKİYE LİSTESİ";
                    case Languages.ENGLISH:
                        return "INVENTORY BALANCE REPORT";
                    case Languages.ARABIC:
                        return "تقرير رصيد المخزون";
                    case Languages.GERMANY:
                        return "INVENTORY BALANCE REPORT";
                    case Languages.SORANI:
                        return "راپۆرتی بابەتی کۆگاکراو";
                    default:
                        return "INVENTORY BALANCE REPORT";
                }
            }
        }

        /// <summary>
        /// Title for the inventory cost report. Its text differs from ProductBalanceReport's in
        /// every language, so the two stock reports can appear together.
        /// </summary>
        public static string ProducCostReport
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "STOK ENVANTER RAPORU";
                    case Languages.ENGLISH:
                        return "INVENTORY COST REPORT";
                    case Languages.ARABIC:
                        return "تقرير تكلفة المخزون";
                    case Languages.GERMANY:
                        return "INVENTORY COST REPORT";
                    case Languages.SORANI:
                        return "راپۆرتی لیستی کۆگاکراو";
                    default:
                        return "INVENTORY COST REPORT";
                }
            }
        }


        /// <summary>
        /// Stock transaction list title. The SORANI literal ends with a space, and the ENGLISH,
        /// ARABIC, GERMANY and default literals are the same as TransactionList's.
        /// </summary>
        public static string StockTransactionList
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "STOK HAREKET LİSTESİ";
                    case Languages.ENGLISH:
                        return "TRANSACTION LIST";
                    case Languages.ARABIC:
                        return "قائمة المعاملات";
                    case Languages.GERMANY:
                        return "TRANSACTION LIST";
                    case Languages.SORANI:
                        return "لیستی جموجۆلیەکان/ کرین و فرۆشتنەکان ";
                    default:
                        return "TRANSACTION LIST";
                }
            }
        }
        /// <summary>
        /// Serial and lot heading. The TURKISH literal ends with a space, unlike the ENGLISH and
        /// default texts.
        /// </summary>
        public static string SerialLots
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "SERİ / LOT ";
                    case Languages.ENGLISH:
                        return "SERIAL / LOT";
                    case Languages.ARABIC:
                        return "سلسلة / الكثير";
                    case Languages.GERMANY:
                        return "SERIAL / LOT";
                    case Languages.SORANI:
                        return "زنجیرە/ زۆری";
                    default:
                        return "SERIAL / LOT";
                }
            }
        }
        /// <summary>
        /// Title for the list of products held in a warehouse. The SORANI literal ends with a
        /// space.
        /// </summary>
        public static string ProductsInWarehouse
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "DEPODA HANGİ ÜRÜNLER MEVCUT";
                    case Languages.ENGLISH:
                        return "PRODUCTS IN WAREHOUSE";
                    case Languages.ARABIC:
                        return "المنتجات في المستودع";
                    case Languages.GERMANY:
                        return "PRODUCTS IN WAREHOUSE";
                    case Languages.SORANI:
                        return "چ کاڵایەک لە کۆگایە؟ ";
                    default:
                        return "PRODUCTS IN WAREHOUSE";
                }
            }
        }
        /// <summary>
        /// Title for finding which warehouses hold a product, the reverse of ProductsInWarehouse.
        /// Its SORANI literal also ends with a space.
        /// </summary>
        public static string ProductWichWarehouses
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "ÜRÜN HANGİ DEPODA";
                    case Languages.ENGLISH:
                        return "PRODUCT IN WHICH WAREHOUSES";
                    case Languages.ARABIC:
                        return "المنتج الذي المستودعات";
                    case Languages.GERMANY:
                        return "PRODUCT IN WHICH WAREHOUSES";
                    case Languages.SORANI:
                        return "کاڵا لە کامە کۆگایە؟ ";
                    default:
                        return "PRODUCT IN WHICH WAREHOUSES";
                }
            }
        }
        /// <summary>
        /// Title for products with no sales. It is independent of NonSalesCustomers, which covers
        /// customers instead.
        /// </summary>
        public static string UnsoldProduct
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "SATIŞI YAPILMAYAN ÜRÜNLER";
                    case Languages.ENGLISH:
                        return "UNSOLD PRODUCTS";
                    case Languages.ARABIC:
                        return "المنتجات غير المباعة";
                    case Languages.GERMANY:
                        return "UNSOLD PRODUCTS";
                    case Languages.SORANI:
                        return "ئەو کاڵایانەی نەفرۆشراون";
                    default:
                        return "UNSOLD PRODUCTS";
                }
            }
        }
        /// <summary>
        /// Title for best-selling products. It shares its ENGLISH, ARABIC, GERMANY and default
        /// literals with MostPreferredProductsSales but has its own TURKISH and SORANI texts.
        /// </summary>
        public static string BestSellingProducts
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "EN ÇOK SATILAN ÜRÜNLER";
                    case Languages.ENGLISH:
                        return "BEST SELLING PRODUCTS";
                    case Languages.ARABIC:
                        return "أفضل المنتجات مبيعا";
                    case Languages.GERMANY:
                        return "BEST SELLING PRODUCTS";
                    case Languages.SORANI:
                        return "زؤربةى فرؤشتنةكانى بةرهةم";
                    default:
                        return "BEST SELLING PRODUCTS";
                }
            }
        }
        /// <summary>
        /// Title for the products bought most, the purchase-side counterpart of
        /// BestSellingProducts.
        /// </summary>
        public static string BestBuyingProducts
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "EN ÇOK ALINAN ÜRÜNLER";
                    case Languages.ENGLISH:
                        return "BEST BUYING PRODUCTS";
                    case Languages.ARABIC:
                        return "أفضل شراء المنتجات";
                    case Languages.GERMANY:
                        return "BEST BUYING PRODUCTS";
                    case Languages.SORANI:
                        return "ئەو کاڵایانەی زۆر کڕاون";
                    default:
                        return "BEST BUYING PRODUCTS";
                }
            }
        }

        /// <summary>
        /// İrsaliyeler Menüsü
        /// </summary>
        public static string DispatchReports
        {
            // Mixed-case heading for the dispatch reports group that covers the sales, purchase
            // and non-invoiced dispatch titles below.
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "İrsaliye Raporları";
                    case Languages.ENGLISH:
                        return "Dispatch Reports";
                    case Languages.ARABIC:
                        return "تقارير إيفاد";
                    case Languages.GERMANY:
                        return "Dispatch Reports";
                    case Languages.SORANI:
                        return "راثؤرتةكانى ثسوولةكان";
                    default:
                        return "Dispatch Reports";
                }
            }
        }



        /// <summary>
        /// Title for sales dispatches. PurchaseDispatchs below is the purchase-side counterpart.
        /// </summary>
        public static string SalesDispatchs
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "SATIŞ İRSALİYELERİ";
                    case Languages.ENGLISH:
                        return "SALES DISPATCHS";
                    case Languages.ARABIC:
                        return "إيفاد المبيعات";
                    case Languages.GERMANY:
                        return "SALES DISPATCHS";
                    case Languages.SORANI:
                        return "فرۆشراوە نێردراوەکان";
                    default:
                        return "SALES DISPATCHS";
                }
            }
        }

        /// <summary>
        /// Title for purchase dispatches, paired with SalesDispatchs.
        /// </summary>
        public static string PurchaseDispatchs
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "ALIŞ İRSALİYELERİ";
                    case Languages.ENGLISH:
                        return "PURCHASE DISPATCHS";
                    case Languages.ARABIC:
                        return "إيفاد الشراء";
                    case Languages.GERMANY:
                        return "PURCHASE DISPATCHS";
                    case Languages.SORANI:
                        return "کڕینە نێردراوەکان";
                    default:
                        return "PURCHASE DISPATCHS";
                }
            }
        }

        /// <summary>
        /// Title for sales dispatches that have no invoice. In the ENGLISH, GERMANY and default
        /// text, the "(SALES)" suffix is what tells it apart from PurchaseDispatchsNoInvoice.
        /// </summary>
        public static string SalesDispatchsNoInvoice
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "FATURA KESİLMEYEN İRSALİYELER (SATIŞLAR)";
                    case Languages.ENGLISH:
                        return "NON INVOICED DISPATCHS (SALES)";
                    case Languages.ARABIC:
                        return "بوليصة الشحن (المبيعات) بدون فاتورة";
                    case Languages.GERMANY:
                        return "NON INVOICED DISPATCHS (SALES)";
                    case Languages.SORANI:
                        return "فرۆشراوی نێردراو کە بێ فاتورەن";
                    default:
                        return "NON INVOICED DISPATCHS (SALES)";
                }
            }
        }

        /// <summary>
        /// Purchase-side counterpart of SalesDispatchsNoInvoice, marked by "(PURCHASES)" in the
        /// ENGLISH, GERMANY and default text.
        /// </summary>
        public static string PurchaseDispatchsNoInvoice
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "FATURA KESİLMEYEN İRSALİYELER (ALIŞLAR)";
                    case Languages.ENGLISH:
                        return "NON INVOICED DISPATCHS (PURCHASES)";
                    case Languages.ARABIC:
                        return "بوليصة الشحن بدون فاتورة (مشتريات)";
                    case Languages.GERMANY:
                        return "NON INVOICED DISPATCHS (PURCHASES)";
                    case Languages.SORANI:
                        return "کڕینە بێ فاتورەکان";
                    default:
                        return "NON INVOICED DISPATCHS (PURCHASES)";
                }
            }
        }

        /// <summary>
        /// Title for the salesman route report, kept separate from the location and daily
        /// operations titles above.
        /// </summary>
        public static string SalesmanRouteReport
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "PLASİYER ROTA RAPORU";
                    case Languages.ENGLISH:
                        return "SALESMAN ROUTE REPORT";
                    case Languages.ARABIC:
                        return "تقرير طريق مندوب المبيعات";
                    case Languages.GERMANY:
                        return "SALESMAN ROUTE REPORT";
                    case Languages.SORANI:
                        return "راپۆرتی پلاسیەر";
                    default:
                        return "SALESMAN ROUTE REPORT";
                }
            }
        }


        /// Diğer Raporllar
        /// <summary>
        /// Firma Genel Görünüm
        /// </summary>
        public static string CompanyGeneralStatus
        {
            // From here on, most properties return short mixed-case labels such as Sales, Cost,
            // Profit and Bank rather than full report titles. CashTransaction near the end goes
            // back to a title in capitals.
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Firma Genel Görünüm";
                    case Languages.ENGLISH:
                        return "Company General Status";
                    case Languages.ARABIC:
                        return "الوضع العام للشركة";
                    case Languages.GERMANY:
                        return "Company General Status";
                    case Languages.SORANI:
                        return "دەرخستەی گشتیی کۆمپانیا";
                    default:
                        return "Company General Status";
                }
            }
        }

        /// <summary>
        /// Label for the company's monthly status, the monthly companion of CompanyGeneralStatus.
        /// </summary>
        public static string CompanyMonthlyStatus
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Firma Aylık Görünüm";
                    case Languages.ENGLISH:
                        return "Company Monthly Status";
                    case Languages.ARABIC:
                        return "حالة الشركة الشهرية";
                    case Languages.GERMANY:
                        return "Company Monthly Status";
                    case Languages.SORANI:
                        return "دەرخستەی مانگانەی کۆمپانیا";
                    default:
                        return "Company Monthly Status";
                }
            }
        }

        /// <summary>
        /// Mixed-case debit/credit status label. DebitCreditReport at the top is a separate title
        /// in capitals with different literals in every language.
        /// </summary>
        public static string DebitCreditStatus
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Borç / Alacak Durumu";
                    case Languages.ENGLISH:
                        return "Debit / Credit Status";
                    case Languages.ARABIC:
                        return "حالة الخصم / الائتمان";
                    case Languages.GERMANY:
                        return "Debit / Credit Status";
                    case Languages.SORANI:
                        return "قەرز / باری وەرگرتن";
                    default:
                        return "Debit / Credit Status";
                }
            }
        }

        /// <summary>
        /// Label for the amount customers owe. OurDebt below is its counterpart for the amount owed
        /// by the company.
        /// </summary>
        public static string CustomerDebt
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Müşteri Borcu";
                    case Languages.ENGLISH:
                        return "Customer Debt";
                    case Languages.ARABIC:
                        return "ديون العميل";
                    case Languages.GERMANY:
                        return "Customer Debt";
                    case Languages.SORANI:
                        return "قەرزی کڕیار";
                    default:
                        return "Customer Debt";
                }
            }
        }


        /// <summary>
        /// Label for the company's own debt, paired with CustomerDebt.
        /// </summary>
        public static string OurDebt
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Kendi Borcumuz";
                    case Languages.ENGLISH:
                        return "Our Debt";
                    case Languages.ARABIC:
                        return "ديوننا";
                    case Languages.GERMANY:
                        return "Our Debt";
                    case Languages.SORANI:
                        return "قەرزی خۆمان";
                    default:
                        return "Our Debt";
                }
            }
        }

        /// <summary>
        /// Combined safe/bank label. It is its own literal and is not built from Safe and Bank
        /// below, so editing either of those does not update this text.
        /// </summary>
        public static string SafeBank
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Kasa / Banka";
                    case Languages.ENGLISH:
                        return "Safe / Bank";
                    case Languages.ARABIC:
                        return "خزنة / بنك";
                    case Languages.GERMANY:
                        return "Safe / Bank";
                    case Languages.SORANI:
                        return "کاشێر/بانک";
                    default:
                        return "Safe / Bank";
                }
            }
        }

        /// <summary>
        /// Label for the safe alone. Its literal matches the first half of SafeBank in the TURKISH
        /// and ENGLISH cases, but the two are stored separately.
        /// </summary>
        public static string Safe
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Kasa";
                    case Languages.ENGLISH:
                        return "Safe";
                    case Languages.ARABIC:
                        return "خزنة";
                    case Languages.GERMANY:
                        return "Safe";
                    case Languages.SORANI:
                        return "کاشێر";
                    default:
                        return "Safe";
                }
            }
        }

        /// <summary>
        /// Label for the bank alone, the counterpart of Safe.
        /// </summary>
        public static string Bank
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Banka";
                    case Languages.ENGLISH:
                        return "Bank";
                    case Languages.ARABIC:
                        return "بنك";
                    case Languages.GERMANY:
                        return "Bank";
                    case Languages.SORANI:
                        return "بانک";
                    default:
                        return "Bank";
                }
            }
        }

        /// <summary>
        /// Sales label that says VAT is excluded. Sales below is the plain label without that
        /// qualifier.
        /// </summary>
        public static string SalesExcludingVAT
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Satışlar (KDV Hariç)";
                    case Languages.ENGLISH:
                        return "Sales (Excluding VAT)";
                    case Languages.ARABIC:
                        return "المبيعات (باستثناء ضريبة القيمة المضافة)";
                    case Languages.GERMANY:
                        return "Sales (Excluding VAT)";
                    case Languages.SORANI:
                        return "فرۆشەکان (جگە لە باجی کادەڤە)";
                    default:
                        return "Sales (Excluding VAT)";
                }
            }
        }

        /// <summary>
        /// Plain sales label. Callers that need the VAT qualifier use SalesExcludingVAT instead.
        /// </summary>
        public static string Sales
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Satışlar";
                    case Languages.ENGLISH:
                        return "Sales";
                    case Languages.ARABIC:
                        return "مبيعات";
                    case Languages.GERMANY:
                        return "Sales";
                    case Languages.SORANI:
                        return "فرۆشەکان";
                    default:
                        return "Sales";
                }
            }
        }

        /// <summary>
        /// Short label for returns. ReturnOfSale further down is a longer, separate label for sale
        /// returns.
        /// </summary>
        public static string Returns
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "İadeler";
                    case Languages.ENGLISH:
                        return "Returns";
                    case Languages.ARABIC:
                        return "إرجاع";
                    case Languages.GERMANY:
                        return "Returns";
                    case Languages.SORANI:
                        return "گەڕێنراوەکان";
                    default:
                        return "Returns";
                }
            }
        }

        /// <summary>
        /// Cost label. Its SORANI literal is identical to the SORANI literal of Expenses, so in
        /// that language the two labels show the same text.
        /// </summary>
        public static string Cost
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Maliyet";
                    case Languages.ENGLISH:
                        return "Cost";
                    case Languages.ARABIC:
                        return "كلفة";
                    case Languages.GERMANY:
                        return "Cost";
                    case Languages.SORANI:
                        return "تێچوو";
                    default:
                        return "Cost";
                }
            }
        }

        /// <summary>
        /// Profit label, one of the short labels listed beside Sales and Cost.
        /// </summary>
        public static string Profit
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Kar";
                    case Languages.ENGLISH:
                        return "Profit";
                    case Languages.ARABIC:
                        return "الربح";
                    case Languages.GERMANY:
                        return "Profit";
                    case Languages.SORANI:
                        return "قازانج";
                    default:
                        return "Profit";
                }
            }
        }


        /// <summary>
        /// Label for the inventory status section. InventoryP and InventoryM below carry the plus
        /// and minus forms.
        /// </summary>
        public static string InventoryStatus
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Envanter Durumu";
                    case Languages.ENGLISH:
                        return "Inventory Status";
                    case Languages.ARABIC:
                        return "حالة الجرد";
                    case Languages.GERMANY:
                        return "Inventory Status";
                    case Languages.SORANI:
                        return "دۆخی کاڵا";
                    default:
                        return "Inventory Status";
                }
            }
        }

        /// <summary>
        /// Inventory label with a "(+)" suffix in every language. The ARABIC and SORANI literals
        /// put a space before the suffix, while the TURKISH and ENGLISH literals do not.
        /// </summary>
        public static string InventoryP
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Envanter(+)";
                    case Languages.ENGLISH:
                        return "Inventory(+)";
                    case Languages.ARABIC:
                        return "الجرد (+)";
                    case Languages.GERMANY:
                        return "Inventory(+)";
                    case Languages.SORANI:
                        return "کاڵا (+)";
                    default:
                        return "Inventory(+)";
                }
            }
        }

        /// <summary>
        /// Minus counterpart of InventoryP. The "(-)" suffix in every language is what tells the
        /// two apart.
        /// </summary>
        public static string InventoryM
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Envanter(-)";
                    case Languages.ENGLISH:
                        return "Inventory(-)";
                    case Languages.ARABIC:
                        return "الجرد (-)";
                    case Languages.GERMANY:
                        return "Inventory(-)";
                    case Languages.SORANI:
                        return "کاڵا (-)";
                    default:
                        return "Inventory(-)";
                }
            }
        }


        /// <summary>
        /// Generic label for a general item. Each branch returns its own literal, like the rest of
        /// the class.
        /// </summary>
        public static string General
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Genel";
                    case Languages.ENGLISH:
                        return "General";
                    case Languages.ARABIC:
                        return "جنرال لواء";
                    case Languages.GERMANY:
                        return "General";
                    case Languages.SORANI:
                        return "گشتی";
                    default:
                        return "General";
                }
            }
        }

        /// <summary>
        /// Label for fixtures. It is a separate property from the inventory labels above and shares
        /// no literal with them.
        /// </summary>
        public static string Fixture
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Demirbaş";
                    case Languages.ENGLISH:
                        return "Fixture";
                    case Languages.ARABIC:
                        return "ملك ثابت";
                    case Languages.GERMANY:
                        return "Fixture";
                    case Languages.SORANI:
                        return "دەمیرباش";
                    default:
                        return "Fixture";
                }
            }
        }


        /// <summary>
        /// Label for firm and customer check risk, grouped with OurCheck and CustomerCheck below.
        /// </summary>
        public static string FirmCustomerCheckRisk
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Firma / Müşteri Çek Riski";
                    case Languages.ENGLISH:
                        return "Firm / Customer Check Risk";
                    case Languages.ARABIC:
                        return "الشركة / العميل شيكات المخاطر";
                    case Languages.GERMANY:
                        return "Firm / Customer Check Risk";
                    case Languages.SORANI:
                        return "کۆمپانیا/ریسکی چەکی کڕیار";
                    default:
                        return "Firm / Customer Check Risk";
                }
            }
        }

        /// <summary>
        /// Label for the company's own checks, paired with CustomerCheck.
        /// </summary>
        public static string OurCheck
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Kendi Çekimiz";
                    case Languages.ENGLISH:
                        return "Our Check";
                    case Languages.ARABIC:
                        return "شيكنا";
                    case Languages.GERMANY:
                        return "Our Check";
                    case Languages.SORANI:
                        return "چەکی خۆمان";
                    default:
                        return "Our Check";
                }
            }
        }

        /// <summary>
        /// Label for customer checks. Its TURKISH literal is shorter than the other branches, which
        /// spell the phrase out in full.
        /// </summary>
        public static string CustomerCheck
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Müş.Çeki";
                    case Languages.ENGLISH:
                        return "Customer Check";
                    case Languages.ARABIC:
                        return "فحص العميل";
                    case Languages.GERMANY:
                        return "Customer Check";
                    case Languages.SORANI:
                        return "چەکی کڕیار";
                    default:
                        return "Customer Check";
                }
            }
        }


        /// <summary>
        /// Label for purchases, the buying-side counterpart of Sales.
        /// </summary>
        public static string Purchases
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Alışlar";
                    case Languages.ENGLISH:
                        return "Purchases";
                    case Languages.ARABIC:
                        return "المشتريات";
                    case Languages.GERMANY:
                        return "Purchases";
                    case Languages.SORANI:
                        return "وەرگرتن";
                    default:
                        return "Purchases";
                }
            }
        }


        /// <summary>
        /// Label for expenses. As noted at Cost, its SORANI literal is identical to that
        /// property's.
        /// </summary>
        public static string Expenses
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Giderler";
                    case Languages.ENGLISH:
                        return "Expenses";
                    case Languages.ARABIC:
                        return "نفقات";
                    case Languages.GERMANY:
                        return "Expenses";
                    case Languages.SORANI:
                        return "تێچوو";
                    default:
                        return "Expenses";
                }
            }
        }


        /// <summary>
        /// Label for sale returns. It is separate from Returns, so editing one does not update the
        /// other.
        /// </summary>
        public static string ReturnOfSale
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Satış İade";
                    case Languages.ENGLISH:
                        return "Return of Sale";
                    case Languages.ARABIC:
                        return "عودة البيع";
                    case Languages.GERMANY:
                        return "Return of Sale";
                    case Languages.SORANI:
                        return "گەڕاندنەوەی فرۆشتن";
                    default:
                        return "Return of Sale";
                }
            }
        }


        /// <summary>
        /// Title for the cash transaction report, in capitals like the report titles. The SORANI
        /// case returns the same literal as ENGLISH, GERMANY and default.
        /// </summary>
        public static string CashTransaction
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "KASA HAREKET RAPORU";
                    case Languages.ENGLISH:
                        return "CASH TRANSACTION REPORT";
                    case Languages.ARABIC:
                        return "تقرير المعاملات النقدية";
                    case Languages.GERMANY:
                        return "CASH TRANSACTION REPORT";
                    case Languages.SORANI:
                        return "CASH TRANSACTION REPORT";
                    default:
                        return "CASH TRANSACTION REPORT";
                }
            }
        }
        #region ÖRNEK

        /// <summary>
        /// Has the same five-case-plus-default layout as every other property, but each branch
        /// returns an empty literal, so it yields an empty string whatever language is set.
        /// </summary>
        public static string Sample
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "";

                    case Languages.ENGLISH:
                        return "";

                    case Languages.ARABIC:
                        return "";

                    case Languages.GERMANY:
                        return "";
                    case Languages.SORANI:
                        return "";

                    default:
                        return "";

                }
            }
        }
        #endregion
    }
}
