/*
 * Supplies the stock screens' user messages (products, barcodes, units, warehouses, quantities and
 * prices, variants, serial and lot numbers, pictures) in one of five languages. A constructor call
 * stores its language in a static field, and every static property switches on that field at each
 * read and returns a fixed literal. The last constructed instance therefore decides the language
 * for all readers of this class. Any value outside the five cases yields the same text as the
 * ENGLISH case. No string holds format placeholders, and the class performs none of the checks its
 * messages describe.
 */
namespace MobileLanguages.Language.Stock
{
    /// Stok (ürün, seri/lot, fiyat, resim) mesajları
    public class lngStockMessage : LanguageBase
    {
        /// <summary>
        /// Static and private to this class, so it is independent of the field lngSeePriceMessage
        /// declares. Until a constructor runs it holds default(Languages), and reads return
        /// whatever that value maps to in each switch, the English text if it matches none of the
        /// five cases.
        /// </summary>
        private static Languages _SelectedLanguage;
        /// <summary>
        /// The setter is protected, so outside code changes the language only by constructing an
        /// instance; a derived class can also assign it directly, which affects every later read.
        /// </summary>
        protected static Languages SelectedLanguage
        {
            get { return _SelectedLanguage; }
            set { _SelectedLanguage = value; }
        }

        /// <summary>
        /// The base constructor receives LNG but does nothing with it, so the assignment below is
        /// the only place the language is kept. Example: new lngStockMessage(Languages.ARABIC)
        /// followed by new lngStockMessage(Languages.TURKISH) leaves TURKISH in force, and every
        /// later read returns Turkish text whichever instance is still referenced.
        /// </summary>
        public lngStockMessage(Languages LNG) : base(LNG)
        {
            SelectedLanguage = LNG;
        }

        /// <summary>
        /// Evaluated on each read, not cached: after the language changes the next read returns the
        /// new text, while a string a caller already stored keeps the old language.
        /// </summary>
        public static string ProductNotFoundMessage
        {
            get
            {
                // The switch reads the static field each time, so two reads on either side of a
                // constructor call can return different languages.
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Ürün bulunamadı.";
                    case Languages.ENGLISH: return "Product not found.";
                    case Languages.ARABIC: return "المنتج غير موجود.";
                    case Languages.GERMANY: return "Produkt nicht gefunden.";
                    case Languages.SORANI: return "کاڵاکە نەدۆزرایەوە.";
                    // Reached for any Languages value without its own case; like every default
                    // branch in this class, it returns exactly the ENGLISH text.
                    default: return "Product not found.";
                }
            }
        }

