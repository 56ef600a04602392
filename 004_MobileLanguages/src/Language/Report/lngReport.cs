/*
 * Supplies fixed label, column-heading, prompt and message strings for the language chosen when an
 * instance is built. The constructor hands its Languages argument to LanguageBase and also copies
 * it into a single static field. Every static property switches on that field, returns a literal
 * for TURKISH, ENGLISH, ARABIC, GERMANY or SORANI, and otherwise falls through to a final return.
 * The field and properties are static, so the language passed to the most recent constructor
 * decides what every reader gets, whichever instance they came from. Until any constructor has
 * run, reads use default(Languages). No result is cached; each read runs its switch again.
 */
namespace MobileLanguages.Language.Report
{
    /// <summary>
    /// Every member except the constructor is static and reads only SelectedLanguage, never
    /// anything from LanguageBase.
    /// </summary>
    public class lngReport : LanguageBase
    {
        /// <summary>
        /// Backing store shared by all instances and all properties. It holds default(Languages)
        /// until the first construction and changes only through the setter below, so the last
        /// write wins for every caller.
        /// </summary>
        static Languages _SelectedLanguage;
        /// <summary>
        /// Protected, so derived classes can read or overwrite the shared language. A write here
        /// changes the text that every static property returns, exactly as a new construction
        /// would.
        /// </summary>
        protected static Languages SelectedLanguage { get { return _SelectedLanguage; } set { _SelectedLanguage = value; } }

        /// <summary>
        /// Example: after new lngReport(Languages.ARABIC), Date returns the ARABIC literal. A later
        /// new lngReport(Languages.TURKISH) makes the same read return "Tarih", even through the
        /// first instance, because the value lives in the static field.
        /// </summary>
        public lngReport(Languages LNG) : base(LNG)
        {
            // Runs after the base constructor, so any code in LanguageBase that reads these
            // properties during construction still sees the previous static value.
            SelectedLanguage = LNG;
        }
        #region Ortak Cevirileri

        /// <summary>
        /// Date caption. Here and in every other property of the class, the GERMANY branch returns
        /// the same literal as the ENGLISH branch, so choosing GERMANY gives English text.
        /// </summary>
        public static string Date
        {
            get
            {
                // The switch has no default label. A value not matched by the five cases leaves
                // the switch and reaches the return after it, so a Languages member without a case
                // gets text rather than an exception.
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Tarih";                        
                    case Languages.ENGLISH:
                        return "Date";
                    case Languages.ARABIC:
                        return "تاريخ";
                    case Languages.GERMANY:
                        return "Date";
                    case Languages.SORANI:
                        return "بةروار";
                }
                // The fallback repeats the ENGLISH branch, and the same holds for every property
                // below. An unlisted language therefore reads exactly like ENGLISH.
                return "Date";
            }
        }

