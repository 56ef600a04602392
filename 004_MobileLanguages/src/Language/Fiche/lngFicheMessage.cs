/*
 * Supplies localized message texts for document, visit, order and delivery screens. Each public
 * static property returns one text, chosen by a switch on a single static language value. Within
 * this file, that value is written only by the constructor, which passes the language to
 * LanguageBase and then stores it in the shared field. Because the field is shared, constructing
 * any instance changes the text every property returns for all callers. Reading a property before
 * any instance exists switches on the enum's default value. Each switch ends in a default branch
 * that returns English text, so every property yields a non-null string.
 */
namespace MobileLanguages.Language.Fiche
{
    public class lngFicheMessage : LanguageBase
    {
        #region LanguageBase

        /// <summary>
        /// Static backing store for the language that every getter switches on. There is one value
        /// for the whole application, not one per instance. It starts at the enum's default value
        /// and keeps whatever the most recent constructor call, or a derived type using the
        /// protected setter, assigned.
        /// </summary>
        private static Languages _SelectedLanguage;
        /// <summary>
        /// Every message getter reads this property on each call and caches nothing. An assignment
        /// here therefore takes effect on the very next property read, with no reset or refresh
        /// step.
        /// </summary>
        protected static Languages SelectedLanguage
        {
            get { return lngFicheMessage._SelectedLanguage; }
            set { lngFicheMessage._SelectedLanguage = value; }
        }

        /// <summary>
        /// The base constructor receives LNG first, and only afterwards is the shared field
        /// overwritten. Example: creating an instance with TURKISH and later one with ENGLISH makes
        /// FicheTypeNotFound return "Document type not found." for everyone, including code still
        /// holding the first instance.
        /// </summary>
        public lngFicheMessage(Languages LNG) : base(LNG)
        {
            // Runs after base(LNG) has finished, so anything LanguageBase's constructor does still
            // sees the previous shared language. The last constructor call from anywhere in the
            // program decides the texts below.
            SelectedLanguage = LNG;
        }

        #endregion

        #region Messages

        /// <summary>
        /// Every getter in this region has the same shape: a switch on SelectedLanguage with cases
        /// for TURKISH, ENGLISH, ARABIC, GERMANY and SORANI, plus a default branch. An enum value
        /// matching none of the five, such as an integer cast that names no member, falls through
        /// to default and gets the English text. A new language therefore needs a new case in every
        /// property.
        /// </summary>
        public static string FicheTypeNotFound
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Fiş tipi bulunamadı."; case Languages.ENGLISH: return "Document type not found."; case Languages.ARABIC: return "نوع المستند غير موجود"; case Languages.GERMANY: return "Document type not found."; case Languages.SORANI: return "جۆری پسوولە نەدۆزرایەوە"; default: return "Document type not found."; } }
        }