        /// <summary>
        /// Trace: with SelectedLanguage set to GERMANY the switch returns "Produktdetails nicht
        /// gefunden."; with a value matching no case it returns "Product details not found."
        /// </summary>
        public static string ProductDetailNotFoundMessage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Ürün detayı bulunamadı.";
                    case Languages.ENGLISH: return "Product details not found.";
                    case Languages.ARABIC: return "تفاصيل المنتج غير موجودة.";
                    case Languages.GERMANY: return "Produktdetails nicht gefunden.";
                    case Languages.SORANI: return "وردەکاری کاڵاکە نەدۆزرایەوە.";
                    default: return "Product details not found.";
                }
            }
        }

        /// <summary>
        /// Only the text is supplied here; whether a product counts as active is decided outside
        /// this class, which holds no product data.
        /// </summary>
        public static string ProductNotActiveMessage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Ürün kullanımda değil.";
                    case Languages.ENGLISH: return "Product is not active.";
                    case Languages.ARABIC: return "المنتج غير نشط.";
                    case Languages.GERMANY: return "Produkt ist nicht aktiv.";
                    case Languages.SORANI: return "کاڵاکە چالاک نییە.";
                    default: return "Product is not active.";
                }
            }
        }

        /// <summary>
        /// The message names no product or order; callers that want a code or document number shown
        /// must add it themselves, since the literal has no placeholder to fill.
        /// </summary>
        public static string ProductNotFoundInOrderMessage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Ürün siparişte bulunamadı.";
                    case Languages.ENGLISH: return "Product not found in the order.";
                    case Languages.ARABIC: return "المنتج غير موجود في الطلب.";
                    case Languages.GERMANY: return "Produkt ist nicht im Auftrag enthalten.";
                    case Languages.SORANI: return "کاڵاکە لە داواکارییەکەدا نەدۆزرایەوە.";
                    default: return "Product not found in the order.";
                }
            }
        }

        /// <summary>
        /// A success message paired with UpdateSuccessMessage below; both are plain confirmations
        /// and carry no count or product name.
        /// </summary>
        public static string AddSuccessMessage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Ürün eklendi.";
                    case Languages.ENGLISH: return "Product added.";
                    case Languages.ARABIC: return "تمت إضافة المنتج.";
                    case Languages.GERMANY: return "Produkt hinzugefügt.";
                    case Languages.SORANI: return "کاڵاکە زیادکرا.";
                    default: return "Product added.";
                }
            }
        }

        /// <summary>
        /// Same pattern as AddSuccessMessage: five fixed literals plus an English fallback, chosen
        /// by the static language at read time.
        /// </summary>
        public static string UpdateSuccessMessage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Ürün güncellendi.";
                    case Languages.ENGLISH: return "Product updated.";
                    case Languages.ARABIC: return "تم تحديث المنتج.";
                    case Languages.GERMANY: return "Produkt aktualisiert.";
                    case Languages.SORANI: return "کاڵاکە نوێکرایەوە.";
                    default: return "Product updated.";
                }
            }
        }

        /// <summary>
        /// Text for an empty barcode; this class does not test for null, empty or whitespace input,
        /// so what counts as empty is up to the code that shows it.
        /// </summary>
        public static string BarcodeCodeNotEmptyMessage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Barkod boş olamaz.";
                    case Languages.ENGLISH: return "Barcode cannot be empty.";
                    case Languages.ARABIC: return "لا يمكن أن يكون الباركود فارغاً.";
                    case Languages.GERMANY: return "Barcode darf nicht leer sein.";
                    case Languages.SORANI: return "بارکۆد نابێت بەتاڵ بێت.";
                    default: return "Barcode cannot be empty.";
                }
            }
        }

        /// <summary>
        /// Differs from BarcodeCodeNotEmptyMessage: that one reports a missing input, this one
        /// reports that the product has no barcode on record. The name lacks the Message suffix
        /// most properties carry.
        /// </summary>
        public static string BarcodeNotFoundForProduct
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Ürüne ait barkod bulunamadı.";
                    case Languages.ENGLISH: return "No barcode found for the product.";
                    case Languages.ARABIC: return "لم يتم العثور على باركود للمنتج.";
                    case Languages.GERMANY: return "Kein Barcode für das Produkt gefunden.";
                    case Languages.SORANI: return "هیچ بارکۆدێک بۆ کاڵاکە نەدۆزرایەوە.";
                    default: return "No barcode found for the product.";
                }
            }
        }

        /// <summary>
        /// Reports an empty unit; like the other NotEmpty messages, it names the field but not the
        /// product it belongs to.
        /// </summary>
        public static string UnitCodeNotEmptyMessage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Birim boş olamaz.";
                    case Languages.ENGLISH: return "Unit cannot be empty.";
                    case Languages.ARABIC: return "لا يمكن أن تكون الوحدة فارغة.";
                    case Languages.GERMANY: return "Einheit darf nicht leer sein.";
                    case Languages.SORANI: return "یەکە نابێت بەتاڵ بێت.";
                    default: return "Unit cannot be empty.";
                }
            }
        }

        /// <summary>
        /// The value is a constant per language, e.g. Languages.ENGLISH gives "Contract number
        /// cannot be empty."
        /// </summary>
        public static string ContractNoNotEmptyMessage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Sözleşme numarası boş olamaz.";
                    case Languages.ENGLISH: return "Contract number cannot be empty.";
                    case Languages.ARABIC: return "لا يمكن أن يكون رقم العقد فارغاً.";
                    case Languages.GERMANY: return "Vertragsnummer darf nicht leer sein.";
                    case Languages.SORANI: return "ژمارەی گرێبەست نابێت بەتاڵ بێت.";
                    default: return "Contract number cannot be empty.";
                }
            }
        }

        /// <summary>
        /// One message covers both fields, so this text alone cannot tell the user which of branch
        /// or warehouse is empty.
        /// </summary>
        public static string BranchAndWarehouseCannotBeEmpty
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "İşyeri ve ambar boş olamaz.";
                    case Languages.ENGLISH: return "Branch and warehouse cannot be empty.";
                    case Languages.ARABIC: return "لا يمكن أن يكون الفرع والمستودع فارغين.";
                    case Languages.GERMANY: return "Filiale und Lager dürfen nicht leer sein.";
                    case Languages.SORANI: return "لق و کۆگا نابێت بەتاڵ بن.";
                    default: return "Branch and warehouse cannot be empty.";
                }
            }
        }

        /// <summary>
        /// Reports equal source and target warehouses; the comparison itself is not made here.
        /// ENGLISH and the fallback both return "Source and target warehouse cannot be the same."
        /// </summary>
        public static string WarehouseCodeCannotBeSame
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Çıkış ve giriş ambarı aynı olamaz.";
                    case Languages.ENGLISH: return "Source and target warehouse cannot be the same.";
                    case Languages.ARABIC: return "لا يمكن أن يكون المستودع المصدر والهدف نفس المستودع.";
                    case Languages.GERMANY: return "Quell- und Ziellager dürfen nicht gleich sein.";
                    case Languages.SORANI: return "کۆگای دەرچوون و هاتن نابێت یەک بن.";
                    default: return "Source and target warehouse cannot be the same.";
                }
            }
        }

        /// <summary>
        /// Only zero is named in the text; negative quantities have no message of their own in this
        /// class.
        /// </summary>
        public static string ZeroQuantityError
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Miktar sıfır olamaz.";
                    case Languages.ENGLISH: return "Quantity cannot be zero.";
                    case Languages.ARABIC: return "لا يمكن أن تكون الكمية صفراً.";
                    case Languages.GERMANY: return "Menge darf nicht null sein.";
                    case Languages.SORANI: return "بڕ نابێت سفر بێت.";
                    default: return "Quantity cannot be zero.";
                }
            }
        }

        /// <summary>
        /// Counterpart of ZeroQuantityError for prices; like it, the text states the rule but no
        /// value, so an entry of 0 and one of 0.00 produce the same message.
        /// </summary>
        public static string ZeroPriceError
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Fiyat sıfır olamaz.";
                    case Languages.ENGLISH: return "Price cannot be zero.";
                    case Languages.ARABIC: return "لا يمكن أن يكون السعر صفراً.";
                    case Languages.GERMANY: return "Preis darf nicht null sein.";
                    case Languages.SORANI: return "نرخ نابێت سفر بێت.";
                    default: return "Price cannot be zero.";
                }
            }
        }

        /// <summary>
        /// States the cost-price floor without either price; a caller that compares, say, a price
        /// of 8 against a cost of 10 must append both figures itself if the user should see them.
        /// </summary>
        public static string MinCostPriceError
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Fiyat maliyet fiyatının altında olamaz.";
                    case Languages.ENGLISH: return "Price cannot be below the cost price.";
                    case Languages.ARABIC: return "لا يمكن أن يكون السعر أقل من سعر التكلفة.";
                    case Languages.GERMANY: return "Preis darf nicht unter dem Einstandspreis liegen.";
                    case Languages.SORANI: return "نرخ نابێت لە نرخی تێچوون کەمتر بێت.";
                    default: return "Price cannot be below the cost price.";
                }
            }
        }

        /// <summary>
        /// The allowed maximum rate is not part of the text; a discount of 15 against a limit of 10
        /// yields the same fixed sentence as one of 50.
        /// </summary>
        public static string MaxDiscountError
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "İskonto oranı izin verilen en yüksek oranı aşıyor.";
                    case Languages.ENGLISH: return "Discount exceeds the maximum allowed rate.";
                    case Languages.ARABIC: return "الخصم يتجاوز النسبة القصوى المسموح بها.";
                    case Languages.GERMANY: return "Rabatt überschreitet den höchsten erlaubten Satz.";
                    case Languages.SORANI: return "داشکاندن لە ڕێژەی ڕێگەپێدراو زیاترە.";
                    default: return "Discount exceeds the maximum allowed rate.";
                }
            }
        }

        /// <summary>
        /// Sales and purchase prices each have their own not-found text, here and in
        /// PurchasePricesNotFound; this one and lngSeePriceMessage.DefinitionNoFoundMessage are
        /// separate properties driven by separate language fields.
        /// </summary>
        public static string SalesPricesNotFound
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Satış fiyatı bulunamadı.";
                    case Languages.ENGLISH: return "No sales price found.";
                    case Languages.ARABIC: return "لم يتم العثور على سعر البيع.";
                    case Languages.GERMANY: return "Kein Verkaufspreis gefunden.";
                    case Languages.SORANI: return "نرخی فرۆشتن نەدۆزرایەوە.";
                    default: return "No sales price found.";
                }
            }
        }

        /// <summary>
        /// Mirror of SalesPricesNotFound for purchases; GERMANY returns "Kein Einkaufspreis
        /// gefunden." and any unmatched value returns "No purchase price found."
        /// </summary>
        public static string PurchasePricesNotFound
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Alış fiyatı bulunamadı.";
                    case Languages.ENGLISH: return "No purchase price found.";
                    case Languages.ARABIC: return "لم يتم العثور على سعر الشراء.";
                    case Languages.GERMANY: return "Kein Einkaufspreis gefunden.";
                    case Languages.SORANI: return "نرخی کڕین نەدۆزرایەوە.";
                    default: return "No purchase price found.";
                }
            }
        }

        /// <summary>
        /// General shortage text; for variants VariantQuantityIsnotEnough is the separate message,
        /// and neither states the available amount.
        /// </summary>
        public static string QuantityIsnotEnough
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Miktar yeterli değil.";
                    case Languages.ENGLISH: return "Quantity is not enough.";
                    case Languages.ARABIC: return "الكمية غير كافية.";
                    case Languages.GERMANY: return "Menge reicht nicht aus.";
                    case Languages.SORANI: return "بڕ بەس نییە.";
                    default: return "Quantity is not enough.";
                }
            }
        }

        /// <summary>
        /// Variant-level shortage text; the wording differs from QuantityIsnotEnough only by naming
        /// the variant.
        /// </summary>
        public static string VariantQuantityIsnotEnough
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Varyant miktarı yeterli değil.";
                    case Languages.ENGLISH: return "Variant quantity is not enough.";
                    case Languages.ARABIC: return "كمية المتغير غير كافية.";
                    case Languages.GERMANY: return "Variantenmenge reicht nicht aus.";
                    case Languages.SORANI: return "بڕی جۆرەکە بەس نییە.";
                    default: return "Variant quantity is not enough.";
                }
            }
        }

        /// <summary>
        /// The text asks for a selection rather than saying a value is blank; e.g. TURKISH returns
        /// "Varyant seçilmelidir."
        /// </summary>
        public static string VariantCannotBlank
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Varyant seçilmelidir.";
                    case Languages.ENGLISH: return "Variant must be selected.";
                    case Languages.ARABIC: return "يجب اختيار المتغير.";
                    case Languages.GERMANY: return "Eine Variante muss ausgewählt werden.";
                    case Languages.SORANI: return "دەبێت جۆرێک هەڵبژێردرێت.";
                    default: return "Variant must be selected.";
                }
            }
        }

        /// <summary>
        /// One of two batch refusals: this one is for products with variants,
        /// BatchProcessSerialError for serial or lot tracked products; for a product with both, the
        /// caller chooses which to show.
        /// </summary>
        public static string BatchProcessVariantError
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Varyantlı ürün toplu işlemle eklenemez.";
                    case Languages.ENGLISH: return "A product with variants cannot be added in a batch.";
                    case Languages.ARABIC: return "لا يمكن إضافة منتج ذي متغيرات ضمن معالجة جماعية.";
                    case Languages.GERMANY: return "Ein Produkt mit Varianten kann nicht im Stapel hinzugefügt werden.";
                    case Languages.SORANI: return "کاڵای خاوەن جۆر ناتوانرێت بە کۆمەڵ زیاد بکرێت.";
                    default: return "A product with variants cannot be added in a batch.";
                }
            }
        }

        /// <summary>
        /// Covers serial and lot tracking in one sentence, so the text does not say which of the
        /// two applies to the product.
        /// </summary>
        public static string BatchProcessSerialError
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Seri/lot takipli ürün toplu işlemle eklenemez.";
                    case Languages.ENGLISH: return "A serial or lot tracked product cannot be added in a batch.";
                    case Languages.ARABIC: return "لا يمكن إضافة منتج متتبع بالرقم التسلسلي أو الدفعة ضمن معالجة جماعية.";
                    case Languages.GERMANY: return "Ein serien- oder chargengeführtes Produkt kann nicht im Stapel hinzugefügt werden.";
                    case Languages.SORANI: return "کاڵای بە زنجیرە یان لۆت بەدواداچوو ناتوانرێت بە کۆمەڵ زیاد بکرێت.";
                    default: return "A serial or lot tracked product cannot be added in a batch.";
                }
            }
        }

        /// <summary>
        /// States that the serial count must equal the quantity without giving either number;
        /// entering 3 serials for a quantity of 5, or 7 for 5, yields the same text.
        /// </summary>
        public static string SerialCountEqualItemQuantityMessage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Seri numarası sayısı ürün miktarına eşit olmalıdır.";
                    case Languages.ENGLISH: return "The number of serial numbers must equal the quantity.";
                    case Languages.ARABIC: return "يجب أن يساوي عدد الأرقام التسلسلية الكمية.";
                    case Languages.GERMANY: return "Die Anzahl der Seriennummern muss der Menge entsprechen.";
                    case Languages.SORANI: return "ژمارەی زنجیرەکان دەبێت یەکسان بێت بە بڕ.";
                    default: return "The number of serial numbers must equal the quantity.";
                }
            }
        }

        /// <summary>
        /// Text for serial number work attempted without a server; this class does not test
        /// connectivity.
        /// </summary>
        public static string SerialNumberNeedServerConnection
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Seri numarası işlemleri için sunucu bağlantısı gerekir.";
                    case Languages.ENGLISH: return "Serial number operations need a server connection.";
                    case Languages.ARABIC: return "عمليات الأرقام التسلسلية تحتاج إلى اتصال بالخادم.";
                    case Languages.GERMANY: return "Seriennummernvorgänge benötigen eine Serververbindung.";
                    case Languages.SORANI: return "کارەکانی ژمارەی زنجیرە پێویستیان بە پەیوەندی ڕاژەکارە.";
                    default: return "Serial number operations need a server connection.";
                }
            }
        }

        /// <summary>
        /// Reports an empty serial list, distinct from SerialCountEqualItemQuantityMessage, which
        /// covers a list whose size differs from the quantity.
        /// </summary>
        public static string SerialNumberListEmpty
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Seri numarası listesi boş.";
                    case Languages.ENGLISH: return "Serial number list is empty.";
                    case Languages.ARABIC: return "قائمة الأرقام التسلسلية فارغة.";
                    case Languages.GERMANY: return "Die Seriennummernliste ist leer.";
                    case Languages.SORANI: return "لیستی ژمارەی زنجیرە بەتاڵە.";
                    default: return "Serial number list is empty.";
                }
            }
        }

        /// <summary>
        /// Singular form for one serial used before; UsedSerialNumbersFoundedMessage below is the
        /// plural form for a set of them, and SerialNumberUsedInSameDocument narrows it to the
        /// current document.
        /// </summary>
        public static string SerialNumberAlreadyUsed
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Seri numarası daha önce kullanılmış.";
                    case Languages.ENGLISH: return "Serial number has already been used.";
                    case Languages.ARABIC: return "تم استخدام الرقم التسلسلي مسبقاً.";
                    case Languages.GERMANY: return "Seriennummer wurde bereits verwendet.";
                    case Languages.SORANI: return "ژمارەی زنجیرە پێشتر بەکارهاتووە.";
                    default: return "Serial number has already been used.";
                }
            }
        }

        /// <summary>
        /// Plural counterpart of SerialNumberAlreadyUsed; the text lists no serials, so showing
        /// which ones were found is left to the caller.
        /// </summary>
        public static string UsedSerialNumbersFoundedMessage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Kullanılmış seri numaraları bulundu.";
                    case Languages.ENGLISH: return "Used serial numbers were found.";
                    case Languages.ARABIC: return "تم العثور على أرقام تسلسلية مستخدمة.";
                    case Languages.GERMANY: return "Bereits verwendete Seriennummern gefunden.";
                    case Languages.SORANI: return "ژمارەی زنجیرەی بەکارهاتوو دۆزرانەوە.";
                    default: return "Used serial numbers were found.";
                }
            }
        }

        /// <summary>
        /// A duplicate within the same document, as opposed to SerialNumberAlreadyUsed;
        /// LotNumberUsedInSameDocument below is the lot-number twin.
        /// </summary>
        public static string SerialNumberUsedInSameDocument
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Seri numarası aynı belgede kullanılmış.";
                    case Languages.ENGLISH: return "Serial number is already used in this document.";
                    case Languages.ARABIC: return "الرقم التسلسلي مستخدم بالفعل في هذا المستند.";
                    case Languages.GERMANY: return "Seriennummer wird in diesem Beleg bereits verwendet.";
                    case Languages.SORANI: return "ژمارەی زنجیرە لەم بەڵگەنامەیەدا بەکارهاتووە.";
                    default: return "Serial number is already used in this document.";
                }
            }
        }

        /// <summary>
        /// Lot twin of SerialNumberUsedInSameDocument; in GERMANY the lot is rendered as Charge,
        /// e.g. "Chargennummer wird in diesem Beleg bereits verwendet."
        /// </summary>
        public static string LotNumberUsedInSameDocument
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Lot numarası aynı belgede kullanılmış.";
                    case Languages.ENGLISH: return "Lot number is already used in this document.";
                    case Languages.ARABIC: return "رقم الدفعة مستخدم بالفعل في هذا المستند.";
                    case Languages.GERMANY: return "Chargennummer wird in diesem Beleg bereits verwendet.";
                    case Languages.SORANI: return "ژمارەی لۆت لەم بەڵگەنامەیەدا بەکارهاتووە.";
                    default: return "Lot number is already used in this document.";
                }
            }
        }

        /// <summary>
        /// Unlike the other serial messages, this one asks the user to act by selecting the
        /// product, because the serial maps to more than one.
        /// </summary>
        public static string SerialNumberForAlotOfProducts
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Seri numarası birden fazla ürün için kullanılıyor, ürünü seçiniz.";
                    case Languages.ENGLISH: return "This serial number belongs to more than one product; select the product.";
                    case Languages.ARABIC: return "هذا الرقم التسلسلي يخص أكثر من منتج؛ اختر المنتج.";
                    case Languages.GERMANY: return "Diese Seriennummer gehört zu mehreren Produkten; wählen Sie das Produkt.";
                    case Languages.SORANI: return "ئەم ژمارە زنجیرەیە هی چەند کاڵایەکە؛ کاڵاکە هەڵبژێرە.";
                    default: return "This serial number belongs to more than one product; select the product.";
                }
            }
        }

        /// <summary>
        /// Picture messages start here: this one is for a product with no picture,
        /// NewPictureNotFoundMessage for no new picture, and LastPictureMessage for reaching the
        /// end.
        /// </summary>
        public static string PictureNotFoundMessage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Ürüne ait resim bulunamadı.";
                    case Languages.ENGLISH: return "No picture found for the product.";
                    case Languages.ARABIC: return "لم يتم العثور على صورة للمنتج.";
                    case Languages.GERMANY: return "Kein Bild für das Produkt gefunden.";
                    case Languages.SORANI: return "هیچ وێنەیەک بۆ کاڵاکە نەدۆزرایەوە.";
                    default: return "No picture found for the product.";
                }
            }
        }

        /// <summary>
        /// Distinct from PictureNotFoundMessage: the text speaks of a new picture rather than any
        /// picture for the product.
        /// </summary>
        public static string NewPictureNotFoundMessage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Yeni resim bulunamadı.";
                    case Languages.ENGLISH: return "No new picture found.";
                    case Languages.ARABIC: return "لم يتم العثور على صورة جديدة.";
                    case Languages.GERMANY: return "Kein neues Bild gefunden.";
                    case Languages.SORANI: return "هیچ وێنەیەکی نوێ نەدۆزرایەوە.";
                    default: return "No new picture found.";
                }
            }
        }

        /// <summary>
        /// Informational rather than an error, it says the last picture is shown; like every
        /// property here, its ENGLISH case and fallback return the same sentence.
        /// </summary>
        public static string LastPictureMessage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Son resimdesiniz.";
                    case Languages.ENGLISH: return "This is the last picture.";
                    case Languages.ARABIC: return "هذه هي الصورة الأخيرة.";
                    case Languages.GERMANY: return "Dies ist das letzte Bild.";
                    case Languages.SORANI: return "ئەمە دوایین وێنەیە.";
                    default: return "This is the last picture.";
                }
            }
        }
    }
}