        /// <summary>
        /// Heading whose ENGLISH and fallback text is "Process". Each of the five languages has its
        /// own branch, so changing one translation leaves the others untouched.
        /// </summary>
        public static string Process
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "İşlem";
                    case Languages.ENGLISH:
                        return "Process";
                    case Languages.ARABIC:
                        return "عملية";
                    case Languages.GERMANY:
                        return "Process";
                    case Languages.SORANI:
                        return "مامەڵە";
                }
                return "Process";
            }
        }
        /// <summary>
        /// In ENGLISH, GERMANY and the fallback, the abbreviation is written "Document NR" with NR
        /// in capitals. PortfolioNumber, AccountNumber and CheckBondNR write "Nr" in mixed case, so
        /// any text match across these headings must respect case.
        /// </summary>
        public static string DocumentNumber
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Evrak No";
                    case Languages.ENGLISH:
                        return "Document NR";
                    case Languages.ARABIC:
                        return "رقم المستند";
                    case Languages.GERMANY:
                        return "Document NR";
                    case Languages.SORANI:
                        return "ذمارةى ديكيؤميَنت";
                }
                return "Document NR";
            }
        }
        /// <summary>
        /// Heading for incoming movements, paired with Output, with "Input" as the ENGLISH and
        /// fallback text. CurrencyInput marks the same idea with a parenthesised letter instead of
        /// this word.
        /// </summary>
        public static string Input
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Giriş";
                    case Languages.ENGLISH:
                        return "Input";
                    case Languages.ARABIC:
                        return "إدخال";
                    case Languages.GERMANY:
                        return "Input";
                    case Languages.SORANI:
                        return "ضوونةذوورةوة";
                }
                return "Input";
            }
        }
        /// <summary>
        /// Counterpart of Input, with "Output" in ENGLISH, GERMANY and the fallback. CurrencyOutput
        /// marks its currency variant with (O) rather than reusing this text.
        /// </summary>
        public static string Output
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Çıkış";
                    case Languages.ENGLISH:
                        return "Output";
                    case Languages.ARABIC:
                        return "المخرجات";
                    case Languages.GERMANY:
                        return "Output";
                    case Languages.SORANI:
                        return "دةرضوون";
                }
                return "Output";
            }
        }
        /// <summary>
        /// Caption whose ENGLISH and fallback text is "Explanation". Every branch returns a
        /// non-empty literal.
        /// </summary>
        public static string Explanation
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Açıklama";
                    case Languages.ENGLISH:
                        return "Explanation";
                    case Languages.ARABIC:
                        return "تفسير";
                    case Languages.GERMANY:
                        return "Explanation";
                    case Languages.SORANI:
                        return "شيكردنةوة";
                }
                return "Explanation";
            }
        }
        /// <summary>
        /// Generic code heading. Its ARABIC literal is the same string that ItemCode and
        /// CustomerCode return for ARABIC, so in Arabic those three headings cannot be told apart
        /// by their text.
        /// </summary>
        public static string Code
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Kod";
                    case Languages.ENGLISH:
                        return "Code";
                    case Languages.ARABIC:
                        return "رمز";
                    case Languages.GERMANY:
                        return "Code";
                    case Languages.SORANI:
                        return "كؤد";
                }
                return "Code";
            }
        }
        /// <summary>
        /// Generic name heading. The ARABIC literal is also what ItemName and CustomerName return
        /// for ARABIC, so Arabic output shows one word for all three columns.
        /// </summary>
        public static string Name
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Ad";
                    case Languages.ENGLISH:
                        return "Name";
                    case Languages.ARABIC:
                        return "اسم";
                    case Languages.GERMANY:
                        return "Name";
                    case Languages.SORANI:
                        return "ناو";
                }
                return "Name";
            }
        }
        /// <summary>
        /// Each branch places the number 2 differently. TURKISH and ENGLISH put a space before it.
        /// ARABIC puts an Arabic-Indic digit two first, then a space and the word. SORANI joins an
        /// ASCII 2 directly after the word.
        /// </summary>
        public static string Code2
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Kod 2";
                    case Languages.ENGLISH:
                        return "Code 2";
                    case Languages.ARABIC:
                        return "٢ رمز";
                    case Languages.GERMANY:
                        return "Code 2";
                    case Languages.SORANI:
                        return "کۆد2";
                }
                return "Code 2";
            }
        }
        /// <summary>
        /// Built like Code2, with one difference: in ARABIC the Arabic-Indic digit two is joined to
        /// the word with no space. TURKISH and ENGLISH use a spaced 2, and SORANI an ASCII 2
        /// written straight after the word.
        /// </summary>
        public static string Name2
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Ad 2";
                    case Languages.ENGLISH:
                        return "Name 2";
                    case Languages.ARABIC:
                        return "٢اسم";
                    case Languages.GERMANY:
                        return "Name 2";
                    case Languages.SORANI:
                        return "ناو2";
                }
                return "Name 2";
            }
        }
        /// <summary>
        /// ENGLISH and fallback text is "Available". The SORANI literal is the same string that
        /// Remaining returns for SORANI.
        /// </summary>
        public static string Available
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Bakiye";
                    case Languages.ENGLISH:
                        return "Available";
                    case Languages.ARABIC:
                        return "متاح";
                    case Languages.GERMANY:
                        return "Available";
                    case Languages.SORANI:
                        return "بالاَنس";
                }
                return "Available";
            }
        }
        /// <summary>
        /// ENGLISH, GERMANY, SORANI and the fallback all return "Reserved". Only TURKISH and ARABIC
        /// have their own wording, so a SORANI reader sees the English word.
        /// </summary>
        public static string Reserved
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Rezerve";
                    case Languages.ENGLISH:
                        return "Reserved";
                    case Languages.ARABIC:
                        return "محجوز";
                    case Languages.GERMANY:
                        return "Reserved";
                    case Languages.SORANI:
                        return "Reserved";
                }
                return "Reserved";
            }
        }
        /// <summary>
        /// Same shape as Reserved: SORANI returns the English "Difference", so only the TURKISH and
        /// ARABIC texts differ from the English one.
        /// </summary>
        public static string Difference
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Fark";
                    case Languages.ENGLISH:
                        return "Difference";
                    case Languages.ARABIC:
                        return "فرق";
                    case Languages.GERMANY:
                        return "Difference";
                    case Languages.SORANI:
                        return "Difference";
                }
                return "Difference";
            }
        }
        /// <summary>
        /// Abbreviated item-code heading, "Itm.Code" in ENGLISH, with no space after the dot. The
        /// ARABIC branch returns the plain code word it shares with Code and CustomerCode.
        /// </summary>
        public static string ItemCode
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Stk.Kod";
                    case Languages.ENGLISH:
                        return "Itm.Code";
                    case Languages.ARABIC:
                        return "رمز";
                    case Languages.GERMANY:
                        return "Itm.Code";
                    case Languages.SORANI:
                        return "کۆدی کاڵا";
                }
                return "Itm.Code";
            }
        }
        /// <summary>
        /// Customer-code heading, "Cust.Code" in ENGLISH. The TURKISH literal is written as one
        /// word with no space, unlike the spaced TURKISH text of CustomerName.
        /// </summary>
        public static string CustomerCode
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "CariKodu";
                    case Languages.ENGLISH:
                        return "Cust.Code";
                    case Languages.ARABIC:
                        return "رمز";
                    case Languages.GERMANY:
                        return "Cust.Code";
                    case Languages.SORANI:
                        return "کۆدی جاری";
                }
                return "Cust.Code";
            }
        }
        /// <summary>
        /// Item-name heading, "Itm.Name" in ENGLISH. ARABIC returns the same bare name word as Name
        /// and CustomerName.
        /// </summary>
        public static string ItemName
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Stk.Ad";
                    case Languages.ENGLISH:
                        return "Itm.Name";
                    case Languages.ARABIC:
                        return "اسم";
                    case Languages.GERMANY:
                        return "Itm.Name";
                    case Languages.SORANI:
                        return "ناوی کاڵا";
                }
                return "Itm.Name";
            }
        }
        /// <summary>
        /// Customer-name heading, "Cust.Name" in ENGLISH, paired with CustomerCode. Its ARABIC text
        /// matches both Name and ItemName.
        /// </summary>
        public static string CustomerName
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Cari Adı";
                    case Languages.ENGLISH:
                        return "Cust.Name";
                    case Languages.ARABIC:
                        return "اسم";
                    case Languages.GERMANY:
                        return "Cust.Name";
                    case Languages.SORANI:
                        return "ناوی جاری";
                }
                return "Cust.Name";
            }
        }
        /// <summary>
        /// TURKISH, ENGLISH, ARABIC, GERMANY and the fallback return the two letters "TL". SORANI
        /// returns the single Turkish lira sign instead, so any width or text check on this value
        /// must allow for a one-character form as well as a two-character one.
        /// </summary>
        public static string TL
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "TL";
                    case Languages.ENGLISH:
                        return "TL";
                    case Languages.ARABIC:
                        return "TL";
                    case Languages.GERMANY:
                        return "TL";
                    case Languages.SORANI:
                        return "₺";
                }
                return "TL";
            }
        }
        /// <summary>
        /// Every branch and the fallback return "$", so the value is the same whatever language is
        /// selected. The switch only keeps the same shape as the translated properties.
        /// </summary>
        public static string USD
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "$";
                    case Languages.ENGLISH:
                        return "$";
                    case Languages.ARABIC:
                        return "$";
                    case Languages.GERMANY:
                        return "$";
                    case Languages.SORANI:
                        return "$";
                }
                return "$";
            }
        }
        /// <summary>
        /// As with USD, every branch and the fallback return the euro sign, so the result is the
        /// same for all languages.
        /// </summary>
        public static string EUR
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "€";
                    case Languages.ENGLISH:
                        return "€";
                    case Languages.ARABIC:
                        return "€";
                    case Languages.GERMANY:
                        return "€";
                    case Languages.SORANI:
                        return "€";
                }
                return "€";
            }
        }
        /// <summary>
        /// Short caption with "All" as the ENGLISH and fallback text. AllWarehouse holds its own
        /// longer literal for the warehouse case and does not build on this one.
        /// </summary>
        public static string All
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Tüm";
                    case Languages.ENGLISH:
                        return "All";
                    case Languages.ARABIC:
                        return "جميع";
                    case Languages.GERMANY:
                        return "All";
                    case Languages.SORANI:
                        return "هةموو";
                }
                return "All";
            }
        }
        /// <summary>
        /// Plain status heading, "Status" in ENGLISH. ExpiryStatus is the qualified form, with
        /// separate literals in every branch.
        /// </summary>
        public static string Status
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Durumu";
                    case Languages.ENGLISH:
                        return "Status";
                    case Languages.ARABIC:
                        return "الحالة";
                    case Languages.GERMANY:
                        return "Status";
                    case Languages.SORANI:
                        return "دۆخ";
                }
                return "Status";
            }
        }
        /// <summary>
        /// "Expiry Status" in ENGLISH. Its TURKISH text shares the word Vade with the TURKISH texts
        /// of ExpiryDate and AverageExpiry.
        /// </summary>
        public static string ExpiryStatus
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Vade Durumu";
                    case Languages.ENGLISH:
                        return "Expiry Status";
                    case Languages.ARABIC:
                        return "حالة انتهاء الصلاحية";
                    case Languages.GERMANY:
                        return "Expiry Status";
                    case Languages.SORANI:
                        return "دۆخی وادە";
                }
                return "Expiry Status";
            }
        }
        /// <summary>
        /// "Total" in ENGLISH. The SORANI literal is identical to Quantity's SORANI literal, so
        /// SORANI output gives both columns the same caption.
        /// </summary>
        public static string Total
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Tutar";
                    case Languages.ENGLISH:
                        return "Total";
                    case Languages.ARABIC:
                        return "مجموع";
                    case Languages.GERMANY:
                        return "Total";
                    case Languages.SORANI:
                        return "برِ";
                }
                return "Total";
            }
        }
        /// <summary>
        /// "Expiry Date" in ENGLISH. The ARABIC literal is the same string that EndDate returns for
        /// ARABIC.
        /// </summary>
        public static string ExpiryDate
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Vade Tarihi";
                    case Languages.ENGLISH:
                        return "Expiry Date";
                    case Languages.ARABIC:
                        return "تاريخ الانتهاء";
                    case Languages.GERMANY:
                        return "Expiry Date";
                    case Languages.SORANI:
                        return "بةروارى بةسةرضوونى وادة";
                }
                return "Expiry Date";
            }
        }
        /// <summary>
        /// "Portfolio Nr" in ENGLISH, GERMANY and the fallback, using the same mixed-case Nr as
        /// AccountNumber and CheckBondNR.
        /// </summary>
        public static string PortfolioNumber
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Portföy No";
                    case Languages.ENGLISH:
                        return "Portfolio Nr";
                    case Languages.ARABIC:
                        return "رقم المحفظة";
                    case Languages.GERMANY:
                        return "Portfolio Nr";
                    case Languages.SORANI:
                        return "ژمارەی تۆمار";
                }
                return "Portfolio Nr";
            }
        }
        /// <summary>
        /// "Account Nr" in ENGLISH, GERMANY and the fallback. Each of the other languages has a
        /// distinct multi-word literal.
        /// </summary>
        public static string AccountNumber
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Hesap No";
                    case Languages.ENGLISH:
                        return "Account Nr";
                    case Languages.ARABIC:
                        return "رقم الحساب";
                    case Languages.GERMANY:
                        return "Account Nr";
                    case Languages.SORANI:
                        return "ذمارةى ئةكاونت";
                }
                return "Account Nr";
            }
        }
        /// <summary>
        /// Combined two-part number heading. TURKISH and ENGLISH use slash abbreviations, "Ç/S No"
        /// and "C/B Nr", while ARABIC and SORANI return a single word with no two-part prefix.
        /// </summary>
        public static string CheckBondNR
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Ç/S No";
                    case Languages.ENGLISH:
                        return "C/B Nr";
                    case Languages.ARABIC:
                        return "رقم";
                    case Languages.GERMANY:
                        return "C/B Nr";
                    case Languages.SORANI:
                        return "ژمارە";
                }
                return "C/B Nr";
            }
        }
        /// <summary>
        /// "Bank" in ENGLISH and the fallback. ARABIC and SORANI have separate literals, so editing
        /// one leaves the other as it is.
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
                        return "بانك";

                }
                return "Bank";
            }
        }
        /// <summary>
        /// "Branch" in ENGLISH and the fallback. The blank lines around the switch's closing brace
        /// are layout only and do not change which branch runs.
        /// </summary>
        public static string Branch
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Şube";
                    case Languages.ENGLISH:
                        return "Branch";
                    case Languages.ARABIC:
                        return "فرع";
                    case Languages.GERMANY:
                        return "Branch";
                    case Languages.SORANI:
                        return "لق";

                }

                return "Branch";
            }
        }
        /// <summary>
        /// ENGLISH and fallback text is "Given". The TURKISH literal is a two-word phrase,
        /// noticeably longer than the English word, which matters when sizing a column for TURKISH.
        /// </summary>
        public static string Given
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Ciro Edilen";
                    case Languages.ENGLISH:
                        return "Given";
                    case Languages.ARABIC:
                        return "معطى";
                    case Languages.GERMANY:
                        return "Given";
                    case Languages.SORANI:
                        return "واز طيرؤ";
                }

                return "Given";
            }
        }
        /// <summary>
        /// "Principal Owner" in ENGLISH and the fallback. Every branch returns a two-word text.
        /// </summary>
        public static string PrincipalOwner
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Asıl Sahibi";
                    case Languages.ENGLISH:
                        return "Principal Owner";
                    case Languages.ARABIC:
                        return "المالك الرئيسي";
                    case Languages.GERMANY:
                        return "Principal Owner";
                    case Languages.SORANI:
                        return "خاوەنی راستەقینەی";

                }
                return "Principal Owner";
            }
        }
        /// <summary>
        /// The member name says Fiche, but ENGLISH, GERMANY and the fallback return "Document
        /// Type". Edit this member to change that caption.
        /// </summary>
        public static string FicheType
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Fiş Tipi";
                    case Languages.ENGLISH:
                        return "Document Type";
                    case Languages.ARABIC:
                        return "نوع المستند";
                    case Languages.GERMANY:
                        return "Document Type";
                    case Languages.SORANI:
                        return "جۆری پسولە";

                }
                return "Document Type";
            }
        }
        /// <summary>
        /// "Debit" in ENGLISH, paired with Credit. DebitCredit supplies the combined abbreviation.
        /// </summary>
        public static string Debit
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Borç";
                    case Languages.ENGLISH:
                        return "Debit";
                    case Languages.ARABIC:
                        return "مدين";
                    case Languages.GERMANY:
                        return "Debit";
                    case Languages.SORANI:
                        return "قةرزةكان";

                }
                return "Debit";
            }
        }
        /// <summary>
        /// "Credit" in ENGLISH. The SORANI literal is a multi-word phrase, much longer than the
        /// other branches, which matters for narrow columns.
        /// </summary>
        public static string Credit
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Alacak";
                    case Languages.ENGLISH:
                        return "Credit";
                    case Languages.ARABIC:
                        return "ائتمان";
                    case Languages.GERMANY:
                        return "Credit";
                    case Languages.SORANI:
                        return "موستةحةقاتى مايةى وةرطرتن";

                }
                return "Credit";
            }
        }
        /// <summary>
        /// TURKISH, ENGLISH, GERMANY and the fallback return the short "Ref". ARABIC and SORANI
        /// return full words instead of an abbreviation.
        /// </summary>
        public static string Reference
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Ref";
                    case Languages.ENGLISH:
                        return "Ref";
                    case Languages.ARABIC:
                        return "مرجع";
                    case Languages.GERMANY:
                        return "Ref";
                    case Languages.SORANI:
                        return "بەرز";

                }
                return "Ref";
            }
        }
        /// <summary>
        /// Direction marker. TURKISH returns "B/A", while ENGLISH, GERMANY, SORANI and the fallback
        /// return "D/C". ARABIC returns a single letter with no slash, so its marker is one
        /// character long.
        /// </summary>
        public static string DebitCredit
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "B/A";
                    case Languages.ENGLISH:
                        return "D/C";
                    case Languages.ARABIC:
                        return "م";
                    case Languages.GERMANY:
                        return "D/C";
                    case Languages.SORANI:
                        return "D/C";

                }
                return "D/C";
            }
        }
        /// <summary>
        /// "Quantity" in ENGLISH. The SORANI literal equals Total's SORANI literal, so the two
        /// headings coincide in SORANI.
        /// </summary>
        public static string Quantity
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Miktar";
                    case Languages.ENGLISH:
                        return "Quantity";
                    case Languages.ARABIC:
                        return "كمية";
                    case Languages.GERMANY:
                        return "Quantity";
                    case Languages.SORANI:
                        return "برِ";
                }
                return "Quantity";
            }
        }
        /// <summary>
        /// "Price" in ENGLISH. NetPrice, CostPrice and CurrencyPrice are the qualified variants,
        /// each with its own literal per language.
        /// </summary>
        public static string Price
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Fiyat";
                    case Languages.ENGLISH:
                        return "Price";
                    case Languages.ARABIC:
                        return "السعر";
                    case Languages.GERMANY:
                        return "Price";
                    case Languages.SORANI:
                        return "نرخ";

                }
                return "Price";
            }
        }
        /// <summary>
        /// "Net Price" in ENGLISH. The TURKISH text is Net followed by the same word that Price
        /// returns for TURKISH.
        /// </summary>
        public static string NetPrice
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Net Fiyat";
                    case Languages.ENGLISH:
                        return "Net Price";
                    case Languages.ARABIC:
                        return "السعر الصافي";
                    case Languages.GERMANY:
                        return "Net Price";
                    case Languages.SORANI:
                        return "نرخی روون";

                }
                return "Net Price";
            }
        }
        /// <summary>
        /// "Net Total" in ENGLISH. The TURKISH text is Net followed by Total's TURKISH word, just
        /// as the ENGLISH texts differ only by that prefix.
        /// </summary>
        public static string NetTotal
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Net Tutar";
                    case Languages.ENGLISH:
                        return "Net Total";
                    case Languages.ARABIC:
                        return "المجموع الصافي";
                    case Languages.GERMANY:
                        return "Net Total";
                    case Languages.SORANI:
                        return "برِى ثارةى كؤتايى";

                }
                return "Net Total";
            }
        }
        /// <summary>
        /// "Cost Price" in ENGLISH. The TURKISH text puts a cost word in front of Price's TURKISH
        /// word, the same way NetPrice does.
        /// </summary>
        public static string CostPrice
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Maliyet Fiyat";
                    case Languages.ENGLISH:
                        return "Cost Price";
                    case Languages.ARABIC:
                        return "سعر الكلفة";
                    case Languages.GERMANY:
                        return "Cost Price";
                    case Languages.SORANI:
                        return "نرخی تێچوو";

                }
                return "Cost Price";
            }
        }
        /// <summary>
        /// "Cost Total" in ENGLISH. Unlike NetTotal, the TURKISH text here does not reuse Total's
        /// TURKISH word, so changing Total's wording leaves this one unchanged.
        /// </summary>
        public static string CostTotal
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Maliyet Toplam";
                    case Languages.ENGLISH:
                        return "Cost Total";
                    case Languages.ARABIC:
                        return "مجموع التكلفة";
                    case Languages.GERMANY:
                        return "Cost Total";
                    case Languages.SORANI:
                        return "نرخی گشتی تێچوو";

                }
                return "Cost Total";
            }
        }
        /// <summary>
        /// "Rate" in ENGLISH and the fallback. Every branch returns a single word.
        /// </summary>
        public static string Rate
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Oran";
                    case Languages.ENGLISH:
                        return "Rate";
                    case Languages.ARABIC:
                        return "معدل";
                    case Languages.GERMANY:
                        return "Rate";
                    case Languages.SORANI:
                        return "رێژە";

                }
                return "Rate";
            }
        }
        /// <summary>
        /// Slash-joined pair, "Profit/Loss" in ENGLISH, GERMANY and similar in TURKISH. The ARABIC
        /// literal has spaces on both sides of its slash and the SORANI one a space after it, so
        /// splitting on "/" leaves whitespace on the parts in those languages.
        /// </summary>
        public static string ProfitLoss
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Kar/Zarar";
                    case Languages.ENGLISH:
                        return "Profit/Loss";
                    case Languages.ARABIC:
                        return "الربح / الخسارة";
                    case Languages.GERMANY:
                        return "Profit/Loss";
                    case Languages.SORANI:
                        return "قازانج/ زەرەر";

                }
                return "Profit/Loss";
            }
        }
        /// <summary>
        /// ENGLISH orders the words "Discount Total" although the member is TotalDiscount. The
        /// TURKISH text is abbreviated and ends with a dot.
        /// </summary>
        public static string TotalDiscount
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Toplam Ind.";
                    case Languages.ENGLISH:
                        return "Discount Total";
                    case Languages.ARABIC:
                        return "مجموع الخصم";
                    case Languages.GERMANY:
                        return "Discount Total";
                    case Languages.SORANI:
                        return "کۆی داشکان";

                }
                return "Discount Total";
            }
        }
        /// <summary>
        /// "Parameters" in ENGLISH and the fallback. Each language has its own literal.
        /// </summary>
        public static string Parameters
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Parametreler";
                    case Languages.ENGLISH:
                        return "Parameters";
                    case Languages.ARABIC:
                        return "المعلمات";
                    case Languages.GERMANY:
                        return "Parameters";
                    case Languages.SORANI:
                        return "لايةنةكان";

                }
                return "Parameters";
            }
        }
        /// <summary>
        /// "Phone" in ENGLISH. The ARABIC literal ends with a space, so comparing or measuring it
        /// without trimming counts one extra character.
        /// </summary>
        public static string Phone
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Telefon";
                    case Languages.ENGLISH:
                        return "Phone";
                    case Languages.ARABIC:
                        return "هاتف ";
                    case Languages.GERMANY:
                        return "Phone";
                    case Languages.SORANI:
                        return "ذمارةى تةلةفون";
                }
                return "Phone";
            }
        }
        /// <summary>
        /// TURKISH, ENGLISH, GERMANY and the fallback all return the hyphenated "E-mail". ARABIC
        /// and SORANI have their own spellings.
        /// </summary>
        public static string Email
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "E-mail";
                    case Languages.ENGLISH:
                        return "E-mail";
                    case Languages.ARABIC:
                        return "إيميل";
                    case Languages.GERMANY:
                        return "E-mail";
                    case Languages.SORANI:
                        return "ئيميَلَ";
                }
                return "E-mail";
            }
        }
        /// <summary>
        /// "Incharge", written as one word, in ENGLISH and GERMANY. The ARABIC literal ends with a
        /// space.
        /// </summary>
        public static string Incharge
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Yetkili";
                    case Languages.ENGLISH:
                        return "Incharge";
                    case Languages.ARABIC:
                        return "مسؤول ";
                    case Languages.GERMANY:
                        return "Incharge";
                    case Languages.SORANI:
                        return "ريَثيَدراو";
                }
                return "Incharge";
            }
        }
        /// <summary>
        /// "City" in ENGLISH. The TURKISH literal is two capital letters, the only upper-case
        /// TURKISH value among the address headings City, Town, District and Country.
        /// </summary>
        public static string City
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "İL";
                    case Languages.ENGLISH:
                        return "City";
                    case Languages.ARABIC:
                        return "مدينة";
                    case Languages.GERMANY:
                        return "City";
                    case Languages.SORANI:
                        return "شار";
                }
                return "City";
            }
        }
        /// <summary>
        /// "Town" in ENGLISH. As with Phone, the ARABIC literal ends in a space.
        /// </summary>
        public static string Town
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "İlçe";
                    case Languages.ENGLISH:
                        return "Town";
                    case Languages.ARABIC:
                        return "بلدة ";
                    case Languages.GERMANY:
                        return "Town";
                    case Languages.SORANI:
                        return "شارۆچکە";
                }
                return "Town";
            }
        }
        /// <summary>
        /// "District" in ENGLISH. The ARABIC literal again carries a trailing space.
        /// </summary>
        public static string District
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Semt";
                    case Languages.ENGLISH:
                        return "District";
                    case Languages.ARABIC:
                        return "منطقة ";
                    case Languages.GERMANY:
                        return "District";
                    case Languages.SORANI:
                        return "گەرەک";
                }
                return "District";
            }
        }
        /// <summary>
        /// "Country" in ENGLISH. The ARABIC literal has no trailing space, unlike Town and
        /// District.
        /// </summary>
        public static string Country
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Ülke";
                    case Languages.ENGLISH:
                        return "Country";
                    case Languages.ARABIC:
                        return "بلد";
                    case Languages.GERMANY:
                        return "Country";
                    case Languages.SORANI:
                        return "ولاَت";
                }
                return "Country";
            }
        }
        /// <summary>
        /// "Latitude" in ENGLISH. The ARABIC literal ends with a space.
        /// </summary>
        public static string Latitude
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Enlem";
                    case Languages.ENGLISH:
                        return "Latitude";
                    case Languages.ARABIC:
                        return "خط العرض ";
                    case Languages.GERMANY:
                        return "Latitude";
                    case Languages.SORANI:
                        return "پانی";
                }
                return "Latitude";
            }
        }
        /// <summary>
        /// "Longitude" in ENGLISH. As with Latitude, the ARABIC literal ends with a space.
        /// </summary>
        public static string Longitude
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Boylam";
                    case Languages.ENGLISH:
                        return "Longitude";
                    case Languages.ARABIC:
                        return "خط الطول ";
                    case Languages.GERMANY:
                        return "Longitude";
                    case Languages.SORANI:
                        return "بەرزی";
                }
                return "Longitude";
            }
        }
        /// <summary>
        /// "Currency Code" in ENGLISH. In TURKISH only the first word is capitalised, while ENGLISH
        /// capitalises both words.
        /// </summary>
        public static string CurrencyCode
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Döviz kodu";
                    case Languages.ENGLISH:
                        return "Currency Code";
                    case Languages.ARABIC:
                        return "رمز العملة";
                    case Languages.GERMANY:
                        return "Currency Code";
                    case Languages.SORANI:
                        return "كؤدى دراو";
                }
                return "Currency Code";
            }
        }
        /// <summary>
        /// "Currency Price" in ENGLISH. The ARABIC and SORANI literals are the same strings that
        /// CurrencyCurr returns for those languages.
        /// </summary>
        public static string CurrencyPrice
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Döviz Fiyat";
                    case Languages.ENGLISH:
                        return "Currency Price";
                    case Languages.ARABIC:
                        return "سعر الصرف";
                    case Languages.GERMANY:
                        return "Currency Price";
                    case Languages.SORANI:
                        return "نرخى دراو";
                }
                return "Currency Price";
            }
        }
        /// <summary>
        /// ENGLISH, GERMANY and the fallback return "Exchange", which does not contain the word
        /// Currency. ARABIC and SORANI return the same strings as CurrencyPrice, so in those
        /// languages the two headings read the same.
        /// </summary>
        public static string CurrencyCurr
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Döviz Kuru";
                    case Languages.ENGLISH:
                        return "Exchange";
                    case Languages.ARABIC:
                        return "سعر الصرف";
                    case Languages.GERMANY:
                        return "Exchange";
                    case Languages.SORANI:
                        return "نرخى دراو";
                }
                return "Exchange";
            }
        }
        /// <summary>
        /// ENGLISH returns "Grand Total" even though the member name says General. The TURKISH text
        /// is abbreviated with a dot.
        /// </summary>
        public static string GeneralTotal
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Genel Topl.";
                    case Languages.ENGLISH:
                        return "Grand Total";
                    case Languages.ARABIC:
                        return "المجموع الإجمالي";
                    case Languages.GERMANY:
                        return "Grand Total";
                    case Languages.SORANI:
                        return "کۆی گشتی";
                }
                return "Grand Total";
            }
        }
        /// <summary>
        /// "Currency Total" in ENGLISH. CurrencyInput and CurrencyOutput reuse its ARABIC and
        /// SORANI literals unchanged.
        /// </summary>
        public static string CurrencyTotal
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Döviz Topl.";
                    case Languages.ENGLISH:
                        return "Currency Total";
                    case Languages.ARABIC:
                        return "مجموع العملة";
                    case Languages.GERMANY:
                        return "Currency Total";
                    case Languages.SORANI:
                        return "کۆی گشتی پارەی بیانی";
                }
                return "Currency Total";
            }
        }
        /// <summary>
        /// ENGLISH "Currency(I)" and TURKISH "Döviz(G)" mark the direction with a letter in
        /// parentheses and no space. ARABIC and SORANI return the CurrencyTotal text, so they carry
        /// no direction marker and match CurrencyOutput.
        /// </summary>
        public static string CurrencyInput
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Döviz(G)";
                    case Languages.ENGLISH:
                        return "Currency(I)";
                    case Languages.ARABIC:
                        return "مجموع العملة";
                    case Languages.GERMANY:
                        return "Currency(I)";
                    case Languages.SORANI:
                        return "کۆی گشتی پارەی بیانی";
                }
                return "Currency(I)";
            }
        }
        /// <summary>
        /// ENGLISH "Currency(O)" and TURKISH "Döviz(C)" carry a direction letter. ARABIC and SORANI
        /// are identical to CurrencyInput and CurrencyTotal in those languages.
        /// </summary>
        public static string CurrencyOutput
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Döviz(C)";
                    case Languages.ENGLISH:
                        return "Currency(O)";
                    case Languages.ARABIC:
                        return "مجموع العملة";
                    case Languages.GERMANY:
                        return "Currency(O)";
                    case Languages.SORANI:
                        return "کۆی گشتی پارەی بیانی";
                }
                return "Currency(O)";
            }
        }
        /// <summary>
        /// "Salesman Code" in ENGLISH. SalesmanCodeNotEmptyMessage holds the matching validation
        /// text.
        /// </summary>
        public static string SalesmanCode
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Plasiyer Kodu";
                    case Languages.ENGLISH:
                        return "Salesman Code";
                    case Languages.ARABIC:
                        return "رمز البائع";
                    case Languages.GERMANY:
                        return "Salesman Code";
                    case Languages.SORANI:
                        return "كؤدى فرؤشيار";
                }
                return "Salesman Code";
            }
        }
        /// <summary>
        /// "Salesman Name" in ENGLISH, paired with SalesmanCode.
        /// </summary>
        public static string SalesmanName
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Plasiyer Adı";
                    case Languages.ENGLISH:
                        return "Salesman Name";
                    case Languages.ARABIC:
                        return "البائع اسم";
                    case Languages.GERMANY:
                        return "Salesman Name";
                    case Languages.SORANI:
                        return "ناوی پلاسیەر";
                }
                return "Salesman Name";
            }
        }
        /// <summary>
        /// ENGLISH spells the member out as "Special Code". The ARABIC literal ends with a space
        /// and is returned unchanged by Specode2 through Specode5.
        /// </summary>
        public static string Specode
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Özelkod";
                    case Languages.ENGLISH:
                        return "Special Code";
                    case Languages.ARABIC:
                        return "كود خاص ";
                    case Languages.GERMANY:
                        return "Special Code";
                    case Languages.SORANI:
                        return "كؤدى تايبةت";
                }
                return "Special Code";
            }
        }
        /// <summary>
        /// TURKISH, ENGLISH and GERMANY append " 2", and SORANI appends a 2 with no space. ARABIC
        /// returns Specode's unnumbered text, so ARABIC readers see the same heading for all five
        /// special codes.
        /// </summary>
        public static string Specode2
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Özelkod 2";
                    case Languages.ENGLISH:
                        return "Special Code 2";
                    case Languages.ARABIC:
                        return "كود خاص ";
                    case Languages.GERMANY:
                        return "Special Code 2";
                    case Languages.SORANI:
                        return "كؤدى تايبةت2";
                }
                return "Special Code 2";
            }
        }
        /// <summary>
        /// Same scheme as Specode2 with the number 3: numbered in TURKISH, ENGLISH, GERMANY and
        /// SORANI, unnumbered in ARABIC.
        /// </summary>
        public static string Specode3
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Özelkod 3";
                    case Languages.ENGLISH:
                        return "Special Code 3";
                    case Languages.ARABIC:
                        return "كود خاص ";
                    case Languages.GERMANY:
                        return "Special Code 3";
                    case Languages.SORANI:
                        return "كؤدى تايبةت3";
                }
                return "Special Code 3";
            }
        }
        /// <summary>
        /// Numbered 4 in every branch except ARABIC, which returns the shared Specode text
        /// including its trailing space.
        /// </summary>
        public static string Specode4
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Özelkod 4";
                    case Languages.ENGLISH:
                        return "Special Code 4";
                    case Languages.ARABIC:
                        return "كود خاص ";
                    case Languages.GERMANY:
                        return "Special Code 4";
                    case Languages.SORANI:
                        return "كؤدى تايبةت4";
                }
                return "Special Code 4";
            }
        }
        /// <summary>
        /// Last of the numbered special codes. ARABIC again returns the unnumbered Specode literal,
        /// so changing that literal means updating all five properties.
        /// </summary>
        public static string Specode5
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Özelkod 5";
                    case Languages.ENGLISH:
                        return "Special Code 5";
                    case Languages.ARABIC:
                        return "كود خاص ";
                    case Languages.GERMANY:
                        return "Special Code 5";
                    case Languages.SORANI:
                        return "كؤدى تايبةت5";
                }
                return "Special Code 5";
            }
        }
        /// <summary>
        /// "Group" in ENGLISH and the fallback. Every branch returns a single word.
        /// </summary>
        public static string Group
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Grup";
                    case Languages.ENGLISH:
                        return "Group";
                    case Languages.ARABIC:
                        return "مجموعة";
                    case Languages.GERMANY:
                        return "Group";
                    case Languages.SORANI:
                        return "گروپ";
                }
                return "Group";
            }
        }
        /// <summary>
        /// "Transaction Count" in ENGLISH. The TURKISH, ARABIC and SORANI literals are each two
        /// words.
        /// </summary>
        public static string TransactionCount
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Hareket Adeti";
                    case Languages.ENGLISH:
                        return "Transaction Count";
                    case Languages.ARABIC:
                        return "عدد المعاملات";
                    case Languages.GERMANY:
                        return "Transaction Count";
                    case Languages.SORANI:
                        return "ژمارەی جموجۆڵ";
                }
                return "Transaction Count";
            }
        }
        /// <summary>
        /// "Warehouse" in ENGLISH. AllWarehouse returns its own plural literal and does not build
        /// on this value.
        /// </summary>
        public static string Warehouse
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Ambar";
                    case Languages.ENGLISH:
                        return "Warehouse";
                    case Languages.ARABIC:
                        return "مستودع";
                    case Languages.GERMANY:
                        return "Warehouse";
                    case Languages.SORANI:
                        return "كؤطاكان";
                }
                return "Warehouse";
            }
        }
        /// <summary>
        /// "Delivery Date" in ENGLISH. DeliveryQuantity is the companion heading.
        /// </summary>
        public static string DeliveryDate
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Teslim Tarihi";
                    case Languages.ENGLISH:
                        return "Delivery Date";
                    case Languages.ARABIC:
                        return "تاريخ التسليم";
                    case Languages.GERMANY:
                        return "Delivery Date";
                    case Languages.SORANI:
                        return "رێکەوتی وەرگرتن";
                }
                return "Delivery Date";
            }
        }
        /// <summary>
        /// "Delivery Quantity" in ENGLISH. The TURKISH text shares its first word with
        /// DeliveryDate's TURKISH text.
        /// </summary>
        public static string DeliveryQuantity
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Teslim Miktarı";
                    case Languages.ENGLISH:
                        return "Delivery Quantity";
                    case Languages.ARABIC:
                        return "كمية التسليم";
                    case Languages.GERMANY:
                        return "Delivery Quantity";
                    case Languages.SORANI:
                        return "ژمارەی وەرگرتن";
                }
                return "Delivery Quantity";
            }
        }
        /// <summary>
        /// "Remaining" in ENGLISH. SORANI returns the same literal as Available's SORANI branch.
        /// </summary>
        public static string Remaining
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Kalan";
                    case Languages.ENGLISH:
                        return "Remaining";
                    case Languages.ARABIC:
                        return "متبق";
                    case Languages.GERMANY:
                        return "Remaining";
                    case Languages.SORANI:
                        return "بالاَنس";
                }
                return "Remaining";
            }
        }
        /// <summary>
        /// TURKISH returns the abbreviation "KDV" while ENGLISH returns "Tax". VatTotal starts its
        /// TURKISH text with the same abbreviation.
        /// </summary>
        public static string Tax
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "KDV";
                    case Languages.ENGLISH:
                        return "Tax";
                    case Languages.ARABIC:
                        return "ضريبة";
                    case Languages.GERMANY:
                        return "Tax";
                    case Languages.SORANI:
                        return "باج";
                }
                return "Tax";
            }
        }
        /// <summary>
        /// "Vat Total" in ENGLISH, with Vat in mixed case. TURKISH uses the abbreviation from Tax
        /// followed by a dotted short word.
        /// </summary>
        public static string VatTotal
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "KDV Topl.";
                    case Languages.ENGLISH:
                        return "Vat Total";
                    case Languages.ARABIC:
                        return "إجمالي ضريبة القيمة المضافة";
                    case Languages.GERMANY:
                        return "Vat Total";
                    case Languages.SORANI:
                        return "کۆی گشتی باج";
                }
                return "Vat Total";
            }
        }
        /// <summary>
        /// "Unit" in ENGLISH and the fallback. Every branch returns a single word.
        /// </summary>
        public static string Unit
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Birim";
                    case Languages.ENGLISH:
                        return "Unit";
                    case Languages.ARABIC:
                        return "وحدة";
                    case Languages.GERMANY:
                        return "Unit";
                    case Languages.SORANI:
                        return "یەکە";
                }
                return "Unit";
            }
        }
        /// <summary>
        /// "Quantity Total" in ENGLISH. TURKISH puts its abbreviated total word first, followed by
        /// the same word that Quantity returns for TURKISH.
        /// </summary>
        public static string QuantityTotal
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Topl. Miktar";
                    case Languages.ENGLISH:
                        return "Quantity Total";
                    case Languages.ARABIC:
                        return "مجموع الكمية";
                    case Languages.GERMANY:
                        return "Quantity Total";
                    case Languages.SORANI:
                        return "ژمارەی گشتی";
                }
                return "Quantity Total";
            }
        }
        /// <summary>
        /// "Starting Date" in ENGLISH. StartingTime, EndDate and EndTime complete the set of range
        /// captions.
        /// </summary>
        public static string StartingDate
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Başlangıç Tarihi";
                    case Languages.ENGLISH:
                        return "Starting Date";
                    case Languages.ARABIC:
                        return "تاريخ البدء";
                    case Languages.GERMANY:
                        return "Starting Date";
                    case Languages.SORANI:
                        return "رێکەوتی دەستپێک";
                }
                return "Starting Date";
            }
        }
        /// <summary>
        /// "Starting Time" in ENGLISH. The TURKISH text shares its first word with StartingDate's
        /// TURKISH text.
        /// </summary>
        public static string StartingTime
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Başlangıç Saati";
                    case Languages.ENGLISH:
                        return "Starting Time";
                    case Languages.ARABIC:
                        return "وقت البدء";
                    case Languages.GERMANY:
                        return "Starting Time";
                    case Languages.SORANI:
                        return "کاتژمێری دەستپێک";
                }
                return "Starting Time";
            }
        }
        /// <summary>
        /// "End Date" in ENGLISH. The ARABIC literal is the same as ExpiryDate's, so the two
        /// headings coincide in ARABIC.
        /// </summary>
        public static string EndDate
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Bitiş Tarihi";
                    case Languages.ENGLISH:
                        return "End Date";
                    case Languages.ARABIC:
                        return "تاريخ الانتهاء";
                    case Languages.GERMANY:
                        return "End Date";
                    case Languages.SORANI:
                        return "رێکەوتی کۆتایی هاتن";
                }
                return "End Date";
            }
        }
        /// <summary>
        /// "End Time" in ENGLISH, the counterpart of StartingTime. Its TURKISH text shares its
        /// first word with EndDate's TURKISH text.
        /// </summary>
        public static string EndTime
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Bitiş Saati";
                    case Languages.ENGLISH:
                        return "End Time";
                    case Languages.ARABIC:
                        return "وقت النهاية";
                    case Languages.GERMANY:
                        return "End Time";
                    case Languages.SORANI:
                        return "کاتژمێری کۆتایی هاتن";
                }
                return "End Time";
            }
        }
        /// <summary>
        /// "Department" in ENGLISH and the fallback. Every branch returns a single word.
        /// </summary>
        public static string Department
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Bölüm";
                    case Languages.ENGLISH:
                        return "Department";
                    case Languages.ARABIC:
                        return "قسم";
                    case Languages.GERMANY:
                        return "Department";
                    case Languages.SORANI:
                        return "بەش";
                }
                return "Department";
            }
        }
        /// <summary>
        /// "Customer Type" in ENGLISH. The TURKISH text uses a different customer word from the one
        /// in CustomerCode and CustomerName.
        /// </summary>
        public static string CustomerType
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Müşteri Tipi";
                    case Languages.ENGLISH:
                        return "Customer Type";
                    case Languages.ARABIC:
                        return "نوع العميل";
                    case Languages.GERMANY:
                        return "Customer Type";
                    case Languages.SORANI:
                        return "جۆری کریار";
                }
                return "Customer Type";
            }
        }
        /// <summary>
        /// "Visit Reason" in ENGLISH and the fallback. Each language has a separate two-word
        /// literal.
        /// </summary>
        public static string VisitReason
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Ziyaret Sebebi";
                    case Languages.ENGLISH:
                        return "Visit Reason";
                    case Languages.ARABIC:
                        return "سبب الزيارة";
                    case Languages.GERMANY:
                        return "Visit Reason";
                    case Languages.SORANI:
                        return "هۆی سەردانیکردن";
                }
                return "Visit Reason";
            }
        }
        /// <summary>
        /// ENGLISH returns "Reference Person". The member itself is spelled RefrencedPerson, and
        /// callers must use that spelling.
        /// </summary>
        public static string RefrencedPerson
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Referans Kişi";
                    case Languages.ENGLISH:
                        return "Reference Person";
                    case Languages.ARABIC:
                        return "شخص مرجعي";
                    case Languages.GERMANY:
                        return "Reference Person";
                    case Languages.SORANI:
                        return "کەسی پشتگیریکەر";
                }
                return "Reference Person";
            }
        }
        /// <summary>
        /// "Project Code" in ENGLISH and the fallback.
        /// </summary>
        public static string ProjectCode
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Proje Kodu";
                    case Languages.ENGLISH:
                        return "Project Code";
                    case Languages.ARABIC:
                        return "رمز المشروع";
                    case Languages.GERMANY:
                        return "Project Code";
                    case Languages.SORANI:
                        return "کۆدی پرۆژە";
                }
                return "Project Code";
            }
        }
        /// <summary>
        /// "Current Width" in ENGLISH. It sits with EditCoumnWidth and the fix and unfix captions
        /// among the column-setting texts.
        /// </summary>
        public static string CurrentWidth
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Mevcut Genişlik";
                    case Languages.ENGLISH:
                        return "Current Width";
                    case Languages.ARABIC:
                        return "العرض الحالي";
                    case Languages.GERMANY:
                        return "Current Width";
                    case Languages.SORANI:
                        return "بەرفراوانی بەردەست";
                }
                return "Current Width";
            }
        }
        /// <summary>
        /// ENGLISH and TURKISH put spaces around the slash, as in "Save / Delete Settings". SORANI
        /// uses a slash with no spaces.
        /// </summary>
        public static string SaveDeleteSettings
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Ayarlar Kaydet / Sil";
                    case Languages.ENGLISH:
                        return "Save / Delete Settings";
                    case Languages.ARABIC:
                        return "حفظ / حذف الإعدادات";
                    case Languages.GERMANY:
                        return "Save / Delete Settings";
                    case Languages.SORANI:
                        return "رێکخستنەکان پاشەکەوت/سڕینەوە";
                }
                return "Save / Delete Settings";
            }
        }
        /// <summary>
        /// ENGLISH returns the sentence-case "Reset the settings", unlike the title case of
        /// SaveDeleteSettings. ResetSettingsQuestion holds the matching confirmation text.
        /// </summary>
        public static string ResetSettings
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Ayarları Sıfırla";
                    case Languages.ENGLISH:
                        return "Reset the settings";
                    case Languages.ARABIC:
                        return "إعادة ضبط الإعدادات";
                    case Languages.GERMANY:
                        return "Reset the settings";
                    case Languages.SORANI:
                        return "سفرکردنەوەی رێکخستنەکان";
                }
                return "Reset the settings";
            }
        }
        /// <summary>
        /// Confirmation prompt. TURKISH, ENGLISH and GERMANY end with ".?", and ARABIC with a
        /// period followed by an Arabic question mark. The SORANI literal ends with a space after
        /// its question mark.
        /// </summary>
        public static string ResetSettingsQuestion
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Rapor ayarları ilk haline döndürülecektir. Emin misiniz.?";
                    case Languages.ENGLISH:
                        return "The report settings will be restored. Are you sure.?";
                    case Languages.ARABIC:
                        return "سيتم استعادة إعدادات التقرير. هل أنت واثق.؟";
                    case Languages.GERMANY:
                        return "The report settings will be restored. Are you sure.?";
                    case Languages.SORANI:
                        return "رێکخستنەکانی راپۆرت دەگەرێتەوە سەرەتای خۆی، ئایا دڵنیایت؟ ";
                }
                return "The report settings will be restored. Are you sure.?";
            }
        }
        /// <summary>
        /// "Fix Column to Left" in ENGLISH. FixRight and UnFixColumn complete the set of
        /// column-pinning captions.
        /// </summary>
        public static string FixLeft
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Sol Tarafa Sabitle";
                    case Languages.ENGLISH:
                        return "Fix Column to Left";
                    case Languages.ARABIC:
                        return "إصلاح العمود إلى اليسار";
                    case Languages.GERMANY:
                        return "Fix Column to Left";
                    case Languages.SORANI:
                        return "بۆ لای چەپ جێگیری بکە";
                }
                return "Fix Column to Left";
            }
        }
        /// <summary>
        /// Mirror of FixLeft, with "Fix Column to Right" in ENGLISH.
        /// </summary>
        public static string FixRight
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Sağ Tarafa Sabitle";
                    case Languages.ENGLISH:
                        return "Fix Column to Right";
                    case Languages.ARABIC:
                        return "إصلاح العمود إلى اليمين";
                    case Languages.GERMANY:
                        return "Fix Column to Right";
                    case Languages.SORANI:
                        return "بۆ لای راست جێگیری بکە";
                }
                return "Fix Column to Right";
            }
        }
        /// <summary>
        /// ENGLISH returns "Unfix Column" with a lower-case f, although the member name capitalises
        /// the F.
        /// </summary>
        public static string UnFixColumn
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Sabitlemeyi Kaldır";
                    case Languages.ENGLISH:
                        return "Unfix Column";
                    case Languages.ARABIC:
                        return "عمود غير ثابت";
                    case Languages.GERMANY:
                        return "Unfix Column";
                    case Languages.SORANI:
                        return "جێگیربوونەکە لابەرە";
                }
                return "Unfix Column";
            }
        }
        /// <summary>
        /// ENGLISH returns "Edit Column Width". The member is spelled EditCoumnWidth and must be
        /// referenced that way.
        /// </summary>
        public static string EditCoumnWidth
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Kolon Genişliğini Düzenle";
                    case Languages.ENGLISH:
                        return "Edit Column Width";
                    case Languages.ARABIC:
                        return "تحرير عرض العمود";
                    case Languages.GERMANY:
                        return "Edit Column Width";
                    case Languages.SORANI:
                        return "فراوانی ستونەکە رێکبخە";
                }
                return "Edit Column Width";
            }
        }
        /// <summary>
        /// "Hour" in ENGLISH and the fallback. Every branch returns a single word.
        /// </summary>
        public static string Hour
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Saat";
                    case Languages.ENGLISH:
                        return "Hour";
                    case Languages.ARABIC:
                        return "ساعة";
                    case Languages.GERMANY:
                        return "Hour";
                    case Languages.SORANI:
                        return "كات";
                }
                return "Hour";
            }
        }
        /// <summary>
        /// "Debtors" in ENGLISH. The TURKISH text is a two-word phrase whose second word it shares
        /// with Creditors' TURKISH text.
        /// </summary>
        public static string Debtors
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Borçlu Hesaplar";
                    case Languages.ENGLISH:
                        return "Debtors";
                    case Languages.ARABIC:
                        return "المدينين";
                    case Languages.GERMANY:
                        return "Debtors";
                    case Languages.SORANI:
                        return "هەژماری قەرزار";
                }
                return "Debtors";
            }
        }
        /// <summary>
        /// "Creditors" in ENGLISH, the counterpart of Debtors.
        /// </summary>
        public static string Creditors
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Alacaklı Hesaplar";
                    case Languages.ENGLISH:
                        return "Creditors";
                    case Languages.ARABIC:
                        return "الدائنين";
                    case Languages.GERMANY:
                        return "Creditors";
                    case Languages.SORANI:
                        return "هەژماری کڕیار";
                }
                return "Creditors";
            }
        }
        /// <summary>
        /// ENGLISH "0 Balance" puts the digit first. TURKISH wraps the 0 in single quotes, and
        /// SORANI writes a colon followed by 0. In every branch the 0 is literal text, not a
        /// formatted number.
        /// </summary>
        public static string ZeroBalance
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Bakiyesi '0' Olanlar";
                    case Languages.ENGLISH:
                        return "0 Balance";
                    case Languages.ARABIC:
                        return "0 الرصيد";
                    case Languages.GERMANY:
                        return "0 Balance";
                    case Languages.SORANI:
                        return "بالاَنس:0";
                }
                return "0 Balance";
            }
        }
        /// <summary>
        /// "Greater than 0" in ENGLISH. TURKISH again quotes the 0, and every branch contains the
        /// ASCII digit 0 rather than a localised digit.
        /// </summary>
        public static string GreaterZero
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "'0'dan Büyük Olanlar";
                    case Languages.ENGLISH:
                        return "Greater than 0";
                    case Languages.ARABIC:
                        return "أكبر من 0";
                    case Languages.GERMANY:
                        return "Greater than 0";
                    case Languages.SORANI:
                        return "گەورەتر لە 0";
                }
                return "Greater than 0";
            }
        }
        /// <summary>
        /// "Less than 0" in ENGLISH. It mirrors GreaterZero, including the quoted 0 in TURKISH and
        /// the ASCII 0 in every branch.
        /// </summary>
        public static string LessZero
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "'0'dan Küçük Olanlar";
                    case Languages.ENGLISH:
                        return "Less than 0";
                    case Languages.ARABIC:
                        return "اقل من 0";
                    case Languages.GERMANY:
                        return "Less than 0";
                    case Languages.SORANI:
                        return "بچوکتر لە 0";
                }
                return "Less than 0";
            }
        }
        /// <summary>
        /// ENGLISH returns "Save / Download Report Template" with a spaced slash. TURKISH and
        /// SORANI use an unspaced slash.
        /// </summary>
        public static string SaveDownloadReportTemplate
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Rapor Şablonu Kaydet/İndir";
                    case Languages.ENGLISH:
                        return "Save / Download Report Template";
                    case Languages.ARABIC:
                        return "حفظ / تنزيل قالب التقرير";
                    case Languages.GERMANY:
                        return "Save / Download Report Template";
                    case Languages.SORANI:
                        return "پاشەکەوت/دابەزاندنی شێوەی راپۆرت";
                }
                return "Save / Download Report Template";
            }
        }
        /// <summary>
        /// "Back Up Reports to Server" in ENGLISH. DownloadReports is the reverse action and Backup
        /// is the short form.
        /// </summary>
        public static string BackupReports
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Raporları Sunucuya Yedekle";
                    case Languages.ENGLISH:
                        return "Back Up Reports to Server";
                    case Languages.ARABIC:
                        return "النسخ الاحتياطي للتقارير إلى الخادم";
                    case Languages.GERMANY:
                        return "Back Up Reports to Server";
                    case Languages.SORANI:
                        return "راپۆرتەکان بخە سەر پەخشکەر";
                }
                return "Back Up Reports to Server";
            }
        }
        /// <summary>
        /// "Download Reports from Server" in ENGLISH, the counterpart of BackupReports.
        /// </summary>
        public static string DownloadReports
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Raporları Sunucudan İndir";
                    case Languages.ENGLISH:
                        return "Download Reports from Server";
                    case Languages.ARABIC:
                        return "تحميل التقارير من الخادم";
                    case Languages.GERMANY:
                        return "Download Reports from Server";
                    case Languages.SORANI:
                        return "راپۆرت لە پەخشکەر دابەزێنە";
                }
                return "Download Reports from Server";
            }
        }
        /// <summary>
        /// One-word "Backup" in ENGLISH, while BackupReports writes Back Up as two words.
        /// </summary>
        public static string Backup
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Yedekle";
                    case Languages.ENGLISH:
                        return "Backup";
                    case Languages.ARABIC:
                        return "دعم";
                    case Languages.GERMANY:
                        return "Backup";
                    case Languages.SORANI:
                        return "پاشەکەوت بکە";
                }
                return "Backup";
            }
        }
        /// <summary>
        /// "Download" in ENGLISH and the fallback. The short form sits beside DownloadReports.
        /// </summary>
        public static string Download
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "İndir";
                    case Languages.ENGLISH:
                        return "Download";
                    case Languages.ARABIC:
                        return "تحميل";
                    case Languages.GERMANY:
                        return "Download";
                    case Languages.SORANI:
                        return "دایبەزێنە";
                }
                return "Download";
            }
        }
        /// <summary>
        /// TURKISH, ENGLISH, GERMANY and the fallback return all-capital text, "USER" in ENGLISH,
        /// unlike the mixed case of most other headings.
        /// </summary>
        public static string User
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "KULLANICI";
                    case Languages.ENGLISH:
                        return "USER";
                    case Languages.ARABIC:
                        return "المستعمل";
                    case Languages.GERMANY:
                        return "USER";
                    case Languages.SORANI:
                        return "بةكارهيَنةر";
                }
                return "USER";
            }
        }
        /// <summary>
        /// ENGLISH, GERMANY and the fallback return the upper-case "INVENTORY METHOD", while
        /// TURKISH is in title case, the reverse of User's TURKISH branch.
        /// </summary>
        public static string InventoryMethod
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Envanter Yöntemi";
                    case Languages.ENGLISH:
                        return "INVENTORY METHOD";
                    case Languages.ARABIC:
                        return "طريقة الجرد";
                    case Languages.GERMANY:
                        return "INVENTORY METHOD";
                    case Languages.SORANI:
                        return "شێوەی جەرد";
                }
                return "INVENTORY METHOD";
            }
        }
        /// <summary>
        /// ENGLISH returns the plural "All Warehouses" although the member name is singular.
        /// </summary>
        public static string AllWarehouse
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Tüm Ambarlar";
                    case Languages.ENGLISH:
                        return "All Warehouses";
                    case Languages.ARABIC:
                        return "جميع المستودعات";
                    case Languages.GERMANY:
                        return "All Warehouses";
                    case Languages.SORANI:
                        return "گشت کۆگاکان";
                }
                return "All Warehouses";
            }
        }
        /// <summary>
        /// ENGLISH returns "Annual Average Buying". TURKISH is fully upper case, and the SORANI
        /// literal ends with a space.
        /// </summary>
        public static string AnnualAvaragePrice
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "YILLIK ORTALAMA ALIŞ";
                    case Languages.ENGLISH:
                        return "Annual Average Buying";
                    case Languages.ARABIC:
                        return "متوسط \u200B\u200Bالشراء السنوي";
                    case Languages.GERMANY:
                        return "Annual Average Buying";
                    case Languages.SORANI:
                        return "کرینی ساڵانە بەنزیکە(تەقریبی) ";
                }
                return "Annual Average Buying";
            }
        }
        /// <summary>
        /// ENGLISH returns "Last Net Purchase Price". TURKISH is upper case with the net qualifier
        /// in parentheses, and the SORANI literal ends with a space.
        /// </summary>
        public static string LastPurchaseNetPrice
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "SON ALIŞ FİYATI (NET FİYAT)";
                    case Languages.ENGLISH:
                        return "Last Net Purchase Price";
                    case Languages.ARABIC:
                        return "آخر سعر شراء صافي";
                    case Languages.GERMANY:
                        return "Last Net Purchase Price";
                    case Languages.SORANI:
                        return "نرخی کۆتایی کڕین (نرخی روون) ";
                }
                return "Last Net Purchase Price";
            }
        }
        /// <summary>
        /// Gross counterpart of LastPurchaseNetPrice. TURKISH is again upper case with a
        /// parenthesised qualifier, and here the SORANI literal has no trailing space.
        /// </summary>
        public static string LastPurchaseGrossPrice
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "SON ALIŞ FİYATI (BRÜT FİYAT)";
                    case Languages.ENGLISH:
                        return "Last Gross Purchase Price";
                    case Languages.ARABIC:
                        return "آخر سعر شراء الإجمالي";
                    case Languages.GERMANY:
                        return "Last Gross Purchase Price";
                    case Languages.SORANI:
                        return "نرخی کۆتایی کڕین (نرخی گشتی)";
                }
                return "Last Gross Purchase Price";
            }
        }
        /// <summary>
        /// ENGLISH returns "Defined Buying Price". TURKISH is upper case, like the other
        /// purchase-price captions above.
        /// </summary>
        public static string DefinedPurchasePrice
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "TANIMLI ALIŞ FİYATI";
                    case Languages.ENGLISH:
                        return "Defined Buying Price";
                    case Languages.ARABIC:
                        return "سعر الشراء المحدد";
                    case Languages.GERMANY:
                        return "Defined Buying Price";
                    case Languages.SORANI:
                        return "نرخی کڕینی دیاریکراو";
                }
                return "Defined Buying Price";
            }
        }
        /// <summary>
        /// Validation text for an empty customer code. ENGLISH and TURKISH end with a period, while
        /// ARABIC and SORANI have no closing punctuation.
        /// </summary>
        public static string CustomerCodeNotEmptyMessage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Cari kodu boş bırakılamaz.";
                    case Languages.ENGLISH:
                        return "Customer code cannot be empty.";
                    case Languages.ARABIC:
                        return "لا يمكن أن يكون رمز العميل فارغًا";
                    case Languages.GERMANY:
                        return "Customer code cannot be empty.";
                    case Languages.SORANI:
                        return "نابێت شوێن کۆدی جاری بە بەتاڵی جێبهێڵدرێت";
                }
                return "Customer code cannot be empty.";
            }
        }
        /// <summary>
        /// Validation text for an empty cash code. SORANI returns the ENGLISH sentence, so only
        /// TURKISH and ARABIC have their own wording.
        /// </summary>
        public static string CashCodeNotEmptyMessage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Kasa kodu boş bırakılamaz.";
                    case Languages.ENGLISH:
                        return "Cash code cannot be empty.";
                    case Languages.ARABIC:
                        return "لا يمكن أن يكون الرمز النقدي فارغًا";
                    case Languages.GERMANY:
                        return "Cash code cannot be empty.";
                    case Languages.SORANI:
                        return "Cash code cannot be empty.";
                }
                return "Cash code cannot be empty.";
            }
        }
        /// <summary>
        /// The member name says Stock, but ENGLISH and GERMANY return "Product code cannot be
        /// empty."; only the TURKISH text starts with Stok.
        /// </summary>
        public static string StockCodeNotEmptyMessage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Stok kodu boş bırakılamaz.";
                    case Languages.ENGLISH:
                        return "Product code cannot be empty.";
                    case Languages.ARABIC:
                        return "لا يمكن أن يكون رمز المنتج فارغًا";
                    case Languages.GERMANY:
                        return "Product code cannot be empty.";
                    case Languages.SORANI:
                        return "نابێت شوێن کۆدی یەدەگ بە بەتاڵی جێبهێلدرێت";
                }
                return "Product code cannot be empty.";
            }
        }
        /// <summary>
        /// ENGLISH has no final period, unlike StockCodeNotEmptyMessage. The SORANI branch returns
        /// exactly the same string as the ARABIC branch.
        /// </summary>
        public static string StockNameNotEmptyMessage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Stok adı boş bırakılamaz";
                    case Languages.ENGLISH:
                        return "Product name cannot be empty";
                    case Languages.ARABIC:
                        return "لا يمكن أن يكون اسم المنتج فارغًا";
                    case Languages.GERMANY:
                        return "Product name cannot be empty";
                    case Languages.SORANI:
                        return "لا يمكن أن يكون اسم المنتج فارغًا";
                }
                return "Product name cannot be empty";
            }
        }
        /// <summary>
        /// Validation text for an empty salesman code, ending in a period in ENGLISH and TURKISH
        /// and without one in ARABIC and SORANI.
        /// </summary>
        public static string SalesmanCodeNotEmptyMessage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Plasiyer kodu boş bırakılamaz.";
                    case Languages.ENGLISH:
                        return "Salesman code cannot be empty.";
                    case Languages.ARABIC:
                        return "لا يمكن أن يكون رمز البائع فارغًا";
                    case Languages.GERMANY:
                        return "Salesman code cannot be empty.";
                    case Languages.SORANI:
                        return "نابێت شوێن کۆدی فرۆشیار بە بەتاڵی جێبهێلدرێت";
                }
                return "Salesman code cannot be empty.";
            }
        }
        /// <summary>
        /// ENGLISH, GERMANY and the fallback return "Report name code cannot be empty.", and any
        /// code matching on the message has to use this exact wording.
        /// </summary>
        public static string ReportNameNotEmptyMessage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Rapor ismi boş bırakılamaz.";
                    case Languages.ENGLISH:
                        return "Report name code cannot be empty.";
                    case Languages.ARABIC:
                        return "لا يمكن أن يكون رمز اسم التقرير فارغًا";
                    case Languages.GERMANY:
                        return "Report name code cannot be empty.";
                    case Languages.SORANI:
                        return "نابێت شوێن ناوی راپۆرت بە بەتاڵی جێبهێلدرێت";
                }
                return "Report name code cannot be empty.";
            }
        }
        /// <summary>
        /// Confirmation before the current design is updated. TURKISH has no space after its first
        /// period, and both TURKISH and ENGLISH put a space before the question mark.
        /// </summary>
        public static string DesignFileUpdateQuestion
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Mevcut dizayn güncellenecektir.Emin misiniz ?";
                    case Languages.ENGLISH:
                        return "The current design will be updated. Are you sure ?";
                    case Languages.ARABIC:
                        return "سيتم تحديث التصميم الحالي. هل أنت واثق ؟";
                    case Languages.GERMANY:
                        return "The current design will be updated. Are you sure ?";
                    case Languages.SORANI:
                        return "دیزاینی ئامادەکراو نوێدەکرێتەوە، ئایا پەسندی دەکەی؟ ";
                }
                return "The current design will be updated. Are you sure ?";
            }
        }
        /// <summary>
        /// "No reports to back up." in ENGLISH. The ARABIC literal has no final period.
        /// </summary>
        public static string ReportsNotFoundForBackup
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Yedeklenecek rapor bulunamadı.";
                    case Languages.ENGLISH:
                        return "No reports to back up.";
                    case Languages.ARABIC:
                        return "لا توجد تقارير للنسخ الاحتياطي";
                    case Languages.GERMANY:
                        return "No reports to back up.";
                    case Languages.SORANI:
                        return "هیچ راپۆرتێک نەدۆزرایەوە بۆ پاشەکەوت کردن";
                }
                return "No reports to back up.";
            }
        }
        /// <summary>
        /// ENGLISH returns the full sentence "The report design of the user could not be found.",
        /// as do GERMANY and the fallback.
        /// </summary>
        public static string ReportDesignNotFoundForUser
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Kullanıcıya ait rapor dizaynı bulunamadı.";
                    case Languages.ENGLISH:
                        return "The report design of the user could not be found.";
                    case Languages.ARABIC:
                        return "تعذر العثور على تصميم تقرير المستخدم";
                    case Languages.GERMANY:
                        return "The report design of the user could not be found.";
                    case Languages.SORANI:
                        return "هیچ دیزاینێکی راپۆرت سەبارەت بە باکارهێنەر نەدۆزرایەوە";
                }
                return "The report design of the user could not be found.";
            }
        }
        /// <summary>
        /// ENGLISH returns "Invalid email address.", writing email without the hyphen that the
        /// Email caption uses.
        /// </summary>
        public static string InvalidEmailAddress
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Geçersiz e-mail adresi.";
                    case Languages.ENGLISH:
                        return "Invalid email address.";
                    case Languages.ARABIC:
                        return "عنوان البريد الإلكتروني غير صالح";
                    case Languages.GERMANY:
                        return "Invalid email address.";
                    case Languages.SORANI:
                        return "ئیمەیلەکە بەردەست نییە";
                }
                return "Invalid email address.";
            }
        }
        /// <summary>
        /// ENGLISH "Email settings not defined" has no closing period, while the TURKISH sentence
        /// ends with one.
        /// </summary>
        public static string EmailSettingsNotDefined
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Email ayarları tanımlanmamış.";
                    case Languages.ENGLISH:
                        return "Email settings not defined";
                    case Languages.ARABIC:
                        return "إعدادات البريد الإلكتروني غير محددة";
                    case Languages.GERMANY:
                        return "Email settings not defined";
                    case Languages.SORANI:
                        return "رێکخستنی ئیمەیل نەناسێندراوە";
                }
                return "Email settings not defined";
            }
        }
        /// <summary>
        /// "Design file not found." in ENGLISH, GERMANY and the fallback. The ARABIC and SORANI
        /// texts have no final period.
        /// </summary>
        public static string DesignFileNotFound
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Dizayn dosyası bulunamadı.";
                    case Languages.ENGLISH:
                        return "Design file not found.";
                    case Languages.ARABIC:
                        return "لم يتم العثور على ملف التصميم";
                    case Languages.GERMANY:
                        return "Design file not found.";
                    case Languages.SORANI:
                        return "دۆسیەی دیزاین نەدۆزرایەوە";
                }
                return "Design file not found.";
            }
        }
        /// <summary>
        /// Success text "Mail sent successfully." in ENGLISH. The member keeps the name
        /// MailSendedMessage.
        /// </summary>
        public static string MailSendedMessage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Mail başarıyla gönderildi.";
                    case Languages.ENGLISH:
                        return "Mail sent successfully.";
                    case Languages.ARABIC:
                        return "إرسال البريد بنجاح";
                    case Languages.GERMANY:
                        return "Mail sent successfully.";
                    case Languages.SORANI:
                        return "ئیمەیل بەسەرکەوتوویی نێردرا";
                }
                return "Mail sent successfully.";
            }
        }
        /// <summary>
        /// TURKISH, ENGLISH and ARABIC give a two-sentence failure text. SORANI joins its two
        /// clauses with a comma instead.
        /// </summary>
        public static string MailSendErrorMessage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Belirlenemeyen bir hata oluştu. Mail gönderilemedi.";
                    case Languages.ENGLISH:
                        return "An unspecified error occurred. Failed to send mail.";
                    case Languages.ARABIC:
                        return "حدث خطأ غير محدد. فشل في إرسال البريد";
                    case Languages.GERMANY:
                        return "An unspecified error occurred. Failed to send mail.";
                    case Languages.SORANI:
                        return "کێشەکی نەزانراو رویدا، ئیمەیل نەنێردرا";
                }
                return "An unspecified error occurred. Failed to send mail.";
            }
        }
        /// <summary>
        /// Same two-part form as MailSendErrorMessage, with failing to create a file in place of
        /// failing to send mail.
        /// </summary>
        public static string CreateFileErrorMessage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Belirlenemeyen bir hata oluştu. Dosya oluşturulamadı.";
                    case Languages.ENGLISH:
                        return "An unspecified error occurred. Could not create file.";
                    case Languages.ARABIC:
                        return "حدث خطأ غير محدد. لا يمكن إنشاء ملف";
                    case Languages.GERMANY:
                        return "An unspecified error occurred. Could not create file.";
                    case Languages.SORANI:
                        return "کێشەکی نەزانراو رویدا، دۆسیە دروست نەکرا";
                }
                return "An unspecified error occurred. Could not create file.";
            }
        }
        /// <summary>
        /// The member is spelled FirtProcessDate. ENGLISH returns the abbreviation "First Trans",
        /// without the word Date.
        /// </summary>
        public static string FirtProcessDate
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "İlk İşlem";
                    case Languages.ENGLISH:
                        return "First Trans";
                    case Languages.ARABIC:
                        return "المعاملة الأولى";
                    case Languages.GERMANY:
                        return "First Trans";
                    case Languages.SORANI:
                        return "کارە سەرەتاییەکان";
                }
                return "First Trans";
            }
        }
        /// <summary>
        /// ENGLISH returns "Row Number", while the TURKISH and SORANI literals are each one short
        /// word.
        /// </summary>
        public static string RowNumber
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Sıra";
                    case Languages.ENGLISH:
                        return "Row Number";
                    case Languages.ARABIC:
                        return "رقم الصف";
                    case Languages.GERMANY:
                        return "Row Number";
                    case Languages.SORANI:
                        return "ریز";
                }
                return "Row Number";
            }
        }
        /// <summary>
        /// "Average Expiry" in ENGLISH. The TURKISH text shares the word Vade with ExpiryStatus and
        /// ExpiryDate.
        /// </summary>
        public static string AverageExpiry
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Ortalama Vade";
                    case Languages.ENGLISH:
                        return "Average Expiry";
                    case Languages.ARABIC:
                        return "متوسط انتهاء الصلاحية";
                    case Languages.GERMANY:
                        return "Average Expiry";
                    case Languages.SORANI:
                        return "وادەی تێکڕایی";
                }
                return "Average Expiry";
            }
        }
        /// <summary>
        /// The member says Invoice, but ENGLISH, GERMANY and the fallback return "Last Sale".
        /// </summary>
        public static string LastInvoice
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Son Satış";
                    case Languages.ENGLISH:
                        return "Last Sale";
                    case Languages.ARABIC:
                        return "آخر بيع";
                    case Languages.GERMANY:
                        return "Last Sale";
                    case Languages.SORANI:
                        return "دوایین فرۆش";
                }
                return "Last Sale";
            }
        }
        /// <summary>
        /// "Last Payment" in ENGLISH. The SORANI literal begins with a space, so left-aligned
        /// output shifts by one character.
        /// </summary>
        public static string LastPayment
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Son Tahsilat";
                    case Languages.ENGLISH:
                        return "Last Payment";
                    case Languages.ARABIC:
                        return "الدفعة الأخيرة";
                    case Languages.GERMANY:
                        return "Last Payment";
                    case Languages.SORANI:
                        return " دوایین پارە وەرگرتن";
                }
                return "Last Payment";
            }
        }
        /// <summary>
        /// SORANI returns the ENGLISH "Currency Valuation", so only TURKISH and ARABIC have their
        /// own text.
        /// </summary>
        public static string CurrencyValuation
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Döviz Değerleme";
                    case Languages.ENGLISH:
                        return "Currency Valuation";
                    case Languages.ARABIC:
                        return "تقييم العملة";
                    case Languages.GERMANY:
                        return "Currency Valuation";
                    case Languages.SORANI:
                        return "Currency Valuation";
                }
                return "Currency Valuation";
            }
        }
        /// <summary>
        /// Validation text for an empty currency code. As with CashCodeNotEmptyMessage, SORANI
        /// returns the English sentence.
        /// </summary>
        public static string CurrencyCodeNotEmptyMessage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Döviz kodu boş bırakılamaz.";
                    case Languages.ENGLISH:
                        return "Currency code cannot be empty.";
                    case Languages.ARABIC:
                        return "لا يمكن أن يكون رمز العملة فارغًا";
                    case Languages.GERMANY:
                        return "Currency code cannot be empty.";
                    case Languages.SORANI:
                        return "Currency code cannot be empty.";
                }
                return "Currency code cannot be empty.";
            }
        }
        /// <summary>
        /// Every branch and the fallback return an empty string, so this property gives no visible
        /// text in any language.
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
                }
                return "";
            }
        }


        #endregion
    }
}
