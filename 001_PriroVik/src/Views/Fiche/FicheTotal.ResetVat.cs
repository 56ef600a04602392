/*
 * When the reset-VAT switch is turned on and the user confirms, this handler zeroes the VAT rate
 * and amount on every line of the active fiche. It then recalculates and saves each line, updates
 * the fiche, refreshes the totals and reports success or failure. Declining the prompt turns the
 * switch back off.
 */
using PriroVik.CustomControls;
using PriroVik.Helper;
using PriroVik.Model;
using PriroVik.Model.lorlarixProcess.Fiche;
using PriroVik.Model.lorlarixProcess.ItemLine;
using PriroVik.SQLiteManager.Fiche;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Fiche
{
    public partial class FicheTotal : mContentPage
    {
        private  async void rbResetVat_Toggled(object sender, ToggledEventArgs e)
        {
            // Only the switch turning on does anything; turning it off, including the reset below,
            // raises this event again but falls through.
            if(rbResetVat.IsToggled == true)
            {
                bool answer = await DisplayAlert(
                  MobileLanguages.Language.Common.lngCommon.Warning,
                  MobileLanguages.Language.Fiche.lngFicheMessage.ResetVATMessage,
                  MobileLanguages.Language.Common.lngCommon.Yes,
                  MobileLanguages.Language.Common.lngCommon.Cancel);
                if (answer)
                {
                    // The local database is disposed after all line and fiche updates finish.
                    using (FicheLocalDB local = new FicheLocalDB())
                    {
                        IList<eTempItemLine> lines = local.GetLineList(sData.ActiveFiche.FicheID);
                        // With no lines nothing is updated and no message is shown, and the switch
                        // stays on.
                        if (lines != null && lines.Count > 0)
                        {
                            eOperationResult<eTempItemLine> r1st = null;
                            eOperationResult<eTempFiche> r2nd = null;

                            for (int i = 0; i < lines.Count; i++)
                            {
                                // Both the rate and the stored amount are cleared before each line
                                // is recalculated against _Fiche.
                                lines[i].VAT = 0;
                                lines[i].VATAMNT = 0;
                                eTempItemLine line = local.ReCalculateItemLine(lines[i], _Fiche);
                                // Per-line results in r1st do not affect the message; only r2nd
                                // from the fiche-wide update decides it.
                                local.UpdateLine(line, null, true, out r1st);
                            }

                            local.UpdateItemListAndFiche(out r2nd);

                            // Totals are refreshed before the result alert, whether or not the
                            // update succeeded.
                            ShowTotals();

                            // A null result counts as failure.
                            if (r2nd != null && r2nd.IsSucceeded)
                            {
                                await DisplayAlert(
                                    MobileLanguages.Language.Common.lngCommon.OK,
                                    MobileLanguages.Language.Common.lngCommon.OperationCompletedMessage,
                                    MobileLanguages.Language.Common.lngCommon.OK);
                            }
                            else
                            {
                                await DisplayAlert(
                                    MobileLanguages.Language.Common.lngCommon.Error,
                                    MobileLanguages.Language.Common.lngCommon.OperationErrorMessage,
                                    MobileLanguages.Language.Common.lngCommon.OK);
                            }
                        }
                    }
                }
                else
                {
                    // Cancelling undoes the toggle, so the switch matches what was actually
                    // applied.
                    rbResetVat.IsToggled = false;
                }
            }
        }
    }
}
