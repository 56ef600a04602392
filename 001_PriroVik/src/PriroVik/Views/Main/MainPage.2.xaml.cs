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
        private Label lblTransfer;
        private StackLayout stackExitMain;
        private mFrame frameExitMain;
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
        private SfBusyIndicator indicator;

        private static StackLayout MenuEntry(out StackLayout stack, out mFrame frame)
        {
            stack = new StackLayout();
            frame = new mFrame();
            stack.Children.Add(frame);
            return stack;
        }

        private static StackLayout SubMenuEntry(out StackLayout stack, out Label label)
        {
            stack = new StackLayout();
            label = new Label();
            stack.Children.Add(label);
            return stack;
        }

        private void InitializeComponent()
        {
            lblLicenceWarning = new Label();
            stackLicenceInfo = new StackLayout();
            stackLicenceInfo.Children.Add(lblLicenceWarning);
            stackTopSection = new StackLayout();
            stackTopSection.Children.Add(stackLicenceInfo);

            stackMainMenuItems = new StackLayout();
            stackMainMenuItems.Children.Add(MenuEntry(out stackFavoriteMain, out frameFavoriteMain));
            stackMainMenuItems.Children.Add(MenuEntry(out stackManagerMain, out frameManagerMain));
            stackMainMenuItems.Children.Add(MenuEntry(out stackCustomerMain, out frameCustomerMain));
            stackMainMenuItems.Children.Add(MenuEntry(out stackInvoiceMain, out frameInvoiceMain));
            stackMainMenuItems.Children.Add(MenuEntry(out stackWaybillMain, out frameWaybillMain));
            stackMainMenuItems.Children.Add(MenuEntry(out stackOrderMain, out frameOrderMain));
            stackMainMenuItems.Children.Add(MenuEntry(out stackStockMain, out frameStockMain));
            stackMainMenuItems.Children.Add(MenuEntry(out stackCommonMain, out frameCommonMain));
            stackMainMenuItems.Children.Add(MenuEntry(out stackOrderDeliveryMain, out frameOrderDeliveryMain));
            stackMainMenuItems.Children.Add(MenuEntry(out stackVisitMain, out frameVisitMain));
            stackMainMenuItems.Children.Add(MenuEntry(out stackCollectionMain, out frameCollectionMain));
            stackMainMenuItems.Children.Add(MenuEntry(out stackReportMain, out frameReportMain));
            stackMainMenuItems.Children.Add(MenuEntry(out stackCurrencyMain, out frameCurrencyMain));
            stackMainMenuItems.Children.Add(MenuEntry(out stackChangeCompanyMain, out frameChangeCompanyMain));
            stackMainMenuItems.Children.Add(MenuEntry(out stackTransferMain, out frameTransferMain));
            lblTransfer = new Label();
            stackTransferMain.Children.Add(lblTransfer);
            stackMainMenuItems.Children.Add(MenuEntry(out stackExitMain, out frameExitMain));

            stackInvoiceMainSubMenu = new StackLayout();
            stackInvoiceMainSubMenu.Children.Add(SubMenuEntry(out stackSalesInvoice, out lblSalesInvoiceName));
            stackInvoiceMainSubMenu.Children.Add(SubMenuEntry(out stackPurchInvoice, out lblPurchInvoiceName));
            stackPurchInvoiceForGSM = new StackLayout();
            stackInvoiceMainSubMenu.Children.Add(stackPurchInvoiceForGSM);
            stackPurchServicesInvoice = new StackLayout();
            stackInvoiceMainSubMenu.Children.Add(stackPurchServicesInvoice);
            stackInvoiceMainSubMenu.Children.Add(SubMenuEntry(out stackWaitingInvoice, out lblWaitingInvoice));
            stackInvoiceMainSubMenu.Children.Add(SubMenuEntry(out stackCompletedInvoice, out lblCompletedInvoice));

            stackWaybillMainSubMenu = new StackLayout();
            stackWaybillMainSubMenu.Children.Add(SubMenuEntry(out stackSalesWaybill, out lblSalesWaybillName));
            stackWaybillMainSubMenu.Children.Add(SubMenuEntry(out stackPurchWaybill, out lblPurchWaybillName));
            stackWaybillMainSubMenu.Children.Add(SubMenuEntry(out stackWaitingWaybill, out lblWaitingWaybill));
            stackWaybillMainSubMenu.Children.Add(SubMenuEntry(out stackCompletedWaybill, out lblCompletedWaybill));

            stackOrderMainSubMenu = new StackLayout();
            stackOrderMainSubMenu.Children.Add(SubMenuEntry(out stackSalesOrder, out lblSalesOrderName));
            stackOrderMainSubMenu.Children.Add(SubMenuEntry(out stackPurchOrder, out lblPurchOrderName));
            stackOrderMainSubMenu.Children.Add(SubMenuEntry(out stackOrderConfirm, out lblOrderConfirm));
            stackOrderMainSubMenu.Children.Add(SubMenuEntry(out stackWaitingOrder, out lblWaitingOrder));
            stackOrderMainSubMenu.Children.Add(SubMenuEntry(out stackCompletedOrder, out lblCompletedOrder));
            stackOrderMainSubMenu.Children.Add(SubMenuEntry(out stackOrderTracking, out lblOrderTracking));

            stackCommonMainSubMenu = new StackLayout();
            stackCommonMainSubMenu.Children.Add(SubMenuEntry(out stackCommonInvoice, out lblCommonInvoice));
            stackCommonMainSubMenu.Children.Add(SubMenuEntry(out stackCommonWaybill, out lblCommonWaybill));
            stackCommonMainSubMenu.Children.Add(SubMenuEntry(out stackCommonOrder, out lblCommonOrder));

            stackOrderDeliveryMainSubMenu = new StackLayout();
            stackOrderDeliveryMainSubMenu.Children.Add(SubMenuEntry(out stackDeliverOrder, out lblDeliveryOrder));
            stackOrderDeliveryMainSubMenu.Children.Add(SubMenuEntry(out stackWaitingDeliveryOrder, out lblWaitingDeliveryOrder));
            stackOrderDeliveryMainSubMenu.Children.Add(SubMenuEntry(out stackUncompletedDeliveryOrder, out lblUncompletedDeliveryOrder));

            stackCollectionMainSubMenu = new StackLayout();
            stackNewCollection = new StackLayout();
            stackCollectionMainSubMenu.Children.Add(stackNewCollection);
            stackCompletedCollectionList = new StackLayout();
            stackCollectionMainSubMenu.Children.Add(stackCompletedCollectionList);

            stackVisitMainSubMenu = new StackLayout();
            stackVisitMainSubMenu.Children.Add(SubMenuEntry(out stackOldCustomerVisit, out lblCurrentCustomerVisit));
            stackVisitMainSubMenu.Children.Add(SubMenuEntry(out stackNewCustomerVisit, out lblNewCustomerVisit));
            stackVisitMainSubMenu.Children.Add(SubMenuEntry(out stackVisitList, out lblCompletedVisit));
            stackVisitMainSubMenu.Children.Add(SubMenuEntry(out stackAdvancedVisitList, out lblCompletedAdvancedVisit));

            stackStockMainSubMenu = new StackLayout();
            stackStockCardinfo = new StackLayout();
            stackStockMainSubMenu.Children.Add(stackStockCardinfo);
            stackSeePrice = new StackLayout();
            stackStockMainSubMenu.Children.Add(stackSeePrice);
            stackAddBarcode = new StackLayout();
            stackStockMainSubMenu.Children.Add(stackAddBarcode);
            stackCountFiche = new StackLayout();
            stackStockMainSubMenu.Children.Add(stackCountFiche);
            stackWarehouseFiche = new StackLayout();
            stackStockMainSubMenu.Children.Add(stackWarehouseFiche);
            stackStockMainSubMenu.Children.Add(SubMenuEntry(out stackFastProductionFiche, out lblFastProductionFiche));
            stackStockFicheList = new StackLayout();
            stackStockMainSubMenu.Children.Add(stackStockFicheList);

            stackReportMainSubMenu = new StackLayout();
            stackCustomerReport = new StackLayout();
            stackReportMainSubMenu.Children.Add(stackCustomerReport);
            stackStockReport = new StackLayout();
            stackReportMainSubMenu.Children.Add(stackStockReport);
            stackOrderReport = new StackLayout();
            stackReportMainSubMenu.Children.Add(stackOrderReport);
            stackInvoiceReport = new StackLayout();
            stackReportMainSubMenu.Children.Add(stackInvoiceReport);
            stackWaybillReport = new StackLayout();
            stackReportMainSubMenu.Children.Add(stackWaybillReport);
            stackDailySummaryReport = new StackLayout();
            stackReportMainSubMenu.Children.Add(stackDailySummaryReport);
            stackOtherReport = new StackLayout();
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

        private MasterDetailPage mainPage;
        private PriroVik.EntityMain.User.eAuthorization _Auth;

        public MainPage(MasterMainPage masterPage)
        {
            InitializeComponent();
            mainPage = masterPage;
            _Auth = sData.ActiveUser?.AuthorizationDetail;

            // Menü: ClassId ile dokunma olayları (TapMainMenu_Tapped / TapSubMenuItem_Tapped)
            SetMenuTap(frameFavoriteMain, "frameFavoriteMain", TapMainMenu_Tapped);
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
            SetMenuTap(stackCustomerReport, "frameCustomerReport", TapSubMenuItem_Tapped);
            SetMenuTap(stackStockReport, "frameStockReport", TapSubMenuItem_Tapped);
            SetMenuTap(stackOrderReport, "frameOrderReport", TapSubMenuItem_Tapped);
            SetMenuTap(stackInvoiceReport, "frameInvoiceReport", TapSubMenuItem_Tapped);
            SetMenuTap(stackWaybillReport, "frameWaybillReport", TapSubMenuItem_Tapped);
            SetMenuTap(stackDailySummaryReport, "frameDailySummaryReport", TapSubMenuItem_Tapped);
            SetMenuTap(stackOtherReport, "frameOtherReport", TapSubMenuItem_Tapped);
        }

        private void SetMenuTap(View view, string classId, System.EventHandler tapped)
        {
            view.ClassId = classId;
            RegisterName(classId, view);
            var tap = new TapGestureRecognizer();
            tap.Tapped += tapped;
            view.GestureRecognizers.Add(tap);
        }

        private void ClearBackgroundColor()
        {
            foreach (var view in stackMainMenuItems.Children)
            {
                if (view is StackLayout stack && stack.Children.Count > 0 && stack.Children[0] is Frame frame)
                    frame.BackgroundColor = Color.White;
            }
        }
    }
    public class MasterMainPage : MasterDetailPage
    {
        public MasterMainPage()
        {
            NavigationPage navigationPage = new NavigationPage(new MainPage(this));
            navigationPage.FlowDirection = sData._FlowDirection;
            Master = new MenuPage(this);

            Detail = navigationPage;
            if (sData._FlowDirection == FlowDirection.RightToLeft)
            {
                MasterBehavior = MasterBehavior.Popover;
            }

            NavigationPage.SetHasNavigationBar(this, false);
            Title = MobileLanguages.Language.Main.lngMain.MainMenu;

        }
        protected override bool OnBackButtonPressed()
        {
            return (true);
        }
    }
}