        /// <summary>
        /// A plain statement with no call to action. The hold suggestion and the hold button label
        /// are separate properties below, so each piece can be shown or left out independently of
        /// this notice.
        /// </summary>
        public static string FoundedActiveFicheMessage
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Başka bir aktif fiş bulundu."; case Languages.ENGLISH: return "Another active document was found"; case Languages.ARABIC: return "تم العثور على مستند نشط آخر"; case Languages.GERMANY: return "Another active document was found"; case Languages.SORANI: return "پسوولەیەکی دیکەی کارا بەردەستە"; default: return "Another active document was found"; } }
        }

        /// <summary>
        /// Suggests putting the current document on hold. The refusal texts CommonFicheCannotBeWait
        /// and UpdatedFicheCannotWaitMessage cover the cases where holding is not allowed, so the
        /// suggestion and those refusals describe opposite outcomes.
        /// </summary>
        public static string WaitActiveFicheMessage
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Bu fişi beklemeye alabilirsiniz."; case Languages.ENGLISH: return "You can put this document on hold."; case Languages.ARABIC: return "يمكنك وضع هذا المستند في الانتظار"; case Languages.GERMANY: return "You can put this document on hold."; case Languages.SORANI: return "دەتوانی ئەم پسوولەیە بخەیتە چاوەڕوانی"; default: return "You can put this document on hold."; } }
        }

        /// <summary>
        /// A short label for the hold action, worded as a verb phrase rather than a sentence,
        /// unlike the message properties around it.
        /// </summary>
        public static string WaitActiveFiche
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Beklemeye Al"; case Languages.ENGLISH: return "Put on hold"; case Languages.ARABIC: return "ضعه على الانتظار"; case Languages.GERMANY: return "Put on hold"; case Languages.SORANI: return "بیخە چاوەڕوانی"; default: return "Put on hold"; } }
        }

        /// <summary>
        /// The TURKISH, ENGLISH and ARABIC texts contain an embedded \n that splits the notice
        /// about the found document from the instruction to finish it first. Whatever displays the
        /// string must honour newlines, or the two sentences run together on one line.
        /// </summary>
        public static string FoundedUpdatedFicheMessage
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Güncelleme için açılan başka bir fiş bulundu.\nÖnce bu fişin işlemini tamamlayın."; case Languages.ENGLISH: return "Another document opened for update was found.\nComplete this document first."; case Languages.ARABIC: return "تم فتح ورقة عمل أخرى للتحديث.\n أكمل ورقة العمل هذه أولاً"; case Languages.GERMANY: return "Another document opened for update was found.\nComplete this document first."; case Languages.SORANI: return " سەرەتا کرداری ئەم پسوولەیە تەواو بکەن"; default: return "Another document opened for update was found.\nComplete this document first."; } }
        }

        /// <summary>
        /// Same two-part layout as FoundedUpdatedFicheMessage, but about a document saved in the
        /// shared (common) area rather than one opened for update. Where a newline appears, the
        /// first line states what was found and the second what to do.
        /// </summary>
        public static string FoundedCommonFicheMessage
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Ortak alana kaydedilmiş başka bir fiş bulundu.\nÖnce bu fişin işlemini tamamlayın."; case Languages.ENGLISH: return "Another document saved in the public area was found. \nComplete this document first."; case Languages.ARABIC: return "تم العثور على ورقة أخرى محفوظة في المجال العام.\n أكمل هذه ورقة أولاً."; case Languages.GERMANY: return "Another document saved in the public area was found. \nComplete this document first."; case Languages.SORANI: return "بۆ نوێ کردنەوە پسوولەیەکی دیکە دۆزرایەوە.  سەرەتا کرداری ئەم پسوولەیە تەواو بکەن"; default: return "Another document saved in the public area was found. \nComplete this document first."; } }
        }

        /// <summary>
        /// Concerns an unfinished visit record rather than a document. Because it lives in this
        /// class, the same shared language value that drives the document texts also drives this
        /// one.
        /// </summary>
        public static string FoundedUncompletedVisitMessage
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Tamamlanmamış bir ziyaret kaydı bulundu."; case Languages.ENGLISH: return "An uncomplete visit record was found"; case Languages.ARABIC: return "تم العثور على سجل زيارة غير مكتمل"; case Languages.GERMANY: return "An uncomplete visit record was found"; case Languages.SORANI: return "تۆمارێکی تەواونەکراو دۆزرایەوە"; default: return "An uncomplete visit record was found"; } }
        }

        /// <summary>
        /// States the rule that visit notes must not be blank. The text names no length or format
        /// limit, so any stricter rule than non-empty would need a different message.
        /// </summary>
        public static string VisitNotesCannotBlank
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Ziyaret notları boş bırakılamaz."; case Languages.ENGLISH: return "Visit notes cannot be left blank."; case Languages.ARABIC: return "لا يمكن ترك ملاحظات الزيارة فارغة."; case Languages.GERMANY: return "Visit notes cannot be left blank."; case Languages.SORANI: return "تێبینییەکانی سەردانی دەبێ پڕ بکرێتەوە"; default: return "Visit notes cannot be left blank."; } }
        }

        /// <summary>
        /// Warns, without asking, that a visit is being started for an account missing from the
        /// program's records. It has no question mark, so any confirmation wording must come from
        /// another string.
        /// </summary>
        public static string VisitStartForNotExistCustomer
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Program kayıtlarında bulunmayan bir cari hesap için ziyaret başlatıyorsunuz."; case Languages.ENGLISH: return "You will start a visit for a customer who is not in the program records"; case Languages.ARABIC: return "ستبدأ زيارة لعميل غير موجود في سجلات البرنامج"; case Languages.GERMANY: return "You will start a visit for a customer who is not in the program records"; case Languages.SORANI: return "سەردانێک دەستپێدەکەیت کە لە تۆماری پرۆگرامدا نییە"; default: return "You will start a visit for a customer who is not in the program records"; } }
        }

        /// <summary>
        /// Parallel to FoundedUncompletedVisitMessage but for an unfinished document record. The
        /// two keep visit and document cases apart so each can be reported by name.
        /// </summary>
        public static string FoundedUncompletedFicheMessage
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Tamamlanmamış fiş kaydı bulundu."; case Languages.ENGLISH: return "An uncomplete document record was found"; case Languages.ARABIC: return "تم العثور على سجل المستند غير مكتمل"; case Languages.GERMANY: return "An uncomplete document record was found"; case Languages.SORANI: return "تۆماری پسوولەی تەواونەکراو بەردەستە"; default: return "An uncomplete document record was found"; } }
        }

        /// <summary>
        /// Generic not-found text for document information. CommonFicheNotFound is the counterpart
        /// that names the shared document store, and FicheLinesNotFound and
        /// DocumetLineNotfoundMessage cover missing lines or items rather than the document itself.
        /// </summary>
        public static string FicheNotFound
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Fiş bilgisine ulaşılamadı."; case Languages.ENGLISH: return "Document information not found"; case Languages.ARABIC: return "لم يتم العثور على معلومات المستند"; case Languages.GERMANY: return "Document information not found"; case Languages.SORANI: return "زانیارییەکانی پسوولە نەدۆزرایەوە"; default: return "Document information not found"; } }
        }

        /// <summary>
        /// Rule: only orders in the suggestion status can be edited. The status name is written
        /// literally inside the texts, 'SUGGEST' in English and ' ÖNERİ ' in Turkish, so renaming
        /// that status elsewhere does not change these messages.
        /// </summary>
        public static string OrderSuggestEditError
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Sadece ' ÖNERİ ' durumundaki siparişler düzenlenebilir."; case Languages.ENGLISH: return "Only orders with the status 'SUGGEST' can be edited."; case Languages.ARABIC: return "يمكن تعديل الطلبات التي تحتوي على اقتراحات فقط"; case Languages.GERMANY: return "Only orders with the status 'SUGGEST' can be edited."; case Languages.SORANI: return "تەنیا ئەو ئۆردەرانەی لە دۆخی پێشنیاردان دەکرێ رێکبخرێن"; default: return "Only orders with the status 'SUGGEST' can be edited."; } }
        }

        /// <summary>
        /// Delete counterpart of OrderSuggestEditError, stating the same suggestion-status rule for
        /// deleting. It uses the same literal status name in the English and Turkish texts.
        /// </summary>
        public static string OrderSuggestDeleteError
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Sadece ' ÖNERİ ' durumundaki siparişler silinebilir."; case Languages.ENGLISH: return "Only orders with the status 'SUGGEST' can be deleted."; case Languages.ARABIC: return "يمكن فقط حذف الطلبات ذات الاقتراحات"; case Languages.GERMANY: return "Only orders with the status 'SUGGEST' can be deleted."; case Languages.SORANI: return "تەنیا ئەو ئۆردەرانەی لە دۆخی پێشنیاردان دەکرێ بسڕدرێنەوە"; default: return "Only orders with the status 'SUGGEST' can be deleted."; } }
        }

        /// <summary>
        /// Permission refusal for editing documents. FicheDeleteAuthorizeError is the matching
        /// refusal for deleting, so a check that separates the two actions should pick the property
        /// for the action that was refused.
        /// </summary>
        public static string FicheEditAuthorizeError
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Fişleri düzenleme yetkiniz yok"; case Languages.ENGLISH: return "You are not authorized to edit documents."; case Languages.ARABIC: return "غير مصرح لك بتحرير المستندات"; case Languages.GERMANY: return "You are not authorized to edit documents."; case Languages.SORANI: return "دەسەڵاتی رێکخستنی پسوولەکانتان نییە"; default: return "You are not authorized to edit documents."; } }
        }

        /// <summary>
        /// Permission refusal for deleting documents, paired with FicheEditAuthorizeError. Only the
        /// verb differs between the two texts in each language.
        /// </summary>
        public static string FicheDeleteAuthorizeError
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Fişleri silme yetkiniz yok"; case Languages.ENGLISH: return "You are not authorized to delete documents."; case Languages.ARABIC: return "غير مصرح لك بحذف المستندات "; case Languages.GERMANY: return "You are not authorized to delete documents."; case Languages.SORANI: return "دەسەڵاتی سڕینەوەی پسوولەکانتان نییە"; default: return "You are not authorized to delete documents."; } }
        }

        /// <summary>
        /// Not-found text limited to the shared (common) document store. FicheNotFound covers
        /// ordinary document information, so choosing between them tells the user which store came
        /// back empty.
        /// </summary>
        public static string CommonFicheNotFound
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Ortak fiş bilgisine ulaşılamadı."; case Languages.ENGLISH: return "Common document information not found"; case Languages.ARABIC: return "لم يتم العثور على معلومات المستند الشائعة"; case Languages.GERMANY: return "Common document information not found"; case Languages.SORANI: return "زانیاریی پسوولەی هاوبەش بەردەست نییە"; default: return "Common document information not found"; } }
        }

        /// <summary>
        /// Failure text for changing the status of a shared document. It names neither the old nor
        /// the new status, so which transition failed is not carried in this string.
        /// </summary>
        public static string CommonFicheUpdateStatusError
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Ortak fiş statüsü değiştirilemedi."; case Languages.ENGLISH: return "Common document status could not be changed."; case Languages.ARABIC: return "لا يمكن تغيير حالة المستند المشترك"; case Languages.GERMANY: return "Common document status could not be changed."; case Languages.SORANI: return "نەتوانرا حاڵەتی پسوولە هاوبەشەکان بگۆڕدرێت"; default: return "Common document status could not be changed."; } }
        }

        /// <summary>
        /// Rule: shared documents cannot be put on hold. UpdatedFicheCannotWaitMessage states the
        /// same restriction for documents opened for update.
        /// </summary>
        public static string CommonFicheCannotBeWait
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Ortak fişler beklemeye alınamaz."; case Languages.ENGLISH: return "Common documents cannot be put on hold."; case Languages.ARABIC: return "لا يمكن وضع المستندات المشتركة في الانتظار"; case Languages.GERMANY: return "Common documents cannot be put on hold."; case Languages.SORANI: return "ناکرێ پسوولە هاوبەشەکان بخرێنە چاوەڕوانییەوە"; default: return "Common documents cannot be put on hold."; } }
        }

        /// <summary>
        /// A yes/no confirmation ending in "Continue ?" that is asked before a document goes into
        /// the shared database. FicheWillBeSaveQuestion is the question for a normal save and adds
        /// that no edits are possible afterwards.
        /// </summary>
        public static string CommonFicheWillbeSaveQuestion
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Fiş ortak veritabanına kayıt edilecektir.Devam edilsin mi ?"; case Languages.ENGLISH: return "The document will be saved in the public database. Continue ?"; case Languages.ARABIC: return "سيتم حفظ المستند في قاعدة البيانات العامة. استمر ؟"; case Languages.GERMANY: return "The document will be saved in the public database. Continue ?"; case Languages.SORANI: return "پسوولە لە داتابەیسی هاوبەش تۆمار دەکرێت. بەردەوام بێت؟"; default: return "The document will be saved in the public database. Continue ?"; } }
        }

        /// <summary>
        /// Failure text for removing a shared document from the device's local database.
        /// RecordNotDeletedFromProgram is the separate text for a record left undeleted on the
        /// program side.
        /// </summary>
        public static string CommonFicheCannotDeleteFromDevice
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Ortak fiş cihaz veritabanından silinemedi."; case Languages.ENGLISH: return "The public document could not be deleted from the device database."; case Languages.ARABIC: return "لا يمكن حذف المستند العمومي من قاعدة بيانات الجهاز"; case Languages.GERMANY: return "The public document could not be deleted from the device database."; case Languages.SORANI: return "پسوولەی هاوبەش لە ئامێری داتابەیس نەسڕایەوە"; default: return "The public document could not be deleted from the device database."; } }
        }

        /// <summary>
        /// Not-found text for the lines of a document. DocumetLineNotfoundMessage words the same
        /// situation in terms of document items.
        /// </summary>
        public static string FicheLinesNotFound
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Fiş satırlarına ulaşılamadı."; case Languages.ENGLISH: return "Document lines not found."; case Languages.ARABIC: return "خطوط الوثيقة غير موجودة"; case Languages.GERMANY: return "Document lines not found."; case Languages.SORANI: return "هێڵەکانی پسوولە بەردەست نین"; default: return "Document lines not found."; } }
        }

        /// <summary>
        /// Rule: only documents that have already been transferred may be analysed. Any other state
        /// should produce this text rather than an analysis.
        /// </summary>
        public static string FicheAnalysisError
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Sadece transfer edilmiş fişler analiz edilebilir."; case Languages.ENGLISH: return "Only transferred documents can be analyzed."; case Languages.ARABIC: return "يمكن نقل المستندات المنقولة فقط"; case Languages.GERMANY: return "Only transferred documents can be analyzed."; case Languages.SORANI: return "تەنیا ئەو پسوولانەی گواستراونەتەوە شیکار دەکرێن"; default: return "Only transferred documents can be analyzed."; } }
        }

        /// <summary>
        /// Reports that a currency code could not be found. The message names no code, so the
        /// missing value is not carried in this string.
        /// </summary>
        public static string CurrencyCodeNotFound
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Döviz koduna ulaşılamadı."; case Languages.ENGLISH: return "Currency code not found."; case Languages.ARABIC: return "رمز العملة غير موجود"; case Languages.GERMANY: return "Currency code not found."; case Languages.SORANI: return "کۆدی دراوی بیانی بەردەست نییە"; default: return "Currency code not found."; } }
        }

        /// <summary>
        /// Confirmation that saving is final; the text says no further changes can be made after
        /// saving. In the TURKISH, ENGLISH and ARABIC versions, an embedded \n puts the warning on
        /// its own line before the question.
        /// </summary>
        public static string FicheWillBeSaveQuestion
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Fiş kayıt edilecektir.\nKayıt sonrası fiş ile ilgili herhangi bir düzenleme yapamayacaksınız. Devam edilsin mi?"; case Languages.ENGLISH: return "The document will be saved.\nYou will not be able to make any arrangements after the registration. Continue ?"; case Languages.ARABIC: return "سيتم حفظ المستند.\n لن تكون قادرًا على اتخاذ أي ترتيبات بعد التسجيل. استمر ؟"; case Languages.GERMANY: return "The document will be saved.\nYou will not be able to make any arrangements after the registration. Continue ?"; case Languages.SORANI: return "پسوولە تۆمار دەکرێت. دوای تۆمارکردن ناتوانن هیچ گۆڕانکارییەک لە پسوولەکەدا بکەن. بەردەوام بێت؟"; default: return "The document will be saved.\nYou will not be able to make any arrangements after the registration. Continue ?"; } }
        }

        /// <summary>
        /// The first of three required-field messages: warehouse code, salesman code and invoice
        /// number. Each names a single field, so a validator reporting several empty fields would
        /// show one message per field.
        /// </summary>
        public static string WarehouseCodeNotEmptyMessage
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Ambar kodu boş bırakılamaz."; case Languages.ENGLISH: return "Warehouse code cannot be empty."; case Languages.ARABIC: return "لا يمكن أن يكون رمز المستودع فارغًا"; case Languages.GERMANY: return "Warehouse code cannot be empty."; case Languages.SORANI: return "کۆدی ئەمبار ناکرێ بەتاڵ بێت"; default: return "Warehouse code cannot be empty."; } }
        }

        /// <summary>
        /// Required-field message for the salesman code, in the same family as
        /// WarehouseCodeNotEmptyMessage and InvoiceNumberNotEmptyMessage.
        /// </summary>
        public static string SalesmanCodeNotEmptyMessage
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Satıcı kodu boş bırakılamaz."; case Languages.ENGLISH: return "Salesman code cannot be empty."; case Languages.ARABIC: return "لا يمكن أن يكون رمز البائع فارغًا"; case Languages.GERMANY: return "Salesman code cannot be empty."; case Languages.SORANI: return "کۆدی فرۆشیار ناکرێ بەتاڵ بهێڵدرێتەوە"; default: return "Salesman code cannot be empty."; } }
        }

        /// <summary>
        /// Required-field message for the invoice number. Like the two before it, it states only
        /// that the value cannot be empty, with no format rule.
        /// </summary>
        public static string InvoiceNumberNotEmptyMessage
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Fatura numarası boş bırakılamaz."; case Languages.ENGLISH: return "Invoice number cannot be empty."; case Languages.ARABIC: return "لا يمكن أن يكون رقم الفاتورة فارغًا"; case Languages.GERMANY: return "Invoice number cannot be empty."; case Languages.SORANI: return "ژمارەی پسوولە ناکرێت بەتاڵ بهێڵدرێتەوە"; default: return "Invoice number cannot be empty."; } }
        }

        /// <summary>
        /// Rule: documents opened for update cannot be put on hold. It mirrors
        /// CommonFicheCannotBeWait, which states the same restriction for shared documents.
        /// </summary>
        public static string UpdatedFicheCannotWaitMessage
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Güncelleme için açılan fişler beklemeye alınamaz."; case Languages.ENGLISH: return "Documents opened for update cannot be put on hold."; case Languages.ARABIC: return "لا يمكن تعليق المستندات المفتوحة للتحديث"; case Languages.GERMANY: return "Documents opened for update cannot be put on hold."; case Languages.SORANI: return "بۆ نوێکردنەوە پسوولەی کراوە ناکرێ بخرێتە چاوەڕوانی"; default: return "Documents opened for update cannot be put on hold."; } }
        }

        /// <summary>
        /// Confirmation asked before a document is added to the pending list. The refusal cases
        /// that stop a hold are covered by CommonFicheCannotBeWait and
        /// UpdatedFicheCannotWaitMessage.
        /// </summary>
        public static string FicheWillbeWaitQuestion
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Fiş, bekleyen işlemler listesine eklenecektir.Devam edilsin mi ?."; case Languages.ENGLISH: return "The document will be added to the list of pending documents. Continue ?"; case Languages.ARABIC: return "ستتم إضافة المستند إلى قائمة المستندات المعلقة. استمر ؟"; case Languages.GERMANY: return "The document will be added to the list of pending documents. Continue ?"; case Languages.SORANI: return "کردارەکانی چاوەڕوانی پسوولە دەخرێتە لیستەوە. بەردەوام بێت؟"; default: return "The document will be added to the list of pending documents. Continue ?"; } }
        }

        /// <summary>
        /// Rule: an order document opened for update cannot be saved as a shared document. This
        /// combines the update case and the shared-save case that other properties handle
        /// separately.
        /// </summary>
        public static string UpdatedFicheForCommonDocumentError
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Güncellenen sipariş fişi ortak fiş olarak kaydedilemez."; case Languages.ENGLISH: return "Updated order documents cannot be saved as common documents."; case Languages.ARABIC: return "لا يمكن حفظ مستندات الطلب المحدثة كمستندات شائعة"; case Languages.GERMANY: return "Updated order documents cannot be saved as common documents."; case Languages.SORANI: return "پسوولەی نوێکراوەی ئۆردەرەکان ناکرێ بە پسوولەی هاوبەش تۆمار بکرێت "; default: return "Updated order documents cannot be saved as common documents."; } }
        }

        /// <summary>
        /// One of two opposite list conditions. This text refuses a save because the product list
        /// has no items, while ProductInTheListMessage refuses an operation because items are still
        /// present. ProductListEmpty, further down, gives the empty notice without the save
        /// refusal.
        /// </summary>
        public static string EmptyProductListMessage
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Ürün listesi boş. Fiş kaydı yapılamaz."; case Languages.ENGLISH: return "Product list is empty. Document cannot be saved."; case Languages.ARABIC: return "قائمة المنتجات فارغة. لا يمكن حفظ المستند"; case Languages.GERMANY: return "Product list is empty. Document cannot be saved."; case Languages.SORANI: return "لیستی بەرهەمەکان بەتاڵە. تۆماری پسوولە ناکرێت"; default: return "Product list is empty. Document cannot be saved."; } }
        }

        /// <summary>
        /// Refuses an operation while the product list still contains items. The text does not name
        /// which operation is blocked, so the same string can serve any action that requires an
        /// empty list.
        /// </summary>
        public static string ProductInTheListMessage
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Listede ürün varken bu işlem yapılamaz."; case Languages.ENGLISH: return "There are products in the list. This operation cannot be performed."; case Languages.ARABIC: return "هناك منتجات في القائمة. لا يمكن إجراء هذه العملية"; case Languages.GERMANY: return "There are products in the list. This operation cannot be performed."; case Languages.SORANI: return "کاتێک لە لیستەکەدا بەرهەم هەیە ئەم کردارە جێبەجێ نابێت"; default: return "There are products in the list. This operation cannot be performed."; } }
        }

        /// <summary>
        /// Rule: users may change only document items they own. OnlyDeleteOwnDocumentLine is the
        /// same rule for deleting.
        /// </summary>
        public static string OnlyChangeOwnDocumentLine
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Sadece kendi fiş kalemlerinizi değiştirebilirsiniz."; case Languages.ENGLISH: return "You can only change your own document items."; case Languages.ARABIC: return "يمكنك فقط تغيير عناصر المستندات الخاصة بك"; case Languages.GERMANY: return "You can only change your own document items."; case Languages.SORANI: return "تەنیا دەتوانی گۆڕانکاری لە پسوولەکەی خۆتدا بکەیت"; default: return "You can only change your own document items."; } }
        }

        /// <summary>
        /// Delete counterpart of OnlyChangeOwnDocumentLine, restricting removal to the user's own
        /// document items.
        /// </summary>
        public static string OnlyDeleteOwnDocumentLine
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Sadece kendi fiş kalemlerinizi silebilirsiniz."; case Languages.ENGLISH: return "You can only delete your own document items."; case Languages.ARABIC: return "يمكنك فقط حذف عناصر المستندات الخاصة بك"; case Languages.GERMANY: return "You can only delete your own document items."; case Languages.SORANI: return "تەنیا دەتوانی پسوولەکەی خۆت بسڕیتەوە"; default: return "You can only delete your own document items."; } }
        }

        /// <summary>
        /// Confirmation question, ending in "Continue?", asked when leaving the document page.
        /// </summary>
        public static string LiveFromFichePageMessage
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Sayfadan ayrılıyorsunuz.Devam ?"; case Languages.ENGLISH: return "You are leaving the page. Continue?"; case Languages.ARABIC: return "مغادرة الصفحة. استمر؟"; case Languages.GERMANY: return "You are leaving the page. Continue?"; case Languages.SORANI: return "لە لاپەڕەکە دەچیتە دەرەوە. بەردەوام بێت؟"; default: return "You are leaving the page. Continue?"; } }
        }

        /// <summary>
        /// Reports that none of the products has been delivered. It describes the whole document
        /// rather than a single line.
        /// </summary>
        public static string NoDeliveredItemsFoundMessage
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Hiçbir ürünün teslimatı yapılmamış."; case Languages.ENGLISH: return "No delivered items found"; case Languages.ARABIC: return "لا توجد عناصر تسليمها"; case Languages.GERMANY: return "No delivered items found"; case Languages.SORANI: return "هیچ بەرهەمێک رادەستنەکراوە"; default: return "No delivered items found"; } }
        }

        /// <summary>
        /// Not-found text for stock units. It names no product, so the affected item is not carried
        /// in this string.
        /// </summary>
        public static string StockUnitsNotFoundMessage
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Stok birimi bulunamadı."; case Languages.ENGLISH: return "Stock units not found"; case Languages.ARABIC: return "وحدات المخزون غير موجود"; case Languages.GERMANY: return "Stock units not found"; case Languages.SORANI: return "یەکەی کۆگا بەردەست نییە"; default: return "Stock units not found"; } }
        }

        /// <summary>
        /// Read together with LessDeliveryErrorMessage, the two texts describe a delivered quantity
        /// that must match the order. With 10 ordered, delivering 12 is the case this text names,
        /// and delivering 8 is the case LessDeliveryErrorMessage names.
        /// </summary>
        public static string MoreDeliveryErrorMessage
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Fazla teslimat yapılamaz."; case Languages.ENGLISH: return "The product cannot be delivered more than the order quantity."; case Languages.ARABIC: return "لا يمكن تسليم المنتج أكثر من كمية الطلب"; case Languages.GERMANY: return "The product cannot be delivered more than the order quantity."; case Languages.SORANI: return "زیاتر لە بڕی داواکراو رادەستناکرێت"; default: return "The product cannot be delivered more than the order quantity."; } }
        }

        /// <summary>
        /// Under-delivery counterpart of MoreDeliveryErrorMessage. With 10 ordered, a delivery of 8
        /// matches this text, and only a delivery of exactly 10 matches neither.
        /// </summary>
        public static string LessDeliveryErrorMessage
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Eksik teslimat yapılamaz."; case Languages.ENGLISH: return "Order cannot be delivered less than quantity."; case Languages.ARABIC: return "لا يمكن تسليم الطلب أقل من الكمية"; case Languages.GERMANY: return "Order cannot be delivered less than quantity."; case Languages.SORANI: return "رادەستکردنی بە کەموکوڕی ناکرێت"; default: return "Order cannot be delivered less than quantity."; } }
        }

        /// <summary>
        /// Notice about a bulk change: it refers to the selected orders as a group, so it fits an
        /// action applied to several documents at once rather than to one.
        /// </summary>
        public static string ChangeOrderStatusMessage
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Seçili fişlerin durumu  güncellenecektir."; case Languages.ENGLISH: return "Status of selected orders will be updated"; case Languages.ARABIC: return "سيتم تحديث حالة الطلبات المحددة"; case Languages.GERMANY: return "Status of selected orders will be updated"; case Languages.SORANI: return "Status of selected orders will be updated"; default: return "Status of selected orders will be updated"; } }
        }

        /// <summary>
        /// Reports that the record on the program side was not deleted. It is the counterpart of
        /// CommonFicheCannotDeleteFromDevice, which concerns the device database.
        /// </summary>
        public static string RecordNotDeletedFromProgram
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Program tarafındaki kayıt silinmemiş."; case Languages.ENGLISH: return "Program-side record not deleted"; case Languages.ARABIC: return "سجل جانب البرنامج غير محذوف"; case Languages.GERMANY: return "Program-side record not deleted"; case Languages.SORANI: return "تۆمارکراو لەلایەن پرۆگرامەوە نەسڕاوەتەوە"; default: return "Program-side record not deleted"; } }
        }

        /// <summary>
        /// States that document information cannot be blank. It covers the document as a whole, not
        /// a specific field such as those named by the required-field messages above.
        /// </summary>
        public static string DocumetInfoCanNotEmtpty
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Fiş bilgileri boş olamaz."; case Languages.ENGLISH: return "Document information cannot be blank"; case Languages.ARABIC: return "لا يمكن أن تكون معلومات المستند فارغة"; case Languages.GERMANY: return "Document information cannot be blank"; case Languages.SORANI: return "زانیارییەکانی پسوولە ناکرێ بەتاڵ بهێڵدرێتەوە"; default: return "Document information cannot be blank"; } }
        }

        /// <summary>
        /// Not-found text phrased in terms of document items. FicheLinesNotFound expresses the same
        /// situation as document lines.
        /// </summary>
        public static string DocumetLineNotfoundMessage
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Fiş kalemlerine ulaşılamadı."; case Languages.ENGLISH: return "No document items were found."; case Languages.ARABIC: return "لم يتم العثور على عناصر الوثائق"; case Languages.GERMANY: return "No document items were found."; case Languages.SORANI: return "توخمەکانی پسوولە بەردەست نین"; default: return "No document items were found."; } }
        }

        /// <summary>
        /// Rule: the customer code is locked while route tracking is in use. CustomerCodeChanging
        /// is the confirmation question for the case where the change is allowed.
        /// </summary>
        public static string CustomerCodeCannotBeChange
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Rota takibi yapılıyorsa cari kod değiştirilemez."; case Languages.ENGLISH: return "The customer code cannot be changed if route tracking is used."; case Languages.ARABIC: return "لا يمكن تغيير رمز العميل إذا تم استخدام تتبع المسار."; case Languages.GERMANY: return "The customer code cannot be changed if route tracking is used."; case Languages.SORANI: return "ئەگەر چاودێری هەبێت کۆدی جاری ناگۆڕێت"; default: return "The customer code cannot be changed if route tracking is used."; } }
        }

        /// <summary>
        /// Confirmation asked before the customer code of a document is changed. It applies only
        /// where CustomerCodeCannotBeChange does not block the change.
        /// </summary>
        public static string CustomerCodeChanging
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Cari kod değişikliği yapıyorsunuz. Emin misiniz ?."; case Languages.ENGLISH: return "You are changing the customer code. Are you sure ?."; case Languages.ARABIC: return "أنت تغير رمز العميل. هل أنت واثق؟"; case Languages.GERMANY: return "You are changing the customer code. Are you sure ?."; case Languages.SORANI: return "گۆڕانکاری لە کۆدی جاری دەکەیت. دڵنیایت؟"; default: return "You are changing the customer code. Are you sure ?."; } }
        }

        /// <summary>
        /// The first of a group of prepayment checks: the amount is not defined, the date is
        /// invalid, the balance is insufficient, or no online connection is available. Each
        /// property names one failed check.
        /// </summary>
        public static string PrepaymantAmountNotDefined
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Ön ödeme tutarı tanımlı değil."; case Languages.ENGLISH: return "Prepaymant amount not defined."; case Languages.ARABIC: return "مبلغ الدفع المسبق غير محدد."; case Languages.GERMANY: return "Prepaymant amount not defined."; case Languages.SORANI: return "بژاردنی پێشینە پێناسەکراو نییە"; default: return "Prepaymant amount not defined."; } }
        }

        /// <summary>
        /// Reports an invalid prepayment date. The text gives no valid range, so what counts as
        /// invalid is decided wherever the date is checked.
        /// </summary>
        public static string PrepaymantDateInvalid
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Ön ödeme tarihi geçersiz."; case Languages.ENGLISH: return "The prepay date is invalid."; case Languages.ARABIC: return "تاريخ الدفع المسبق غير صالح."; case Languages.GERMANY: return "The prepay date is invalid."; case Languages.SORANI: return "رێکەوتی بژاردن پەسندکراو نییە"; default: return "The prepay date is invalid."; } }
        }

        /// <summary>
        /// Reports that the prepayment balance is smaller than what is needed. The text carries
        /// neither the balance nor the required amount.
        /// </summary>
        public static string PrepaymantBalanceNotEnough
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Ön ödeme bakiyesi yetersiz."; case Languages.ENGLISH: return "Prepayment balance is not enough."; case Languages.ARABIC: return "رصيد الدفع المسبق لا يكفي."; case Languages.GERMANY: return "Prepayment balance is not enough."; case Languages.SORANI: return "بڕی بژاردەی پێشینە کەمیی هەیە"; default: return "Prepayment balance is not enough."; } }
        }

        /// <summary>
        /// Rule: prepaid sales require an online connection. PrepaymentOfflineWorking is the softer
        /// offline wording, which defers the check instead of refusing.
        /// </summary>
        public static string PrepaymantOnlyOnlineConnection
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Ön ödemeli satışlar sadece online bağlantı ile yapılabilir."; case Languages.ENGLISH: return "Prepaid sales can only be made through online connection."; case Languages.ARABIC: return "لا يمكن إجراء المبيعات المدفوعة مسبقًا إلا من خلال الاتصال عبر الإنترنت."; case Languages.GERMANY: return "Prepaid sales can only be made through online connection."; case Languages.SORANI: return "فرۆشی بە بژاردنی پێشینە تەنیا بە هێڵی ئۆنڵاینەوە دەکرێت"; default: return "Prepaid sales can only be made through online connection."; } }
        }

        /// <summary>
        /// Offline counterpart of PrepaymantOnlyOnlineConnection. Instead of refusing the sale, it
        /// says the prepayment limit will be checked when the document is saved, so the check is
        /// deferred rather than skipped.
        /// </summary>
        public static string PrepaymentOfflineWorking
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Ön ödeme limit bilgileri fiş kaydı sırasında kontrol edilecektir."; case Languages.ENGLISH: return "Prepay limit information will be checked during receipt registration."; case Languages.ARABIC: return "سيتم فحص معلومات حد الدفع المسبق أثناء حفظ المستندات."; case Languages.GERMANY: return "Prepay limit information will be checked during receipt registration."; case Languages.SORANI: return "سنووری بژاردنی پێشینە لەکاتی تۆماری پسوولەدا کۆنترۆڵ دەکرێت"; default: return "Prepay limit information will be checked during receipt registration."; } }
        }

        /// <summary>
        /// Yes/no question asking whether to apply a campaign. AppliedFicheInformationNotBeReached
        /// is the failure text for when the campaign's document data cannot be reached.
        /// </summary>
        public static string ApplyCampaignQuestion
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Kampanya uygulamak ister misiniz ?."; case Languages.ENGLISH: return "Do you want to apply a campaign ?."; case Languages.ARABIC: return "هل تريد تطبيق حملة"; case Languages.GERMANY: return "Do you want to apply a campaign ?."; case Languages.SORANI: return "دەتەوێت پاکێجی داشکان جێبەجێ بکەیت؟"; default: return "Do you want to apply a campaign ?."; } }
        }

        /// <summary>
        /// Failure text for when the document information used for a campaign cannot be reached. It
        /// follows the campaign question above.
        /// </summary>
        public static string AppliedFicheInformationNotBeReached
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Kampanya uygulanan fiş bilgilerine ulaşılamadı"; case Languages.ENGLISH: return "The document information applied to the campaign could not be reached"; case Languages.ARABIC: return "تعذر الوصول إلى معلومات المستند المطبقة على الحملة"; case Languages.GERMANY: return "The document information applied to the campaign could not be reached"; case Languages.SORANI: return "زانیاریی پسوولە بۆ پاکێجی داسکان بەردەست نییە"; default: return "The document information applied to the campaign could not be reached"; } }
        }

        /// <summary>
        /// Tells the user that customer records are out of date and asks for a data update. It
        /// names no record, so the text applies to the customer data as a whole.
        /// </summary>
        public static string UpdateCustomerData
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Cari (Müşteri/Satıcı) kayıtları güncel değil. Lütfen verileri güncelleyin."; case Languages.ENGLISH: return "Customer records are out of date. Please update the data."; case Languages.ARABIC: return "سجلات العملاء قديمة. الرجاء تحديث البيانات."; case Languages.GERMANY: return "Customer records are out of date. Please update the data."; case Languages.SORANI: return "تۆماری جاری (کڕیار/فرۆشیار) نوێ نەکراوەتەوە. تکایە وردەکارییەکان نوێ بکەنەوە "; default: return "Customer records are out of date. Please update the data."; } }
        }

        /// <summary>
        /// A shorter empty-list notice than EmptyProductListMessage; it leaves out the statement
        /// that the document cannot be saved.
        /// </summary>
        public static string ProductListEmpty
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Ürün listesi boş."; case Languages.ENGLISH: return "The product list is empty."; case Languages.ARABIC: return "قائمة المنتجات فارغة."; case Languages.GERMANY: return "The product list is empty."; case Languages.SORANI: return "قائمة المنتجات فارغة."; default: return "The product list is empty."; } }
        }

        /// <summary>
        /// Rule: a promotional product needs a main product selected first. The text names neither
        /// product.
        /// </summary>
        public static string MainProductHasnotbeenSelected
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Promosyon ürünü için ana ürün seçilmemiş."; case Languages.ENGLISH: return "The main product has not been selected for the promotional product."; case Languages.ARABIC: return "لم يتم اختيار المنتج الرئيسي للمنتج الترويجي."; case Languages.GERMANY: return "The main product has not been selected for the promotional product."; case Languages.SORANI: return "لم يتم اختيار المنتج الرئيسي للمنتج الترويجي."; default: return "The main product has not been selected for the promotional product."; } }
        }

        /// <summary>
        /// Rule: the delivery date must not come before the document date. A document dated the
        /// 10th with delivery on the 9th matches this text, while delivery on the 10th does not,
        /// since the text says only "earlier".
        /// </summary>
        public static string TheDeliverydateCannotbeEarlier
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Teslim tarihi fiş tarihinden daha önce olamaz."; case Languages.ENGLISH: return "The delivery date cannot be earlier than the document date."; case Languages.ARABIC: return "لا يمكن أن يكون تاريخ التسليم قبل تاريخ المستند."; case Languages.GERMANY: return "The delivery date cannot be earlier than the document date."; case Languages.SORANI: return "The delivery date cannot be earlier than the document date."; default: return "The delivery date cannot be earlier than the document date."; } }
        }
        
        /// <summary>
        /// Confirmation asked before the VAT rate on the lines is reset. The text states no new
        /// rate, so the value applied is decided wherever the reset is carried out.
        /// </summary>
        public static string ResetVATMessage
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return "Satırlardaki KDV oranı sıfırlanacaktır. Emin misiniz ?"; case Languages.ENGLISH: return "The VAT rate on the lines will be reset. Are you sure ?"; case Languages.ARABIC: return "ستتم إعادة تعيين معدل ضريبة القيمة المضافة على الخطوط. هل انت متاكد ؟"; case Languages.GERMANY: return "The VAT rate on the lines will be reset. Are you sure ?"; case Languages.SORANI: return "The VAT rate on the lines will be reset. Are you sure ?"; default: return "The VAT rate on the lines will be reset. Are you sure ?"; } }
        }

        public static string Sample
        {
            get { switch (SelectedLanguage) { case Languages.TURKISH: return ""; case Languages.ENGLISH: return ""; case Languages.ARABIC: return ""; case Languages.GERMANY: return ""; case Languages.SORANI: return ""; default: return ""; } }
        }

        #endregion
    }

}
