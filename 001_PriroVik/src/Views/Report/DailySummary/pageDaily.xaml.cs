/*
 * Builds a three-tab daily report page. All tabs are given the same eDailySummary list instance,
 * and the first tab is selected when the page is created.
 */
using PriroVik.EntityMain.Report.DailySummary;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Report.DailySummary
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class pageDaily : TabbedPage
    {
        private List<eDailySummary> _dailyList;


        public pageDaily(List<eDailySummary> list)
        {
            _dailyList = list;
            InitializeComponent();
            Title = "Günlük Özet Rapor";
            // The order of the tabs follows the order they are added in: import, export, then
            // summary.
            Children.Add(new DailyImport(_dailyList));
            Children.Add(new DailyExport(_dailyList));
            Children.Add(new DailySummary(_dailyList));
            CurrentPageChanged += PageDaily_CurrentPageChanged;
            // Children[0] exists here because the three tabs were added just above.
            CurrentPage = Children[0];
        }

        private void PageDaily_CurrentPageChanged(object sender, System.EventArgs e)
        {

        }

    }
}
