/*
 * Builds a tabbed detail screen for one stock card, adding only the tabs named in the active
 * user's authorization. The comma-separated page numbers in StockDetailPages are read in order, so
 * the tab order follows that list. Each number maps to one tab built from the same card, and the
 * report and picture tabs add a further check before they are added.
 */
using PriroVik.EntityMain.User;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MobileLanguages;
using PriroVik.EntityMain.Stock;
using PriroVik.Helper;
using PriroVik.SQLiteManager.Pictures;
using PriroVik.Views.Stock.Pictures;

namespace PriroVik.Views.Stock.StockDetail
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class pageStockDetail : TabbedPage
    {
        eStockCard _Detail;
        public pageStockDetail(eStockCard Detail)
        {
            // Read before InitializeComponent; every tab decision below comes from this
            // authorization.
            eAuthorization _EAuthorization = sData.ActiveUser.AuthorizationDetail;
            _Detail = Detail;
            InitializeComponent();
            Title = Language.Main.lngMain.ItemCardDetailForMenu;
            // An empty or whitespace setting adds no tabs here.
            if (!string.IsNullOrWhiteSpace(_EAuthorization.StockDetailPages))
            {
                string[] _AllowedPages = _EAuthorization.StockDetailPages.Split(',');
                if (_AllowedPages != null && _AllowedPages.Length > 0)
                {
                    for (int i = 0; i < _AllowedPages.Length; i++)
                    {
                        int _PageNo = 0;
                        // An entry that fails to parse leaves 0, which matches no case and is
                        // skipped. For example, "2, x,4" adds General then Warehouse. A repeated
                        // number adds the same tab twice.
                        int.TryParse(_AllowedPages[i].Trim(), out _PageNo);
                        switch (_PageNo)
                        {
                            case 1:
                                Children.Add(new sDetailGraphics(_Detail));
                                break;
                            case 2:
                                Children.Add(new sDetailGeneral(_Detail));
                                break;
                            case 3:
                                Children.Add(new sDetailPrice(_Detail));
                                break;
                            case 4:
                                // The warehouse tab receives only the balance data, not the whole
                                // card.
                                Children.Add(new sDetailWarehouse(_Detail.WarehouseBalance));
                                break;
                            case 5:
                                // The report tab needs both page 5 in the list and ReportsModule
                                // enabled.
                                if (_EAuthorization.ReportsModule)
                                {
                                    Children.Add(new Report.Reports.StockReports(_Detail));
                                }
                                break;
                            case 6:
                                // The picture tab is added only when the local database returns
                                // pictures for this card's CODE. The database is disposed after
                                // the query.
                                using (PictureLocalDB db = new PictureLocalDB())
                                {
                                    eStockPictureSP SPSelectDetail = new eStockPictureSP();
                                    SPSelectDetail.STOCKCODE = Detail.CODE;
                                    List<eStockPicture> _PictureList = db.GetPictureList(SPSelectDetail);
                                    if (_PictureList != null && _PictureList.Count > 0)
                                    {
                                        Children.Add(new stockPictures(99, _PictureList));
                                    }
                                }
                                break;
                        }
                    }
                }
            }
        }
    }
}
