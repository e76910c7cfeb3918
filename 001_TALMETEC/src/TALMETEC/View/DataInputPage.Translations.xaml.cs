/*
 * Puts the DataInputPage's visible text through languageTranslationService and reacts to the
 * tbItmFFB tab being selected. _settingTranslations reads the text each control currently shows,
 * passes it to TranslateString and writes the returned value back into the same property: Header
 * for tab items and data grid columns, Content for labels, buttons and radio buttons, and Text for
 * text blocks. Controls whose names follow a numbered pattern are found at run time through
 * FindName, and the rest are reached through the fields generated from the XAML. tbItmFFB_Selected
 * hides AddFFBButtn for the auditor user type, puts a fresh MillInputFFBService into the
 * millInputFFBService field, then calls loadGridData, and writes any exception to the console
 * instead of letting it escape the event handler.
 */
using GarveLin.Data.DataService;
using System;
using System.Net.Http;
using System.Web.Script.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace TALMETEC.View
{
    /// <summary>
    /// Interaction logic for DataInputPage.xaml
    /// </summary>
    public partial class DataInputPage : Page
    {
        /// <summary>
        /// Setting up translations
        /// </summary>
        private void _settingTranslations()
        {
            // Tab items named tbItmS1 to tbItmS13 are looked up by joining the fixed prefix and
            // the counter, so i = 4 yields "tbItmS4". The upper bound of 13 caps how many such
            // tabs get translated, so a tab numbered 14 or higher would keep its untranslated
            // header.
            for (int i = 1; i <= 13; i++)
            {
                // FindName returns null when no element with that name is registered in this
                // page's name scope, so gaps in the numbering are skipped instead of raising an
                // error.
                if (this.FindName("tbItmS" + i) != null)
                {
                    // The explicit cast assumes every element named with this prefix is a TabItem.
                    // An element of another type under such a name throws InvalidCastException,
                    // which this method does not catch, so none of the controls after it would be
                    // translated.
                    TabItem tab = (TabItem)this.FindName("tbItmS" + i);
                    // Header is typed as object and is turned into the lookup text with ToString.
                    // A null Header throws NullReferenceException here and ends the method.
                    tab.Header = languageTranslationService.TranslateString(tab.Header.ToString());
                }
            }
            // Labels follow the same pattern with the prefix lblS over 1 to 39. For example, i =
            // 12 looks up "lblS12" and, if it exists, replaces its Content with the translated
            // string.
            for (int i = 1; i <= 39; i++)
            {
                if (this.FindName("lblS" + i) != null)
                {
                    // Content is read through ToString and written back as a string. A label whose
                    // Content is a composed element rather than plain text would end up showing
                    // that element's translated ToString result as plain text.
                    Label tab = (Label)this.FindName("lblS" + i);
                    tab.Content = languageTranslationService.TranslateString(tab.Content.ToString());
                }
            }
            // Text blocks use the prefix txtBlkS over 1 to 43, the widest of the three numbered
            // ranges. TextBlock has no Content property, so this loop reads and writes Text
            // instead.
            for (int i = 1; i <= 43; i++)
            {
                if (this.FindName("txtBlkS" + i) != null)
                {
                    TextBlock textbox = (TextBlock)this.FindName("txtBlkS" + i);
                    if (textbox != null)
                    {
                        // TextBlock.Text defaults to an empty string rather than null, so an empty
                        // block does not throw here. Its empty text is still passed to
                        // TranslateString, and the returned value replaces it.
                        textbox.Text = languageTranslationService.TranslateString(textbox.Text.ToString());
                    }
                }
            }
            // From here on, controls are addressed through fields of the class. Their names are
            // resolved at build time, so a renamed control shows up as a build error rather than
            // being silently skipped the way the FindName lookups above skip missing names.
            lblDataInput.Content = languageTranslationService.TranslateString(lblDataInput.Content.ToString());
            lbl3prtyPlantation.Content = languageTranslationService.TranslateString(lbl3prtyPlantation.Content.ToString());
            lblEfbTotalN2o.Content = languageTranslationService.TranslateString(lblEfbTotalN2o.Content.ToString());
            lblAppliedN.Content = languageTranslationService.TranslateString(lblAppliedN.Content.ToString());
            lblAssociation.Content = languageTranslationService.TranslateString(lblAssociation.Content.ToString());
            lblCompost.Content = languageTranslationService.TranslateString(lblCompost.Content.ToString());
            lblCompostAppliedN.Content = languageTranslationService.TranslateString(lblCompostAppliedN.Content.ToString());
            lblCompostAppliedN2o.Content = languageTranslationService.TranslateString(lblCompostAppliedN2o.Content.ToString());
            lblDataInput.Content = languageTranslationService.TranslateString(lblDataInput.Content.ToString());
            lblDesc.Content = languageTranslationService.TranslateString(lblDesc.Content.ToString());
            lblEfbMng.Content = languageTranslationService.TranslateString(lblEfbMng.Content.ToString());
            lblElcGenCons.Content = languageTranslationService.TranslateString(lblElcGenCons.Content.ToString());
            lblEmbdEmiOfPkOthrSrc.Content = languageTranslationService.TranslateString(lblEmbdEmiOfPkOthrSrc.Content.ToString());
            lblFFBPorccessed.Content = languageTranslationService.TranslateString(lblFFBPorccessed.Content.ToString());
            lblDataInput.Content = languageTranslationService.TranslateString(lblDataInput.Content.ToString());
            lblFosilFuelCon.Content = languageTranslationService.TranslateString(lblFosilFuelCon.Content.ToString());
            lblGrpPlantation.Content = languageTranslationService.TranslateString(lblGrpPlantation.Content.ToString());
            lblKernelCrusherQ.Content = languageTranslationService.TranslateString(lblKernelCrusherQ.Content.ToString());
            lblMillingExtraction.Content = languageTranslationService.TranslateString(lblMillingExtraction.Content.ToString());
            lblMillingProduction.Content = languageTranslationService.TranslateString(lblMillingProduction.Content.ToString());
            lblNoOfEstate.Content = languageTranslationService.TranslateString(lblNoOfEstate.Content.ToString());
            lblOwnPKCrushed.Content = languageTranslationService.TranslateString(lblOwnPKCrushed.Content.ToString());
            lblOwnPkCrushedPercent.Content = languageTranslationService.TranslateString(lblOwnPkCrushedPercent.Content.ToString());
            lblOwnPlantation.Content = languageTranslationService.TranslateString(lblOwnPlantation.Content.ToString());
            lblPksAsPecentageOfFFB.Content = languageTranslationService.TranslateString(lblPksAsPecentageOfFFB.Content.ToString());
            lblPksDesc.Content = languageTranslationService.TranslateString(lblPksDesc.Content.ToString());
            lblPksIncinated.Content = languageTranslationService.TranslateString(lblPksIncinated.Content.ToString());
            lblPksProduced.Content = languageTranslationService.TranslateString(lblPksProduced.Content.ToString());
            lblPksSaleOfExcess.Content = languageTranslationService.TranslateString(lblPksSaleOfExcess.Content.ToString());
            lblPksUnit.Content = languageTranslationService.TranslateString(lblPksUnit.Content.ToString());
            lblPksValue.Content = languageTranslationService.TranslateString(lblPksValue.Content.ToString());
            lblPlantedArea.Content = languageTranslationService.TranslateString(lblPlantedArea.Content.ToString());
            lblPlmKernalCrusher.Content = languageTranslationService.TranslateString(lblPlmKernalCrusher.Content.ToString());
            lblPlmKrnlShell.Content = languageTranslationService.TranslateString(lblPlmKrnlShell.Content.ToString());
            lblPomeanarbcPnd.Content = languageTranslationService.TranslateString(lblPomeanarbcPnd.Content.ToString());
            lblPomeCodAftrAnerc.Content = languageTranslationService.TranslateString(lblPomeCodAftrAnerc.Content.ToString());
            lblPomeCodValBfr.Content = languageTranslationService.TranslateString(lblPomeCodValBfr.Content.ToString());
            lblPomeDesc.Content = languageTranslationService.TranslateString(lblPomeDesc.Content.ToString());
            lblPomeDvtAnrbc.Content = languageTranslationService.TranslateString(lblPomeDvtAnrbc.Content.ToString());
            lblPomeDvtCompost.Content = languageTranslationService.TranslateString(lblPomeDvtCompost.Content.ToString());
            lblPomeProduced.Content = languageTranslationService.TranslateString(lblPomeProduced.Content.ToString());
            lblPomeQ.Content = languageTranslationService.TranslateString(lblPomeQ.Content.ToString());
            lblPomeToMethaneElec.Content = languageTranslationService.TranslateString(lblPomeToMethaneElec.Content.ToString());
            lblPomeToMethaneFlaring.Content = languageTranslationService.TranslateString(lblPomeToMethaneFlaring.Content.ToString());
            lblPomeTreatment.Content = languageTranslationService.TranslateString(lblPomeTreatment.Content.ToString());
            lblPomeUnit.Content = languageTranslationService.TranslateString(lblPomeUnit.Content.ToString());
            lblPomeValue.Content = languageTranslationService.TranslateString(lblPomeValue.Content.ToString());
            lblPxeProdecedRate.Content = languageTranslationService.TranslateString(lblPxeProdecedRate.Content.ToString());
            lblPxFrmOthrSrc.Content = languageTranslationService.TranslateString(lblPxFrmOthrSrc.Content.ToString());
            lblPxoProduced.Content = languageTranslationService.TranslateString(lblPxoProduced.Content.ToString());
            lblSourceOfFFB.Content = languageTranslationService.TranslateString(lblSourceOfFFB.Content.ToString());
            lblSummaryEmi.Content = languageTranslationService.TranslateString(lblSummaryEmi.Content.ToString());
            lblSummaryEmi2.Content = languageTranslationService.TranslateString(lblSummaryEmi2.Content.ToString());
            // DataGridColumn.Header is typed as object, so ToString turns a string header set in
            // XAML into the lookup text, and the translated string replaces it.
            gridMillSummaryEmissionCol1.Header = languageTranslationService.TranslateString(gridMillSummaryEmissionCol1.Header.ToString());
            gridMillSummaryEmissionCol2.Header = languageTranslationService.TranslateString(gridMillSummaryEmissionCol2.Header.ToString());
            lblTotal.Content = languageTranslationService.TranslateString(lblTotal.Content.ToString());
            lblTotalPxCrushed.Content = languageTranslationService.TranslateString(lblTotalPxCrushed.Content.ToString());
            lblTotalPxProduced.Content = languageTranslationService.TranslateString(lblTotalPxProduced.Content.ToString());
            lblUnit.Content = languageTranslationService.TranslateString(lblUnit.Content.ToString());
            lblValue.Content = languageTranslationService.TranslateString(lblValue.Content.ToString());
            lblSummaryEmiAndCredit.Content = languageTranslationService.TranslateString(lblSummaryEmiAndCredit.Content.ToString());
            lblSummaryEmiAndCredit2.Content = languageTranslationService.TranslateString(lblSummaryEmiAndCredit2.Content.ToString());
            // These tab item headers do not follow the tbItmS numbering, so each one is translated
            // by its own line. The same null rule applies: a tab without a Header stops the method
            // here.
            tbItmFFB.Header= languageTranslationService.TranslateString(tbItmFFB.Header.ToString());
            tbItmCompost.Header = languageTranslationService.TranslateString(tbItmCompost.Header.ToString());
            tbItmEfb.Header = languageTranslationService.TranslateString(tbItmEfb.Header.ToString());
            tbItmElect.Header= languageTranslationService.TranslateString(tbItmElect.Header.ToString());
            tbItmExtraction.Header= languageTranslationService.TranslateString(tbItmExtraction.Header.ToString());
            tbItmMillFuel.Header= languageTranslationService.TranslateString(tbItmMillFuel.Header.ToString());
            tbItmPkCrush.Header= languageTranslationService.TranslateString(tbItmPkCrush.Header.ToString());
            tbItmPks.Header= languageTranslationService.TranslateString(tbItmPks.Header.ToString());
            tbItmPome.Header= languageTranslationService.TranslateString(tbItmPome.Header.ToString());
            tbItmSummary.Header= languageTranslationService.TranslateString(tbItmSummary.Header.ToString());
            //Buttons
            txtBlkAdd.Text= languageTranslationService.TranslateString(txtBlkAdd.Text.ToString());
            // The controls under the Buttons comment are set through Text, so they are text
            // elements rather than the buttons themselves. The translated string replaces the
            // element's whole text.
            txtBlkCopostSave.Text= languageTranslationService.TranslateString(txtBlkCopostSave.Text.ToString());
            txtBlkEfbSave.Text= languageTranslationService.TranslateString(txtBlkEfbSave.Text.ToString());
            txtBlkElecSave.Text= languageTranslationService.TranslateString(txtBlkElecSave.Text.ToString());
            txtBlkMillFueldAdd.Text= languageTranslationService.TranslateString(txtBlkMillFueldAdd.Text.ToString());
            txtBlkSave.Text= languageTranslationService.TranslateString(txtBlkSave.Text.ToString());
            txtBlkSavePks.Text= languageTranslationService.TranslateString(txtBlkSavePks.Text.ToString());
            txtBlkSavePome.Text= languageTranslationService.TranslateString(txtBlkSavePome.Text.ToString());
            //Data Grid values trans
            GrdColFFBSup1.Header =languageTranslationService.TranslateString(GrdColFFBSup1.Header.ToString());
            // GrdColFFBSup1 to GrdColFFBSup12 are written out one per line instead of looped.
            // Fields cannot be reached by a computed name the way FindName reaches the numbered
            // elements above.
            GrdColFFBSup2.Header = languageTranslationService.TranslateString(GrdColFFBSup2.Header.ToString());
            GrdColFFBSup3.Header = languageTranslationService.TranslateString(GrdColFFBSup3.Header.ToString());
            GrdColFFBSup4.Header = languageTranslationService.TranslateString(GrdColFFBSup4.Header.ToString());
            GrdColFFBSup5.Header  = languageTranslationService.TranslateString(GrdColFFBSup5.Header.ToString());
            GrdColFFBSup6.Header = languageTranslationService.TranslateString(GrdColFFBSup6.Header.ToString());
            GrdColFFBSup7.Header = languageTranslationService.TranslateString(GrdColFFBSup7.Header.ToString());
            GrdColFFBSup8.Header = languageTranslationService.TranslateString(GrdColFFBSup8.Header.ToString());
            GrdColFFBSup9.Header = languageTranslationService.TranslateString(GrdColFFBSup9.Header.ToString());
            GrdColFFBSup10.Header = languageTranslationService.TranslateString(GrdColFFBSup10.Header.ToString());
            GrdColFFBSup11.Header = languageTranslationService.TranslateString(GrdColFFBSup11.Header.ToString());
            GrdColFFBSup12.Header = languageTranslationService.TranslateString(GrdColFFBSup12.Header.ToString());
            GrdMillExtractionComment.Header = languageTranslationService.TranslateString(GrdMillExtractionComment.Header.ToString());
            //TextBlocks
            txtSaveBtn.Text =languageTranslationService.TranslateString(txtSaveBtn.Text.ToString());
            lblMillingExtraction.Content=languageTranslationService.TranslateString(lblMillingExtraction.Content.ToString());
            // For buttons, Content holds the caption. A button whose Content is a string is
            // therefore read and replaced exactly like a label.
            lblCommentExtraction.Content=languageTranslationService.TranslateString(lblCommentExtraction.Content.ToString());
            btnExtractionViewAllComments.Content=languageTranslationService.TranslateString(btnExtractionViewAllComments.Content.ToString());
            BtnMillExtractionCommentSave.Content =languageTranslationService.TranslateString(BtnMillExtractionCommentSave.Content.ToString());
            //kernel crusher
            lblPlmKernalCrusher.Content= languageTranslationService.TranslateString(lblPlmKernalCrusher.Content.ToString());
            lblKernelCrusherQ.Content=languageTranslationService.TranslateString(lblKernelCrusherQ.Content.ToString());
            // Radio button captions are translated through Content, like labels. Writing Content
            // does not touch IsChecked, so the selected option stays as it was.
            radioYes.Content= languageTranslationService.TranslateString(radioYes.Content.ToString());
            radioNo.Content=languageTranslationService.TranslateString(radioNo.Content.ToString());
            lblTotalPxProduced.Content = languageTranslationService.TranslateString(lblTotalPxProduced.Content.ToString());
            lblOwnPKCrushed.Content = languageTranslationService.TranslateString(lblOwnPKCrushed.Content.ToString());
            lblOwnPkCrushedPercent.Content =languageTranslationService.TranslateString(lblOwnPkCrushedPercent.Content.ToString());
            lblPxFrmOthrSrc.Content = languageTranslationService.TranslateString(lblPxFrmOthrSrc.Content.ToString());
            lblEmbdEmiOfPkOthrSrc.Content=languageTranslationService.TranslateString(lblEmbdEmiOfPkOthrSrc.Content.ToString());
            lblTotalPxCrushed.Content= languageTranslationService.TranslateString(lblTotalPxCrushed.Content.ToString());
            lblPxoProduced.Content= languageTranslationService.TranslateString(lblPxoProduced.Content.ToString());
            lblPkeProduced.Content=languageTranslationService.TranslateString(lblPkeProduced.Content.ToString());
            lblpkeProd.Content=languageTranslationService.TranslateString(lblpkeProd.Content.ToString());
            btnPksDetails.Content=languageTranslationService.TranslateString(btnPksDetails.Content.ToString());
            //electricity
            GrdColElec1.Header=languageTranslationService.TranslateString(GrdColElec1.Header.ToString());
            // The four electricity column headers follow the same pattern. As with every Header
            // here, a column whose Header is null would throw before any of the remaining
            // assignments run.
            GrdColElec2.Header=languageTranslationService.TranslateString(GrdColElec2.Header.ToString());
            GrdColElec3.Header=languageTranslationService.TranslateString(GrdColElec3.Header.ToString());
            GrdColElec4.Header=languageTranslationService.TranslateString(GrdColElec4.Header.ToString());
            //Mill fuel
            GrdColMillF1.Header=languageTranslationService.TranslateString(GrdColMillF1.Header.ToString());
            // The order of these assignments has no effect on the result. Each line reads and
            // writes only its own control, so lines can be moved or grouped freely.
            GrdColMillF2.Header=languageTranslationService.TranslateString(GrdColMillF2.Header.ToString());
            GrdColMillF3.Header=languageTranslationService.TranslateString(GrdColMillF3.Header.ToString());
            GrdColMillF4.Header=languageTranslationService.TranslateString(GrdColMillF4.Header.ToString());
            GrdColMillF5.Header=languageTranslationService.TranslateString(GrdColMillF5.Header.ToString());
            GrdColMillF6.Header=languageTranslationService.TranslateString(GrdColMillF6.Header.ToString());
            //Efb
            GrdColMillEFB1.Header=languageTranslationService.TranslateString(GrdColMillEFB1.Header.ToString());
            GrdColMillEFB2.Header=languageTranslationService.TranslateString(GrdColMillEFB2.Header.ToString());
            GrdColMillEFB3.Header=languageTranslationService.TranslateString(GrdColMillEFB3.Header.ToString());
            GrdColMillEFB4.Header=languageTranslationService.TranslateString(GrdColMillEFB4.Header.ToString());
            GrdColMillEFB5.Header=languageTranslationService.TranslateString(GrdColMillEFB5.Header.ToString());
            GrdMillEFBComment.Header=languageTranslationService.TranslateString(GrdMillEFBComment.Header.ToString());
            // txtCalcSheet is translated through Text, unlike the column headers around it, so it
            // has to be a control that exposes a Text property.
            txtCalcSheet.Text=languageTranslationService.TranslateString(txtCalcSheet.Text.ToString());
            gridMillSummaryEmissionCol2.Header=languageTranslationService.TranslateString(gridMillSummaryEmissionCol2.Header.ToString());
            lblCommentPks.Content=languageTranslationService.TranslateString(lblCommentPks.Content.ToString());
            btnPksViewAllComments.Content=languageTranslationService.TranslateString(btnPksViewAllComments.Content.ToString());
            BtnMillPksCommentSave.Content=languageTranslationService.TranslateString(BtnMillPksCommentSave.Content.ToString());
            GrdMillElectricityComment.Header=languageTranslationService.TranslateString(GrdMillElectricityComment.Header.ToString());
            // radioPomeYes and radioPomeNo are separate controls from radioYes and radioNo above,
            // and each gets its own translated caption. Only Content is written, so each pair
            // keeps its own checked state.
            radioPomeYes.Content=languageTranslationService.TranslateString(radioPomeYes.Content.ToString());
            radioPomeNo.Content=languageTranslationService.TranslateString(radioPomeNo.Content.ToString());
            lblCommentElectricity.Content=languageTranslationService.TranslateString(lblCommentElectricity.Content.ToString());
            btnElectricityViewAllComments.Content=languageTranslationService.TranslateString(btnElectricityViewAllComments.Content.ToString());
            BtnMillElectricityCommentSave.Content=languageTranslationService.TranslateString(BtnMillElectricityCommentSave.Content.ToString());
            lblCommentMillFuel.Content=languageTranslationService.TranslateString(lblCommentMillFuel.Content.ToString());
            btnMillFuelViewAllComments.Content=languageTranslationService.TranslateString(btnMillFuelViewAllComments.Content.ToString());
            BtnMillMillFuelCommentSave.Content=languageTranslationService.TranslateString(BtnMillMillFuelCommentSave.Content.ToString());
            lblCommentEfb.Content=languageTranslationService.TranslateString(lblCommentEfb.Content.ToString());
            btnEfbViewAllComments.Content=languageTranslationService.TranslateString(btnEfbViewAllComments.Content.ToString());
            BtnMillEfbnCommentSave.Content=languageTranslationService.TranslateString(BtnMillEfbnCommentSave.Content.ToString());
            GrdColMillCompost1.Header=languageTranslationService.TranslateString(GrdColMillCompost1.Header.ToString());
            GrdColMillCompost2.Header=languageTranslationService.TranslateString(GrdColMillCompost2.Header.ToString());
            GrdColMillCompost3.Header=languageTranslationService.TranslateString(GrdColMillCompost3.Header.ToString());
            GrdColMillCompost4.Header=languageTranslationService.TranslateString(GrdColMillCompost4.Header.ToString());
            GrdMillCompostComment.Header=languageTranslationService.TranslateString(GrdMillCompostComment.Header.ToString());
            lblCommentCompost.Content=languageTranslationService.TranslateString(lblCommentCompost.Content.ToString());
            btnCompostViewAllComments.Content=languageTranslationService.TranslateString(btnCompostViewAllComments.Content.ToString());
            BtnMillCompostCommentSave.Content=languageTranslationService.TranslateString(BtnMillCompostCommentSave.Content.ToString());
            // Only GridMillSummaryDetailsCol1 to Col3 and GridMillSummaryEmissionCreditCol1 are
            // translated for these summary grids. Any column of those grids not listed here keeps
            // the header text from its XAML.
            GridMillSummaryDetailsCol1.Header=languageTranslationService.TranslateString(GridMillSummaryDetailsCol1.Header.ToString());
            GridMillSummaryDetailsCol2.Header=languageTranslationService.TranslateString(GridMillSummaryDetailsCol2.Header.ToString());
            GridMillSummaryDetailsCol3.Header=languageTranslationService.TranslateString(GridMillSummaryDetailsCol3.Header.ToString());
            GridMillSummaryEmissionCreditCol1.Header=languageTranslationService.TranslateString(GridMillSummaryEmissionCreditCol1.Header.ToString());
            // radio1 and radio2 follow the same rule as the other radio buttons: their Content
            // must not be null, since ToString is called on it before translation.
            radio1.Content=languageTranslationService.TranslateString(radio1.Content.ToString());
            radio2.Content=languageTranslationService.TranslateString(radio2.Content.ToString());
            lblTotalPlant.Content=languageTranslationService.TranslateString(lblTotalPlant.Content.ToString());
            lblTotalEmi.Content=languageTranslationService.TranslateString(lblTotalEmi.Content.ToString());
            lblAverage.Content=languageTranslationService.TranslateString(lblAverage.Content.ToString());
            GrdSupPlmCollectionComment.Header=languageTranslationService.TranslateString(GrdSupPlmCollectionComment.Header.ToString());
            GrdSupPlantingDataComment.Header=languageTranslationService.TranslateString(GrdSupPlantingDataComment.Header.ToString());
            GrdSupFertSourceComment.Header=languageTranslationService.TranslateString(GrdSupFertSourceComment.Header.ToString());
            GrdSupFieldFuelComment.Header=languageTranslationService.TranslateString(GrdSupFieldFuelComment.Header.ToString());
            GrdSupPeatComment.Header=languageTranslationService.TranslateString(GrdSupPeatComment.Header.ToString());
            GrdSupCropSeqComment.Header=languageTranslationService.TranslateString(GrdSupCropSeqComment.Header.ToString());
            // The supplier grids run from here to the end of the method. Each grid is a fixed list
            // of column fields, so adding a column in XAML also needs a matching line here for its
            // header to be translated.
            GrdColSupPlm1.Header=languageTranslationService.TranslateString(GrdColSupPlm1.Header.ToString());
            GrdColSupPlm2.Header=languageTranslationService.TranslateString(GrdColSupPlm2.Header.ToString());
            GrdColSupPlm3.Header=languageTranslationService.TranslateString(GrdColSupPlm3.Header.ToString());
            GrdColSupPlm4.Header=languageTranslationService.TranslateString(GrdColSupPlm4.Header.ToString());
            GrdColSupPlm5.Header=languageTranslationService.TranslateString(GrdColSupPlm5.Header.ToString());
            GrdColSupPlm6.Header=languageTranslationService.TranslateString(GrdColSupPlm6.Header.ToString());
            GrdColSupCc1.Header=languageTranslationService.TranslateString(GrdColSupCc1.Header.ToString());
            GrdColSupCc2.Header=languageTranslationService.TranslateString(GrdColSupCc2.Header.ToString());
            GrdColSupCc3.Header=languageTranslationService.TranslateString(GrdColSupCc3.Header.ToString());
            GrdColSupCc4.Header=languageTranslationService.TranslateString(GrdColSupCc4.Header.ToString());
            GrdColSupFert1.Header=languageTranslationService.TranslateString(GrdColSupFert1.Header.ToString());
            GrdColSupFert2.Header=languageTranslationService.TranslateString(GrdColSupFert2.Header.ToString());
            GrdColSupFert3.Header=languageTranslationService.TranslateString(GrdColSupFert3.Header.ToString());
            GrdColSupFert4.Header=languageTranslationService.TranslateString(GrdColSupFert4.Header.ToString());
            GrdColSupFert5.Header=languageTranslationService.TranslateString(GrdColSupFert5.Header.ToString());
            GrdColSupFert6.Header=languageTranslationService.TranslateString(GrdColSupFert6.Header.ToString());
            GrdColSupFert7.Header=languageTranslationService.TranslateString(GrdColSupFert7.Header.ToString());
            GrdColSupPln1.Header=languageTranslationService.TranslateString(GrdColSupPln1.Header.ToString());
            GrdColSupPln2.Header=languageTranslationService.TranslateString(GrdColSupPln2.Header.ToString());
            GrdColSupPln3.Header=languageTranslationService.TranslateString(GrdColSupPln3.Header.ToString());
            GrdColSupPln4.Header=languageTranslationService.TranslateString(GrdColSupPln4.Header.ToString());
            GrdColSupPln5.Header=languageTranslationService.TranslateString(GrdColSupPln5.Header.ToString());
            GrdColSupPln6.Header=languageTranslationService.TranslateString(GrdColSupPln6.Header.ToString());
            GrdColSupPln7.Header=languageTranslationService.TranslateString(GrdColSupPln7.Header.ToString());
            GrdColSupPln8.Header=languageTranslationService.TranslateString(GrdColSupPln8.Header.ToString());
            GrdColSupPln9.Header=languageTranslationService.TranslateString(GrdColSupPln9.Header.ToString());
            GrdColSupPln10.Header=languageTranslationService.TranslateString(GrdColSupPln10.Header.ToString());
            // Only the headers listed here are translated for the field fuel grid. A column of
            // that grid without its own line keeps its XAML header text.
            GrdColSupFieldFuel1.Header=languageTranslationService.TranslateString(GrdColSupFieldFuel1.Header.ToString());
            GrdColSupFieldFuel3.Header=languageTranslationService.TranslateString(GrdColSupFieldFuel3.Header.ToString());
            GridSupplierSummeryCol1.Header=languageTranslationService.TranslateString(GridSupplierSummeryCol1.Header.ToString());
            GridSupplierSummeryCol2.Header=languageTranslationService.TranslateString(GridSupplierSummeryCol2.Header.ToString());
            GridSupplierSummeryCol3.Header=languageTranslationService.TranslateString(GridSupplierSummeryCol3.Header.ToString());
            GridSupPeatCol1.Header=languageTranslationService.TranslateString(GridSupPeatCol1.Header.ToString());
            GridSupPeatCol2.Header=languageTranslationService.TranslateString(GridSupPeatCol2.Header.ToString());
            GridSupPeatCol3.Header=languageTranslationService.TranslateString(GridSupPeatCol3.Header.ToString());
            GridSupPeatCol4.Header=languageTranslationService.TranslateString(GridSupPeatCol4.Header.ToString());
            GridSupPeatCol5.Header=languageTranslationService.TranslateString(GridSupPeatCol5.Header.ToString());
            GridSupPeatCol6.Header=languageTranslationService.TranslateString(GridSupPeatCol6.Header.ToString());
            GridSupPeatCol7.Header=languageTranslationService.TranslateString(GridSupPeatCol7.Header.ToString());
            GridSupCropSequestrationCol1.Header=languageTranslationService.TranslateString(GridSupCropSequestrationCol1.Header.ToString());
            GridSupCropSequestrationCol2.Header=languageTranslationService.TranslateString(GridSupCropSequestrationCol2.Header.ToString());
            GridSupCropSequestrationCol3.Header=languageTranslationService.TranslateString(GridSupCropSequestrationCol3.Header.ToString());
            GridSupCropSequestrationCol4.Header=languageTranslationService.TranslateString(GridSupCropSequestrationCol4.Header.ToString());
            GridSupCropSequestrationCol5.Header=languageTranslationService.TranslateString(GridSupCropSequestrationCol5.Header.ToString());
            GridSupplierSummeryDt1Col1.Header=languageTranslationService.TranslateString(GridSupplierSummeryDt1Col1.Header.ToString());
            GridSupplierSummeryDt1Col2.Header=languageTranslationService.TranslateString(GridSupplierSummeryDt1Col2.Header.ToString());
            GridSupplierSummeryDt1Col3.Header=languageTranslationService.TranslateString(GridSupplierSummeryDt1Col3.Header.ToString());
            GridSupplierSummeryCol1.Header=languageTranslationService.TranslateString(GridSupplierSummeryCol1.Header.ToString());
            GridSupplierSummeryCol2.Header=languageTranslationService.TranslateString(GridSupplierSummeryCol2.Header.ToString());
            GridSupplierSummeryCol3.Header=languageTranslationService.TranslateString(GridSupplierSummeryCol3.Header.ToString());
            GridSupplierSummeryCol4.Header=languageTranslationService.TranslateString(GridSupplierSummeryCol4.Header.ToString());
            GridSupplierSummeryCol5.Header=languageTranslationService.TranslateString(GridSupplierSummeryCol5.Header.ToString());
            // The conservation plant columns are the last controls translated. Nothing in this
            // method catches exceptions, so if any earlier line throws, these are among the
            // controls left untranslated.
            GridSupConservationPlantCol1.Header=languageTranslationService.TranslateString(GridSupConservationPlantCol1.Header.ToString());
            GridSupConservationPlantCol2.Header=languageTranslationService.TranslateString(GridSupConservationPlantCol2.Header.ToString());
            GridSupConservationPlantCol3.Header=languageTranslationService.TranslateString(GridSupConservationPlantCol3.Header.ToString());
            GridSupConservationPlantCol4.Header=languageTranslationService.TranslateString(GridSupConservationPlantCol4.Header.ToString());
            GridSupConservationPlantCol5.Header=languageTranslationService.TranslateString(GridSupConservationPlantCol5.Header.ToString());
            GridSupConservationPlantCol6.Header=languageTranslationService.TranslateString(GridSupConservationPlantCol6.Header.ToString());
        }


        /// <summary>
        /// Runs every time tbItmFFB raises Selected, not only on the first display. The service is
        /// therefore rebuilt and the grid reloaded on every visit to the tab. sender and e are not
        /// used.
        /// </summary>
        private void tbItmFFB_Selected(object sender, RoutedEventArgs e)
        {
            // One try covers the role check, the service creation and the grid load, so an
            // exception in any step ends the handler at that point. For example, if the role check
            // throws, no service is created and no data is loaded.
            try
            {
                // Writes a fixed marker line to the console each time the handler starts.
                System.Console.WriteLine("thread start wrk...");
                // Application.Current.Properties returns null for a key that was never set. If
                // USER_TYPE has not been stored before this tab is selected, ToString throws
                // NullReferenceException and the catch below takes over. The string comparison is
                // ordinal and case-sensitive, so the stored value must match AUDITOR exactly.
                if (Application.Current.Properties[WELVIRIO.Constants.Constants.USER_TYPE].ToString() == WELVIRIO.Constants.Constants.AUDITOR)
                {
                    // Hidden keeps the button's layout space, so the surrounding layout does not
                    // shift for auditors. This handler never sets the button back to visible, so
                    // for other user types it keeps whatever visibility it already had.
                    AddFFBButtn.Visibility = Visibility.Hidden;
                }
                // A new MillInputFFBService replaces the field on every selection, before
                // loadGridData is called. The previous instance is no longer referenced from this
                // field.
                millInputFFBService = new MillInputFFBService();
                // loadGridData runs only after the role check and the service creation have
                // succeeded. Any exception it throws stops the handler and goes to the catch
                // below.
                loadGridData();
            }
            catch (Exception ex)
            {
                // Only ex.Message reaches the console, so the stack trace and any inner exception
                // are not written. The page shows no message of its own, so a failed load appears
                // only as missing data on the tab.
                System.Console.WriteLine(ex.Message);
            }
        }
    }
}
