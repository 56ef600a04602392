/*
 * A popup that collects recipient addresses and a note for a report and sends them through
 * wReports.sendEmail. The constructor keeps the caller's parameter object, and OnAppearing fills
 * the address fields from it. The send handler validates the input, checks the server connection
 * and writes the entered values into that same object before sending. On success it closes all
 * popups.
 */
using PriroVik.Helper;
using PriroVik.Model;
using PriroVik.Worker.Reports;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MobileLanguages.Language.Common;
using MobileLanguages.Language.Printer;

namespace PriroVik.Views.Report
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SendReportEmail : Rg.Plugins.Popup.Pages.PopupPage
	{
		private PriroVik.EntityMain.Report.eReportParameter _Parameters = null;

		public SendReportEmail( PriroVik.EntityMain.Report.eReportParameter Parameters )
		{
			_Parameters = Parameters;

			InitializeComponent();
		}

		protected override bool OnBackgroundClicked()
		{
			// Returning false keeps a tap outside the popup from closing it.
			return false;
		}

		protected override void OnAppearing()
		{
			if ( _Parameters != null )
			{
				txtEmailAddress.Text = _Parameters.EmailAddress;
				txtInfoEmailAddress.Text = _Parameters.InfoEmailAddress;
			}

			sData.hideIndicator(indicator);

			base.OnAppearing();
		}

		private async void btnSendEmail_Clicked(object sender, EventArgs e)
		{
			using ( wReports w = new wReports() )
			{
				string EmailAddres = txtEmailAddress.Text;
				// The info address is used only when the toggle is on, otherwise an empty string,
				// so at least one address must be non-blank to pass the check below.
				string InfoEmailAddress = rbInfoEmail.IsToggled == true ? txtInfoEmailAddress.Text : "";

				if ( string.IsNullOrWhiteSpace(EmailAddres) && string.IsNullOrWhiteSpace(InfoEmailAddress) )
				{
					sData.ShortMessage(lngPrinter.EmailCannotEmptyMessage);
					return;
				}

				sData.showIndicator(indicator);

				if ( !( await sData.isServerConnected() ) )
				{
					await Task.Delay(50);
					sData.hideIndicator(indicator);
					sData.ShortMessage(lngCommon.ServerConnectionErrorShortMessage);
					return;
				}

				// Disabled during the awaited send so repeated taps cannot start a second email.
				btnSendEmail.IsEnabled = false;
				_Parameters.EmailAddress = EmailAddres;
				_Parameters.InfoEmailAddress = InfoEmailAddress;
				_Parameters.EmailNote = txtEmailNote.Text;

				eOperationResult<string> mailResult = await w.sendEmail(_Parameters);

				if ( mailResult != null )
				{
					if ( mailResult.IsSucceeded == true )
					{
						await Task.Delay(100);
						await Navigation.PopAllPopupAsync();
					}

					// The message is shown on success and on failure; a null result shows nothing.
					sData.ShortMessage(mailResult.Message);
				}

				btnSendEmail.IsEnabled = true;
				sData.hideIndicator(indicator);
				// Writes the field's text back after a send that may have used "", so the info
				// address is kept for the next time the popup opens.
				_Parameters.InfoEmailAddress = txtInfoEmailAddress.Text;
			}
		}

		private async void btnClose_Clicked(object sender, EventArgs e)
		{
			await Task.Delay(100);
			await Navigation.PopAllPopupAsync();
		}
	}
}
