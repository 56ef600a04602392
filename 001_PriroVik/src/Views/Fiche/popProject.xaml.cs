/*
 * A popup lets the user pick one project from a list handed in by the caller, filtering it by code
 * or name as they type. Select stores the highlighted project and Close clears it, and both then
 * pop every open popup. When the page disappears it sends that project, or null, through
 * MessagingCenter under "popProject", so subscribers receive the result. Taps on the background do
 * not dismiss it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Pages;

namespace PriroVik.Views.Fiche
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class popProject : PopupPage
    {
        /// <summary>
        /// Stays null unless Select sets it, so any other way of dismissing sends null.
        /// </summary>
        PriroVik.EntityMain.Common.Project.eProject project;
        List<PriroVik.EntityMain.Common.Project.eProject> _projectList;
        public popProject(List<PriroVik.EntityMain.Common.Project.eProject> ProjectList)
        {
            _projectList = ProjectList;
            InitializeComponent();
            lstCardList.BindingContext = _projectList;
        }
        protected override bool OnBackgroundClicked()
        {
            return false;
        }
        protected override void OnAppearing()
        {
            if (_projectList != null)
            {
                // Binds a fresh list, so later filtering replaces the items source without
                // touching the caller's list.
                lstCardList.ItemsSource = _projectList.ToList();
            }
            base.OnAppearing();
        }
        protected override void OnDisappearing()
        {
            try
            {
                // This runs on every disappearance, so subscribers must handle a null project; any
                // exception from sending is swallowed.
                MessagingCenter.Send(this, "popProject", project);
            }
            catch (Exception)
            {
            }
            base.OnDisappearing();
        }
        void SearchBar_TextChanged(System.Object sender, Xamarin.Forms.TextChangedEventArgs e)
        {
            var SearchText = txtSearchBar.Text;
            var myList = _projectList;
            // Blank or whitespace text shows the full list again; otherwise a text of "ab" keeps a
            // project whose CODE is "XAB1", through the lower-case comparison.
            if (!string.IsNullOrWhiteSpace(SearchText))
                myList = myList.Where(c => c.CODE.ToLower().Contains(SearchText.ToLower())
                             || c.NAME.ToLower().Contains(SearchText.ToLower())
                             || c.CODE.ToUpper().Contains(SearchText.ToUpper())
                             || c.NAME.ToUpper().Contains(SearchText.ToUpper())
                             || c.CODE.Contains(SearchText)
                             || c.NAME.Contains(SearchText)).ToList();
            if (myList != null)
            {
                var NewList = myList.ToList();
                lstCardList.ItemsSource = NewList;
            }
            else
            {
                lstCardList.ItemsSource = myList;
            }
        }
        async void btnClose_Clicked(object sender, EventArgs e)
        {
            project = null;
            await Task.Delay(100);
            await Rg.Plugins.Popup.Extensions.NavigationExtension.PopAllPopupAsync(this.Navigation);
        }
        async void btnSelect_Clicked(object sender, EventArgs e)
        {
            if (lstCardList.SelectedItem == null)
            {
                await Task.Delay(50);
                // Warns and returns, leaving the popup open and the project unchanged.
                Helper.sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ChooseErrorMessage);
                return;
            }
            // The cast gives null if the selected item is not an eProject.
            project = lstCardList.SelectedItem as PriroVik.EntityMain.Common.Project.eProject;
            await Task.Delay(100);
            await Rg.Plugins.Popup.Extensions.NavigationExtension.PopAllPopupAsync(this.Navigation);
        }
    }
}
