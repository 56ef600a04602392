/*
 * Builds the main menu screen in code and wires its taps. InitializeComponent creates a grid with
 * three sections: a top licence area, a middle area of main-menu rows followed by nine sub-menu
 * stacks, and a bottom info area. A busy indicator lies over all three, and each piece is stored
 * in a field. The constructor then gives each main frame and sub-menu stack a ClassId, registers
 * that name on the page and attaches a tap handler, and calls HideFrames last. MasterMainPage
 * hosts the page inside a NavigationPage as its detail and swallows the back button.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Extensions;

using PriroVik.Helper;
using PriroVik.CustomControls;

using MobileLanguages.Language;
using PriroVik.EntityMain;
using Syncfusion.SfBusyIndicator.XForms;

namespace PriroVik.Views.Main
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage : ContentPage
    {
        /// <summary>
        /// The page's root, with three rows sized Auto, Star and Auto, so the menu row takes
        /// whatever space the top and bottom sections leave.
        /// </summary>
        private Grid MainGrid;
        private StackLayout stackTopSection;
        private StackLayout stackLicenceInfo;
        private Label lblLicenceWarning;
        private StackLayout stackMainMenu;
        private StackLayout stackMainMenuItems;
        private StackLayout stackFavoriteMain;
        private mFrame frameFavoriteMain;
        private StackLayout stackManagerMain;
        private mFrame frameManagerMain;
        private StackLayout stackCustomerMain;
        private mFrame frameCustomerMain;
        private StackLayout stackInvoiceMain;
        private mFrame frameInvoiceMain;
        private StackLayout stackWaybillMain;
        private mFrame frameWaybillMain;
        private StackLayout stackOrderMain;
        private mFrame frameOrderMain;
        private StackLayout stackStockMain;
        private mFrame frameStockMain;
        private StackLayout stackCommonMain;
        private mFrame frameCommonMain;
        private StackLayout stackOrderDeliveryMain;
        private mFrame frameOrderDeliveryMain;
        private StackLayout stackVisitMain;
        private mFrame frameVisitMain;
        private StackLayout stackCollectionMain;
        private mFrame frameCollectionMain;
        private StackLayout stackReportMain;
        private mFrame frameReportMain;
        private StackLayout stackCurrencyMain;
        private mFrame frameCurrencyMain;
        private StackLayout stackChangeCompanyMain;
        private mFrame frameChangeCompanyMain;
        private StackLayout stackTransferMain;
        private mFrame frameTransferMain;
        /// <summary>
        /// This label replaces the empty label that MenuEntry put inside frameTransferMain, so the
        /// transfer entry's text is set through this field rather than at build time.
        /// </summary>
        private Label lblTransfer;
        private StackLayout stackExitMain;
        private mFrame frameExitMain;
        /// <summary>
        /// Holds the nine sub-menu stacks one after another, below the main-menu rows.
        /// </summary>
        private StackLayout stackSubMenuDetail;
        private StackLayout stackInvoiceMainSubMenu;
        private StackLayout stackSalesInvoice;
        private Label lblSalesInvoiceName;
        private StackLayout stackPurchInvoice;
        private Label lblPurchInvoiceName;
        private StackLayout stackPurchInvoiceForGSM;
        private StackLayout stackPurchServicesInvoice;
        private StackLayout stackWaitingInvoice;
        private Label lblWaitingInvoice;
        private StackLayout stackCompletedInvoice;
        private Label lblCompletedInvoice;
        private StackLayout stackWaybillMainSubMenu;
        private StackLayout stackSalesWaybill;
        private Label lblSalesWaybillName;
        private StackLayout stackPurchWaybill;
        private Label lblPurchWaybillName;
        private StackLayout stackWaitingWaybill;
        private Label lblWaitingWaybill;
        private StackLayout stackCompletedWaybill;
        private Label lblCompletedWaybill;
        private StackLayout stackOrderMainSubMenu;
        private StackLayout stackSalesOrder;
        private Label lblSalesOrderName;
        private StackLayout stackPurchOrder;
        private Label lblPurchOrderName;
        private StackLayout stackOrderConfirm;
        private Label lblOrderConfirm;
        private StackLayout stackWaitingOrder;
        private Label lblWaitingOrder;
        private StackLayout stackCompletedOrder;
        private Label lblCompletedOrder;
        private StackLayout stackOrderTracking;
        private Label lblOrderTracking;
        private StackLayout stackCommonMainSubMenu;
        private StackLayout stackCommonInvoice;
        private Label lblCommonInvoice;
        private StackLayout stackCommonWaybill;
        private Label lblCommonWaybill;
        private StackLayout stackCommonOrder;
        private Label lblCommonOrder;
        private StackLayout stackOrderDeliveryMainSubMenu;
        private StackLayout stackDeliverOrder;
        private Label lblDeliveryOrder;
        private StackLayout stackWaitingDeliveryOrder;
        private Label lblWaitingDeliveryOrder;
        private StackLayout stackUncompletedDeliveryOrder;
        private Label lblUncompletedDeliveryOrder;
        private StackLayout stackCollectionMainSubMenu;
        private StackLayout stackNewCollection;
        private StackLayout stackCompletedCollectionList;
        private StackLayout stackVisitMainSubMenu;
        private StackLayout stackOldCustomerVisit;
        private Label lblCurrentCustomerVisit;
        private StackLayout stackNewCustomerVisit;
        private Label lblNewCustomerVisit;
        private StackLayout stackVisitList;
        private Label lblCompletedVisit;
        private StackLayout stackAdvancedVisitList;
        private Label lblCompletedAdvancedVisit;
        private StackLayout stackStockMainSubMenu;
        private StackLayout stackStockCardinfo;
        private StackLayout stackSeePrice;
        private StackLayout stackAddBarcode;
        private StackLayout stackCountFiche;
        private StackLayout stackWarehouseFiche;
        private StackLayout stackFastProductionFiche;
        private Label lblFastProductionFiche;
        private StackLayout stackStockFicheList;
        private StackLayout stackReportMainSubMenu;
        private StackLayout stackCustomerReport;
        private StackLayout stackStockReport;
        private StackLayout stackOrderReport;
        private StackLayout stackInvoiceReport;
        private StackLayout stackWaybillReport;
        private StackLayout stackDailySummaryReport;
        private StackLayout stackOtherReport;
        private StackLayout stackBottomSection;
        private Image imgCompanyLogo;
        private Label lblLicenceOwnerName;
        private Label lblActiveUserName;
        private Label lblToday;
        private Label lblVersion;
        /// <summary>
        /// Placed over all three grid rows, so it covers the whole page when shown.
        /// </summary>
        private SfBusyIndicator indicator;

        /// <summary>
        /// Builds one main-menu row: a StackLayout whose first child is an mFrame showing the text,
        /// plus a favourite star when one is given. The stack and frame are passed out so the
        /// caller can keep them in fields, and the stack is also returned so it can be added
        /// inline. ClearBackgroundColor relies on the frame being the first child.
        /// </summary>
        private StackLayout MenuEntry(out StackLayout stack, out mFrame frame, string text = null, string favorite = null)
        {
            stack = new StackLayout();
            frame = new mFrame();
            frame.Content = new Label { Text = text };
            stack.Children.Add(frame);
            // When favorite is null, as for Favorites and the document menus, the row gets no star
            // and cannot be toggled as a favourite.
            if (favorite != null) stack.Children.Add(FavoriteImage(favorite, MainMenuImage_Pressed));
            return stack;
        }

        /// <summary>
        /// Works like MenuEntry but uses a bare Label and no frame. The label starts empty and gets
        /// its text later through the out field. Its star calls SubMenuImage_Pressed, so these
        /// favourites are saved with MenuNumber 1.
        /// </summary>
        private StackLayout SubMenuEntry(out StackLayout stack, out Label label, string favorite = null)
        {
            stack = new StackLayout();
            label = new Label();
            stack.Children.Add(label);
            if (favorite != null) stack.Children.Add(FavoriteImage(favorite, SubMenuImage_Pressed));
            return stack;
        }

        /// <summary>
        /// Used for rows whose text is known at build time. The label is kept only long enough to
        /// set its text, and only the stack is returned, which is all SetMenuTap needs.
        /// </summary>
        private StackLayout SubMenuLine(string text, string favorite = null)
        {
            SubMenuEntry(out StackLayout stack, out Label label, favorite);
            label.Text = text;
            return stack;
        }

        // Favori yıldızı: ClassId = menü adı (eUserMenu.MenuName)
        private Image FavoriteImage(string menuName, System.EventHandler pressed)
        {
            // Every star starts as userMenu0.png, the non-favourite image; this method reads no
            // stored favourites, so the star shows as off until its source is changed.
            var image = new Image { ClassId = menuName, Source = "userMenu0.png" };
            var tap = new TapGestureRecognizer();
            // pressed is MainMenuImage_Pressed or SubMenuImage_Pressed; they receive this image as
            // sender and search its parent stack.
            tap.Tapped += pressed;
            image.GestureRecognizers.Add(tap);
            return image;
        }

        /// <summary>
        /// Creates the whole view tree in code and fills the fields, so it must run before anything
        /// touches them. Stars go to six main entries (Manager, Customer, Currency, ChangeCompany,
        /// Transfer and Exit) and to every sub-menu row except the reports. The indicator is added
        /// to row 1, then moved to row 0 with a span of 3; as the last child it is drawn above the
        /// other sections.
        /// </summary>
        private void InitializeComponent()
        {
            lblLicenceWarning = new Label();
            stackLicenceInfo = new StackLayout();
            stackLicenceInfo.Children.Add(lblLicenceWarning);
            stackTopSection = new StackLayout();
            stackTopSection.Children.Add(stackLicenceInfo);

            stackMainMenuItems = new StackLayout();
            stackMainMenuItems.Children.Add(MenuEntry(out stackFavoriteMain, out frameFavoriteMain, MobileLanguages.Language.Main.lngMain.Favorites));
            stackMainMenuItems.Children.Add(MenuEntry(out stackManagerMain, out frameManagerMain, MobileLanguages.Language.Main.lngMain.Manager, "ManagerMain"));
            stackMainMenuItems.Children.Add(MenuEntry(out stackCustomerMain, out frameCustomerMain, MobileLanguages.Language.Main.lngMain.Customer, "CustomerMenu"));
            stackMainMenuItems.Children.Add(MenuEntry(out stackInvoiceMain, out frameInvoiceMain, MobileLanguages.Language.Main.lngMain.Invoice));
            stackMainMenuItems.Children.Add(MenuEntry(out stackWaybillMain, out frameWaybillMain, MobileLanguages.Language.Main.lngMain.Dispatch));
            stackMainMenuItems.Children.Add(MenuEntry(out stackOrderMain, out frameOrderMain, MobileLanguages.Language.Main.lngMain.Order));
            stackMainMenuItems.Children.Add(MenuEntry(out stackStockMain, out frameStockMain, MobileLanguages.Language.Main.lngMain.Products));
            stackMainMenuItems.Children.Add(MenuEntry(out stackCommonMain, out frameCommonMain, MobileLanguages.Language.Main.lngMain.CommonDocument));
            stackMainMenuItems.Children.Add(MenuEntry(out stackOrderDeliveryMain, out frameOrderDeliveryMain, MobileLanguages.Language.Main.lngMain.Delivery));
            stackMainMenuItems.Children.Add(MenuEntry(out stackVisitMain, out frameVisitMain, MobileLanguages.Language.Main.lngMain.Visit));
            stackMainMenuItems.Children.Add(MenuEntry(out stackCollectionMain, out frameCollectionMain, MobileLanguages.Language.Main.lngMain.Finance));
            stackMainMenuItems.Children.Add(MenuEntry(out stackReportMain, out frameReportMain, MobileLanguages.Language.Main.lngMain.Reports));
            stackMainMenuItems.Children.Add(MenuEntry(out stackCurrencyMain, out frameCurrencyMain, MobileLanguages.Language.Main.lngMain.Currency, "CurrencyMenu"));
            stackMainMenuItems.Children.Add(MenuEntry(out stackChangeCompanyMain, out frameChangeCompanyMain, MobileLanguages.Language.Main.lngMain.Companies, "ChangeCompanyMenu"));
            stackMainMenuItems.Children.Add(MenuEntry(out stackTransferMain, out frameTransferMain, null, "TransferMenu"));
            lblTransfer = new Label();
            frameTransferMain.Content = lblTransfer;
            stackMainMenuItems.Children.Add(MenuEntry(out stackExitMain, out frameExitMain, MobileLanguages.Language.Main.lngMain.Exit, "ExitMenu"));

            stackInvoiceMainSubMenu = new StackLayout();
            stackInvoiceMainSubMenu.Children.Add(SubMenuEntry(out stackSalesInvoice, out lblSalesInvoiceName, "SalesInvoiceMenu"));
            stackInvoiceMainSubMenu.Children.Add(SubMenuEntry(out stackPurchInvoice, out lblPurchInvoiceName, "PurchInvoiceMenu"));
            stackPurchInvoiceForGSM = SubMenuLine("ALIM\nFATURASI", "PurchInvoiceForGSMMenu");
            stackInvoiceMainSubMenu.Children.Add(stackPurchInvoiceForGSM);
            stackPurchServicesInvoice = SubMenuLine("ALINAN\nHİZMET", "PurchServicesMenu");
            stackInvoiceMainSubMenu.Children.Add(stackPurchServicesInvoice);
            stackInvoiceMainSubMenu.Children.Add(SubMenuEntry(out stackWaitingInvoice, out lblWaitingInvoice, "WaitingInvoiceMenu"));
            stackInvoiceMainSubMenu.Children.Add(SubMenuEntry(out stackCompletedInvoice, out lblCompletedInvoice, "CompletedInvoiceMenu"));

            stackWaybillMainSubMenu = new StackLayout();
            stackWaybillMainSubMenu.Children.Add(SubMenuEntry(out stackSalesWaybill, out lblSalesWaybillName, "SalesWaybillMenu"));
            stackWaybillMainSubMenu.Children.Add(SubMenuEntry(out stackPurchWaybill, out lblPurchWaybillName, "PurchWaybillMenu"));
            stackWaybillMainSubMenu.Children.Add(SubMenuEntry(out stackWaitingWaybill, out lblWaitingWaybill, "WaitingWaybillMenu"));
            stackWaybillMainSubMenu.Children.Add(SubMenuEntry(out stackCompletedWaybill, out lblCompletedWaybill, "CompletedWaybillMenu"));

            stackOrderMainSubMenu = new StackLayout();
            stackOrderMainSubMenu.Children.Add(SubMenuEntry(out stackSalesOrder, out lblSalesOrderName, "SalesOrderMenu"));
            stackOrderMainSubMenu.Children.Add(SubMenuEntry(out stackPurchOrder, out lblPurchOrderName, "PurchOrderMenu"));
            stackOrderMainSubMenu.Children.Add(SubMenuEntry(out stackOrderConfirm, out lblOrderConfirm, "OrderConfirmMenu"));
            stackOrderMainSubMenu.Children.Add(SubMenuEntry(out stackWaitingOrder, out lblWaitingOrder, "WaitingOrderMenu"));
            stackOrderMainSubMenu.Children.Add(SubMenuEntry(out stackCompletedOrder, out lblCompletedOrder, "CompletedOrderMenu"));
            stackOrderMainSubMenu.Children.Add(SubMenuEntry(out stackOrderTracking, out lblOrderTracking, "OrderTrackingMenu"));

            stackCommonMainSubMenu = new StackLayout();
            stackCommonMainSubMenu.Children.Add(SubMenuEntry(out stackCommonInvoice, out lblCommonInvoice, "CommonInvoiceMenu"));
            stackCommonMainSubMenu.Children.Add(SubMenuEntry(out stackCommonWaybill, out lblCommonWaybill, "CommonWaybillMenu"));
            stackCommonMainSubMenu.Children.Add(SubMenuEntry(out stackCommonOrder, out lblCommonOrder, "CommonOrderMenu"));

            stackOrderDeliveryMainSubMenu = new StackLayout();
            stackOrderDeliveryMainSubMenu.Children.Add(SubMenuEntry(out stackDeliverOrder, out lblDeliveryOrder, "DeliverOrderMenu"));
            stackOrderDeliveryMainSubMenu.Children.Add(SubMenuEntry(out stackWaitingDeliveryOrder, out lblWaitingDeliveryOrder, "WaitingDeliveryOrderMenu"));
            stackOrderDeliveryMainSubMenu.Children.Add(SubMenuEntry(out stackUncompletedDeliveryOrder, out lblUncompletedDeliveryOrder, "UncompletedDeliveryOrderMenu"));

            stackCollectionMainSubMenu = new StackLayout();
            stackNewCollection = SubMenuLine(MobileLanguages.Language.Main.lngMain.NewCollection, "NewCollectionMenu");
            stackCollectionMainSubMenu.Children.Add(stackNewCollection);
            stackCompletedCollectionList = SubMenuLine(MobileLanguages.Language.Main.lngMain.MenuList, "CollectionListMenu");
            stackCollectionMainSubMenu.Children.Add(stackCompletedCollectionList);

            stackVisitMainSubMenu = new StackLayout();
            stackVisitMainSubMenu.Children.Add(SubMenuEntry(out stackOldCustomerVisit, out lblCurrentCustomerVisit, "OldCustomerVisitMenu"));
            stackVisitMainSubMenu.Children.Add(SubMenuEntry(out stackNewCustomerVisit, out lblNewCustomerVisit, "NewCustomerVisitMenu"));
            stackVisitMainSubMenu.Children.Add(SubMenuEntry(out stackVisitList, out lblCompletedVisit, "VisitListMenu"));
            stackVisitMainSubMenu.Children.Add(SubMenuEntry(out stackAdvancedVisitList, out lblCompletedAdvancedVisit, "AdvancedVisitListMenu"));

            stackStockMainSubMenu = new StackLayout();
            stackStockCardinfo = SubMenuLine(MobileLanguages.Language.Main.lngMain.ItemCardDetail, "StockCardinfoMenu");
            stackStockMainSubMenu.Children.Add(stackStockCardinfo);
            stackSeePrice = SubMenuLine(MobileLanguages.Language.Main.lngMain.SeePrice, "SeePriceMenu");
            stackStockMainSubMenu.Children.Add(stackSeePrice);
            stackAddBarcode = SubMenuLine(MobileLanguages.Language.Main.lngMain.AddBarcode, "AddBarcodeMenu");
            stackStockMainSubMenu.Children.Add(stackAddBarcode);
            stackCountFiche = SubMenuLine(MobileLanguages.Language.Main.lngMain.CountFiche, "CountFicheMenu");
            stackStockMainSubMenu.Children.Add(stackCountFiche);
            stackWarehouseFiche = SubMenuLine(MobileLanguages.Language.Main.lngMain.WarehouseFiche, "WarehouseFicheMenu");
            stackStockMainSubMenu.Children.Add(stackWarehouseFiche);
            stackStockMainSubMenu.Children.Add(SubMenuEntry(out stackFastProductionFiche, out lblFastProductionFiche, "FastProductionFicheMenu"));
            stackStockFicheList = SubMenuLine(MobileLanguages.Language.Main.lngMain.MenuList, "StockFicheListMenu");
            stackStockMainSubMenu.Children.Add(stackStockFicheList);

            stackReportMainSubMenu = new StackLayout();
            stackCustomerReport = SubMenuLine(MobileLanguages.Language.Main.lngMain.Customer);
            stackReportMainSubMenu.Children.Add(stackCustomerReport);
            stackStockReport = SubMenuLine(MobileLanguages.Language.Main.lngMain.Products);
            stackReportMainSubMenu.Children.Add(stackStockReport);
            stackOrderReport = SubMenuLine(MobileLanguages.Language.Report.lngReportHeader.OrderReports);
            stackReportMainSubMenu.Children.Add(stackOrderReport);
            stackInvoiceReport = SubMenuLine(MobileLanguages.Language.Report.lngReportHeader.InvoiceReports);
            stackReportMainSubMenu.Children.Add(stackInvoiceReport);
            stackWaybillReport = SubMenuLine(MobileLanguages.Language.Report.lngReportHeader.DispatchReports);
            stackReportMainSubMenu.Children.Add(stackWaybillReport);
            stackDailySummaryReport = SubMenuLine(MobileLanguages.Language.Main.lngMain.EndOfDay);
            stackReportMainSubMenu.Children.Add(stackDailySummaryReport);
            stackOtherReport = SubMenuLine(MobileLanguages.Language.Report.lngReportHeader.OtherReports);
            stackReportMainSubMenu.Children.Add(stackOtherReport);

            stackSubMenuDetail = new StackLayout();
            stackSubMenuDetail.Children.Add(stackInvoiceMainSubMenu);
            stackSubMenuDetail.Children.Add(stackWaybillMainSubMenu);
            stackSubMenuDetail.Children.Add(stackOrderMainSubMenu);
            stackSubMenuDetail.Children.Add(stackCommonMainSubMenu);
            stackSubMenuDetail.Children.Add(stackOrderDeliveryMainSubMenu);
            stackSubMenuDetail.Children.Add(stackCollectionMainSubMenu);
            stackSubMenuDetail.Children.Add(stackVisitMainSubMenu);
            stackSubMenuDetail.Children.Add(stackStockMainSubMenu);
            stackSubMenuDetail.Children.Add(stackReportMainSubMenu);

            stackMainMenu = new StackLayout();
            stackMainMenu.Children.Add(stackMainMenuItems);
            stackMainMenu.Children.Add(stackSubMenuDetail);

            imgCompanyLogo = new Image();
            lblLicenceOwnerName = new Label();
            lblActiveUserName = new Label();
            lblToday = new Label();
            lblVersion = new Label();
            stackBottomSection = new StackLayout();
            stackBottomSection.Children.Add(imgCompanyLogo);
            stackBottomSection.Children.Add(lblLicenceOwnerName);
            stackBottomSection.Children.Add(lblActiveUserName);
            stackBottomSection.Children.Add(lblToday);
            stackBottomSection.Children.Add(lblVersion);

            indicator = new SfBusyIndicator();

            MainGrid = new Grid();
            MainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            MainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            MainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            MainGrid.Children.Add(stackTopSection, 0, 0);
            MainGrid.Children.Add(stackMainMenu, 0, 1);
            MainGrid.Children.Add(stackBottomSection, 0, 2);
            MainGrid.Children.Add(indicator, 0, 1);
            Grid.SetRowSpan(indicator, 3);
            Grid.SetRow(indicator, 0);

            Content = MainGrid;
        }

        /// <summary>
        /// The host passed to the constructor, kept as its MasterDetailPage base type.
        /// </summary>
        private MasterDetailPage mainPage;
        /// <summary>
        /// Read once at construction; it is null when sData.ActiveUser or its AuthorizationDetail
        /// is null.
        /// </summary>
        private PriroVik.EntityMain.User.eAuthorization _Auth;

        public MainPage(MasterMainPage masterPage)
        {
            // This must come first, because the SetMenuTap calls below dereference the fields it
            // fills and would throw a NullReferenceException otherwise.
            InitializeComponent();
            mainPage = masterPage;
            _Auth = sData.ActiveUser?.AuthorizationDetail;

            // Menü: ClassId ile dokunma olayları (TapMainMenu_Tapped / TapSubMenuItem_Tapped)
            SetMenuTap(frameFavoriteMain, "frameFavoriteMain", TapMainMenu_Tapped);
            // Main-menu taps are attached to each frame rather than to its row stack, so the star
            // beside the frame keeps its own recognizer apart from this one.
            SetMenuTap(frameManagerMain, "frameManagerMain", TapMainMenu_Tapped);
            SetMenuTap(frameCustomerMain, "frameCustomerMain", TapMainMenu_Tapped);
            SetMenuTap(frameInvoiceMain, "frameInvoiceMain", TapMainMenu_Tapped);
            SetMenuTap(frameWaybillMain, "frameWaybillMain", TapMainMenu_Tapped);
            SetMenuTap(frameOrderMain, "frameOrderMain", TapMainMenu_Tapped);
            SetMenuTap(frameStockMain, "frameStockMain", TapMainMenu_Tapped);
            SetMenuTap(frameCommonMain, "frameCommonMain", TapMainMenu_Tapped);
            SetMenuTap(frameOrderDeliveryMain, "frameOrderDeliveryMain", TapMainMenu_Tapped);
            SetMenuTap(frameVisitMain, "frameVisitMain", TapMainMenu_Tapped);
            SetMenuTap(frameCollectionMain, "frameCollectionMain", TapMainMenu_Tapped);
            SetMenuTap(frameReportMain, "frameReportMain", TapMainMenu_Tapped);
            SetMenuTap(frameCurrencyMain, "frameCurrencyMain", TapMainMenu_Tapped);
            SetMenuTap(frameChangeCompanyMain, "frameChangeCompanyMain", TapMainMenu_Tapped);
            SetMenuTap(frameTransferMain, "frameTransferMain", TapMainMenu_Tapped);
            SetMenuTap(frameExitMain, "frameExitMain", TapMainMenu_Tapped);
            // Sub-menu taps are attached to the whole row stack, which also contains the star.
            // Their ClassIds keep the "frame" prefix even though the target is a stack, and they
            // differ from the star's ClassId ("frameSalesInvoice" versus "SalesInvoiceMenu").
            SetMenuTap(stackSalesInvoice, "frameSalesInvoice", TapSubMenuItem_Tapped);
            SetMenuTap(stackPurchInvoice, "framePurchInvoice", TapSubMenuItem_Tapped);
            SetMenuTap(stackPurchInvoiceForGSM, "framePurchInvoiceForGSM", TapSubMenuItem_Tapped);
            SetMenuTap(stackPurchServicesInvoice, "framePurchServicesInvoice", TapSubMenuItem_Tapped);
            SetMenuTap(stackWaitingInvoice, "frameWaitingInvoice", TapSubMenuItem_Tapped);
            SetMenuTap(stackCompletedInvoice, "frameCompletedInvoice", TapSubMenuItem_Tapped);
            SetMenuTap(stackSalesWaybill, "frameSalesWaybill", TapSubMenuItem_Tapped);
            SetMenuTap(stackPurchWaybill, "framePurchWaybill", TapSubMenuItem_Tapped);
            SetMenuTap(stackWaitingWaybill, "frameWaitingWaybill", TapSubMenuItem_Tapped);
            SetMenuTap(stackCompletedWaybill, "frameCompletedWaybill", TapSubMenuItem_Tapped);
            SetMenuTap(stackSalesOrder, "frameSalesOrder", TapSubMenuItem_Tapped);
            SetMenuTap(stackPurchOrder, "framePurchOrder", TapSubMenuItem_Tapped);
            SetMenuTap(stackOrderConfirm, "frameOrderConfirm", TapSubMenuItem_Tapped);
            SetMenuTap(stackWaitingOrder, "frameWaitingOrder", TapSubMenuItem_Tapped);
            SetMenuTap(stackCompletedOrder, "frameCompletedOrder", TapSubMenuItem_Tapped);
            SetMenuTap(stackOrderTracking, "frameOrderTracking", TapSubMenuItem_Tapped);
            SetMenuTap(stackCommonInvoice, "frameCommonInvoice", TapSubMenuItem_Tapped);
            SetMenuTap(stackCommonWaybill, "frameCommonWaybill", TapSubMenuItem_Tapped);
            SetMenuTap(stackCommonOrder, "frameCommonOrder", TapSubMenuItem_Tapped);
            SetMenuTap(stackDeliverOrder, "frameDeliverOrder", TapSubMenuItem_Tapped);
            SetMenuTap(stackWaitingDeliveryOrder, "frameWaitingDeliveryOrder", TapSubMenuItem_Tapped);
            SetMenuTap(stackUncompletedDeliveryOrder, "frameUncompletedDeliveryOrder", TapSubMenuItem_Tapped);
            SetMenuTap(stackNewCollection, "frameNewCollection", TapSubMenuItem_Tapped);
            SetMenuTap(stackCompletedCollectionList, "frameCollectionList", TapSubMenuItem_Tapped);
            SetMenuTap(stackOldCustomerVisit, "frameOldCustomerVisit", TapSubMenuItem_Tapped);
            SetMenuTap(stackNewCustomerVisit, "frameNewCustomerVisit", TapSubMenuItem_Tapped);
            SetMenuTap(stackVisitList, "frameVisitList", TapSubMenuItem_Tapped);
            SetMenuTap(stackAdvancedVisitList, "frameAdvancedVisitList", TapSubMenuItem_Tapped);
            SetMenuTap(stackStockCardinfo, "frameStockCardinfo", TapSubMenuItem_Tapped);
            SetMenuTap(stackSeePrice, "frameSeePrice", TapSubMenuItem_Tapped);
            SetMenuTap(stackAddBarcode, "frameAddBarcode", TapSubMenuItem_Tapped);
            SetMenuTap(stackCountFiche, "frameCountFiche", TapSubMenuItem_Tapped);
            SetMenuTap(stackWarehouseFiche, "frameWarehouseFiche", TapSubMenuItem_Tapped);
            SetMenuTap(stackFastProductionFiche, "frameFastProductionFiche", TapSubMenuItem_Tapped);
            SetMenuTap(stackStockFicheList, "frameStockFicheList", TapSubMenuItem_Tapped);
            // Report rows have no star, so this recognizer is the only one on them.
            SetMenuTap(stackCustomerReport, "frameCustomerReport", TapSubMenuItem_Tapped);
            SetMenuTap(stackStockReport, "frameStockReport", TapSubMenuItem_Tapped);
            SetMenuTap(stackOrderReport, "frameOrderReport", TapSubMenuItem_Tapped);
            SetMenuTap(stackInvoiceReport, "frameInvoiceReport", TapSubMenuItem_Tapped);
            SetMenuTap(stackWaybillReport, "frameWaybillReport", TapSubMenuItem_Tapped);
            SetMenuTap(stackDailySummaryReport, "frameDailySummaryReport", TapSubMenuItem_Tapped);
            SetMenuTap(stackOtherReport, "frameOtherReport", TapSubMenuItem_Tapped);
            // This runs last, after every view has been named and given its recognizer.
            HideFrames();
        }

        /// <summary>
        /// Gives a view a ClassId and registers the same string as a name on the page, so the view
        /// can later be found by that name. It then adds one tap recognizer calling the given
        /// handler. Each classId must be distinct, since a name can be registered only once in a
        /// name scope.
        /// </summary>
        private void SetMenuTap(View view, string classId, System.EventHandler tapped)
        {
            view.ClassId = classId;
            RegisterName(classId, view);
            var tap = new TapGestureRecognizer();
            tap.Tapped += tapped;
            view.GestureRecognizers.Add(tap);
        }

        /// <summary>
        /// Resets each main-menu frame to white. Only rows whose first child is a Frame are
        /// touched; MenuEntry puts the mFrame first and the star second.
        /// </summary>
        private void ClearBackgroundColor()
        {
            foreach (var view in stackMainMenuItems.Children)
            {
                if (view is StackLayout stack && stack.Children.Count > 0 && stack.Children[0] is Frame frame)
                    frame.BackgroundColor = Color.White;
            }
        }
    }
    /// <summary>
    /// The app's root page: its detail is a NavigationPage around MainPage, its master is MenuPage,
    /// and both are given this instance.
    /// </summary>
    public class MasterMainPage : MasterDetailPage
    {
        public MasterMainPage()
        {
            // MainPage is built with this host before Master and Detail are assigned, so its
            // constructor runs while both are still unset.
            NavigationPage navigationPage = new NavigationPage(new MainPage(this));
            navigationPage.FlowDirection = sData._FlowDirection;
            Master = new MenuPage(this);

            Detail = navigationPage;
            // For right-to-left layouts the master is shown as a popover rather than with the
            // default behaviour.
            if (sData._FlowDirection == FlowDirection.RightToLeft)
            {
                MasterBehavior = MasterBehavior.Popover;
            }

            // This setting applies only when this page itself sits inside a NavigationPage; it
            // does not touch the detail NavigationPage's bar.
            NavigationPage.SetHasNavigationBar(this, false);
            Title = MobileLanguages.Language.Main.lngMain.MainMenu;

        }
        /// <summary>
        /// Returning true marks the hardware back press as handled, so back never pops or closes
        /// anything from this page.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return (true);
        }
    }
}
