/*
 * Shows the current user's mill record on a WPF page and saves edits back through MillService. The
 * constructor translates the visible text, applies the theme colour, loads the selected mill into
 * the controls by reflection, sizes the page and then locks the form for any user type other than
 * GUEST. A mill record (IsMill not 0) fills the Mill tab's boxes, and a no-mill record fills the
 * No Mill tab's boxes, whose names carry an "N" prefix. Each tab's save handler copies its boxes
 * back into the same millModel, so that model must already be loaded. The page keeps its size in
 * step with the parent window through mainWindowResized.
 */
#pragma warning disable CS1591

namespace TALMETEC.View
{
    using WELVIRIO;
    using WELVIRIO.Constants;
    using WELVIRIO.Services;
    using GarveLin.Data.DataModel;
    using GarveLin.Data.DataService;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using Xceed.Wpf.Toolkit;

    /// <summary>
    /// Interaction logic for MillPage.xaml.
    /// </summary>
    public partial class MillPage : Page
    {
        /// <summary>
        /// Record loaded by loadMillDataToFields and reloaded after a Mill tab save; both save
        /// handlers write into it, so if loading threw and left it null, a save fails inside its
        /// own try and only shows the error text.
        /// </summary>
        private MillModel millModel;
        private Visibility saveButtonVisible;
        private LanguageTranslationService languageTranslationService;
        private ThemeService themeService;
        private MillService millService;
        /// <summary>
        /// Owning window, passed on to the nav bar and used for the resize subscription.
        /// </summary>
        private MainWindow _mainWindow;
        public MillPage(MainWindow _parent)
        {
            this.InitializeComponent();
            _mainWindow = _parent;
            // Each size change of the parent window is copied onto this page by
            // SystemEvents_DisplaySettingsChanged.
            _mainWindow.mainWindowResized += this.SystemEvents_DisplaySettingsChanged;
            this.languageTranslationService = new LanguageTranslationService();
            this.themeService = new ThemeService();
            this.millService = new MillService();

            // These three calls must follow InitializeComponent, because they reach the named
            // controls through FindName and generated fields.
            this.settingTranslations();
            this.setTheme();
            this.loadMillDataToFields();
            try
            {
                // A missing property gives null, so ToString throws, and a non-numeric value makes
                // double.Parse throw; either case falls back to a fixed 670 by 1200 size.
                this.Height = double.Parse(System.Windows.Application.Current.Properties[Constants.APP_MAINFRAME_HEIGHT].ToString());
                this.Width = double.Parse(System.Windows.Application.Current.Properties[Constants.APP_MAINFRAME_WIDTH].ToString());
            }
            catch (Exception)
            {
                this.Height = 670;
                this.Width = 1200;
            }

            this.LeftNavBar.Content = new Partials.NavBarControl(_mainWindow);

            // Every user type except GUEST gets a view-only form: the save button is hidden, the
            // text boxes are read-only, the radio buttons are disabled, and the PalmGHG options
            // and lbl16 are hidden.
            if (System.Windows.Application.Current.Properties[Constants.USER_TYPE].ToString() != Constants.GUEST)
            {
                this.saveButtonVisible = Visibility.Hidden;
                this.BtnSaveMill.Visibility = Visibility.Hidden;
                this.MillName.IsReadOnly = true;
                this.Country.IsReadOnly = true;
                this.CompanyName.IsReadOnly = true;
                this.GroupName.IsReadOnly = true;
                this.ContactName.IsReadOnly = true;
                this.AssessmentYear.IsReadOnly = true;
                this.Email.IsReadOnly = true;
                this.ZENBERELMembershipNo.IsReadOnly = true;
                this.ZENBERELCertifiedStatusYes.IsEnabled = false;
                this.ZENBERELCertifiedStatusNo.IsEnabled = false;
                this.PalmGHGOption1.IsEnabled = false;
                this.PalmGHGOption2.IsEnabled = false;
                this.ZENBERELMillNoMillYes.IsEnabled = false;
                this.ZENBERELMillNoMillNo.IsEnabled = false;
                this.ZENBERELMillTypeGroup.IsEnabled = false;
                this.ZENBERELMillTypeOutGrower.IsEnabled = false;
                this.PalmGHGOption1.Visibility = Visibility.Hidden;
                this.PalmGHGOption2.Visibility = Visibility.Hidden;
                this.PalmGHGOption3.Visibility = Visibility.Hidden;
                this.lbl16.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Method to size the window according to screen resize.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">EventArgs.</param>
        private void SystemEvents_DisplaySettingsChanged(object sender, SizeChangedEventArgs e)
        {
            // Takes the new size from the parent window's event, then UpdateLayout forces an
            // immediate layout pass instead of waiting for the dispatcher.
            this.Height = e.NewSize.Height;
            this.Width = e.NewSize.Width;
            this.UpdateLayout();
        }

        private void loadMillDataToFields()
        {
            try
            {
                // The user ID is parsed from application properties; any failure here or below is
                // caught and shown, which can leave the form only partly filled.
                this.millModel = this.millService.GetSelectedMill(int.Parse(System.Windows.Application.Current.Properties[Constants.APP_PROPERTY_USERID].ToString()));

                // MillID 0 marks a record not yet stored; only such a record shows the assessment
                // year field, which is also the case where the Mill tab save inserts.
                if (this.millModel.MillID != 0)
                {
                    this.lbl10.Visibility = Visibility.Hidden;
                    this.AssessmentYear.Visibility = Visibility.Hidden;
                }

                // Walks every public property of the model's runtime type and fills the text box
                // whose name matches it.
                foreach (var propertyInfo in this.millModel.GetType().GetProperties())
                {
                    TextBox t;

                    // A property is copied into the TextBox of its exact name on the Mill tab, or for a
                    // no-mill record into the No Mill tab's box named "N" plus the property name.
                    if (this.millModel.IsMill == 0)
                    {
                        // For example, property MillName goes into the box named "NMillName";
                        // names with no box, or whose element is not a TextBox, give null and are
                        // skipped.
                        t = this.FindName("N" + propertyInfo.Name.ToString()) as TextBox;
                    }
                    else
                    {
                        t = this.FindName(propertyInfo.Name.ToString()) as TextBox;
                    }

                    // Null property values leave the box's designer text in place; non-null values
                    // use their ToString form, so numbers and dates follow the current culture.
                    if (propertyInfo.GetValue(this.millModel) != null && t != null)
                    {
                        t.Text = propertyInfo.GetValue(this.millModel).ToString();
                    }
                }

                // Set directly on the Mill tab boxes whatever IsMill is, so a no-mill record also
                // shows its company and group there.
                this.CompanyName.Text = this.millModel.CompanyName;
                this.GroupName.Text = this.millModel.GroupName;

                // The No Mill tab uses its own NRSPO certified radios, while a mill record drives
                // the ZENBEREL certified and PalmGHG radios.
                if (this.millModel.IsMill == 0)
                {
                    this.ZENBERELMillNoMillYes.IsChecked = false;
                    this.ZENBERELMillNoMillNo.IsChecked = true;
                    // Only 1 checks Yes; every other value, 0 included, checks No.
                    if (this.millModel.ZENBERELCertifiedStatus == 1)
                    {
                        this.NRSPOCertifiedStatusYes.IsChecked = true;
                    }
                    else
                    {
                        this.NRSPOCertifiedStatusNo.IsChecked = true;
                    }
                }
                else
                {
                    this.ZENBERELMillNoMillYes.IsChecked = true;
                    this.ZENBERELMillNoMillNo.IsChecked = false;
                    if (this.millModel.ZENBERELCertifiedStatus == 1)
                    {
                        this.ZENBERELCertifiedStatusYes.IsChecked = true;
                    }
                    else
                    {
                        this.ZENBERELCertifiedStatusNo.IsChecked = true;
                    }

                    // Maps 1 to PalmGHGOption1, 0 to PalmGHGOption2 and 3 to PalmGHGOption3; any
                    // other value, such as 2, leaves all three unchecked. The save handler applies
                    // the reverse mapping.
                    switch (this.millModel.PalmGHGOption)
                    {
                        case 1:
                            this.PalmGHGOption1.IsChecked = true;
                            break;
                        case 0:
                            this.PalmGHGOption2.IsChecked = true;
                            break;
                        case 3:
                            this.PalmGHGOption3.IsChecked = true;
                            break;
                    }

                    // Hidden for a mill record; the NoMill Yes/No checked handlers switch them on
                    // and off later.
                    this.ZENBERELMillTypeGroup.Visibility = Visibility.Hidden;
                    this.ZENBERELMillTypeOutGrower.Visibility = Visibility.Hidden;
                }
            }
            catch (Exception ex)
            {
                Xceed.Wpf.Toolkit.MessageBox.Show(ex.Message);
            }
        }

        private void setTheme()
        {
            BrushConverter bc = new BrushConverter();
            // The theme string must be in a form BrushConverter accepts, such as a colour name or
            // a "#RRGGBB" value; this runs in the constructor outside any try.
            Brush bsh = (Brush)bc.ConvertFromString(this.themeService.ActiveTheme());
            this.themePart.Fill = bsh;
        }

        /// <summary>
        /// Method to translate all labels to current language settings.
        /// </summary>
        private void settingTranslations()
        {
            // Each control's current text is the lookup key for its translation; tab1 and tab2 are
            // cast directly, so both must exist.
            for (int i = 1; i <= 2; i++)
            {
                TabItem t = (TabItem)this.FindName("tab" + i);
                t.Header = this.languageTranslationService.TranslateString(t.Header.ToString());
            }

            // Gaps in lbl1 to lbl35 are allowed because missing names return null and are skipped.
            for (int i = 1; i <= 35; i++)
            {
                if ((Label)this.FindName("lbl" + i) != null)
                {
                    Label lbl = (Label)this.FindName("lbl" + i);
                    lbl.Content = this.languageTranslationService.TranslateString(lbl.Content.ToString());
                }
            }

            for (int i = 1; i <= 2; i++)
            {
                // Same null-skip lookup for txtBlk1 and txtBlk2.
                if ((TextBlock)this.FindName("txtBlk" + i) != null && (TextBlock)this.FindName("txtBlk" + i) != null)
                {
                    TextBlock txtblk = (TextBlock)this.FindName("txtBlk" + i);
                    txtblk.Text = this.languageTranslationService.TranslateString(txtblk.Text.ToString());
                }
            }

            // Buttons btn1 and btn2, also skipped when absent.
            for (int i = 1; i <= 2; i++)
            {
                if ((Button)this.FindName("btn" + i) != null)
                {
                    Button b = (Button)this.FindName("btn" + i);
                    b.Content = this.languageTranslationService.TranslateString(b.Content.ToString());
                }
            }

            // Radio buttons are translated by fixed name, so each of these must exist in the XAML.
            this.PalmGHGOption1.Content = this.languageTranslationService.TranslateString(this.PalmGHGOption1.Content.ToString());
            this.PalmGHGOption2.Content = this.languageTranslationService.TranslateString(this.PalmGHGOption2.Content.ToString());
            this.ZENBERELMillNoMillNo.Content = this.languageTranslationService.TranslateString(this.ZENBERELMillNoMillNo.Content.ToString());
            this.ZENBERELMillNoMillYes.Content = this.languageTranslationService.TranslateString(this.ZENBERELMillNoMillYes.Content.ToString());
            this.ZENBERELMillTypeGroup.Content = this.languageTranslationService.TranslateString(this.ZENBERELMillTypeGroup.Content.ToString());
            this.ZENBERELMillTypeOutGrower.Content = this.languageTranslationService.TranslateString(this.ZENBERELMillTypeOutGrower.Content.ToString());
            this.ZENBERELCertifiedStatusYes.Content = this.languageTranslationService.TranslateString(this.ZENBERELCertifiedStatusYes.Content.ToString());
            this.ZENBERELCertifiedStatusNo.Content = this.languageTranslationService.TranslateString(this.ZENBERELCertifiedStatusNo.Content.ToString());
        }

        private void BtnSaveMill_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // When validation fails, it shows its own message and the model is left untouched.
                if (this.validateMillForm())
                {
                    foreach (var propertyInfo in this.millModel.GetType().GetProperties())
                    {
                        TextBox t;

                        // Only elements whose exact type is TextBox are read, and only the
                        // unprefixed Mill tab names. Convert.ChangeType parses with the current
                        // culture; text "abc" for an int property throws, the catch below reports
                        // it, and properties set before it keep their new values.
                        if (this.FindName(propertyInfo.Name.ToString()) != null && this.FindName(propertyInfo.Name.ToString()).GetType() == typeof(TextBox))
                        {
                            t = (TextBox)this.FindName(propertyInfo.Name.ToString());
                            propertyInfo.SetValue(this.millModel, Convert.ChangeType(t.Text, propertyInfo.PropertyType));
                        }
                    }

                    // Written directly after the loop, so these two always come from their boxes.
                    this.millModel.GroupName = this.GroupName.Text;
                    this.millModel.CompanyName = this.CompanyName.Text;
                    // Yes checked gives 1; No checked or neither checked gives 0.
                    if (this.ZENBERELCertifiedStatusYes.IsChecked == true)
                    {
                        this.millModel.ZENBERELCertifiedStatus = 1;
                    }
                    else
                    {
                        this.millModel.ZENBERELCertifiedStatus = 0;
                    }

                    // When none of the three is checked, PalmGHGOption keeps its loaded value.
                    if (this.PalmGHGOption1.IsChecked == true)
                    {
                        this.millModel.PalmGHGOption = 1;
                    }
                    else if (this.PalmGHGOption2.IsChecked == true)
                    {
                        this.millModel.PalmGHGOption = 0;
                    }
                    else if (this.PalmGHGOption3.IsChecked == true)
                    {
                        this.millModel.PalmGHGOption = 3;
                    }

                    this.millModel.UpdatedUserId = AuthService.userId();
                    this.millModel.LastModifiedAt = DateTime.Now;

                    // A non-zero MillID updates in place. Zero inserts with the next ID, e.g. a
                    // current maximum of 41 gives 42, and marks the record as a mill.
                    if (this.millModel.MillID != 0)
                    {
                        this.millService.UpdateMill(this.millModel);
                    }
                    else
                    {
                        this.millModel.MillID = this.millService.GetMaxMillID() + 1;
                        this.millModel.IsMill = 1;
                        this.millService.InsertMill(this.millModel);
                    }

                    // The saved mill becomes the selected one, both in the service and under
                    // APP_PROPERTY_SELECTEDMILLID.
                    this.millService.ChangeSelectedMill(this.millModel.MillID);
                    System.Windows.Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID] = this.millModel.MillID;

                    // refresh the model
                    this.millModel = this.millService.GetSelectedMill(int.Parse(System.Windows.Application.Current.Properties[Constants.APP_PROPERTY_USERID].ToString()));

                    // The name comes from the reloaded model, so it shows what the service returns
                    // after saving.
                    Xceed.Wpf.Toolkit.MessageBox.Show(this.languageTranslationService.TranslateString("Record was updated successfully and mill ") + this.millModel.MillName + " " + this.languageTranslationService.TranslateString("selected"));
                }
            }
            catch (Exception ex)
            {
                Xceed.Wpf.Toolkit.MessageBox.Show(this.languageTranslationService.TranslateString("Record was not saved due to ") + ex.Message);
            }
        }

        private bool validateMillForm()
        {
            // Collects every failed check into one message, so the user sees all missing fields at
            // once; it returns false if any check failed.
            string msg = "Validation Error" + Environment.NewLine;
            bool result = true;

            // Only empty text fails; whitespace-only text passes.
            if (this.MillName.Text == null || this.MillName.Text == string.Empty)
            {
                result = false;
                msg += this.languageTranslationService.TranslateString("Mill Name is required" + Environment.NewLine);
            }

            if (this.CompanyName.Text == null || this.CompanyName.Text == string.Empty)
            {
                result = false;
                msg += this.languageTranslationService.TranslateString("Company Name is required" + Environment.NewLine);
            }

            // Still required when the field is hidden for an existing mill; its text then comes
            // from the loaded model.
            if (this.AssessmentYear.Text == null || this.AssessmentYear.Text == string.Empty)
            {
                result = false;
                msg += this.languageTranslationService.TranslateString("Assessment Year is required" + Environment.NewLine);
            }

            if (!result)
            {
                Xceed.Wpf.Toolkit.MessageBox.Show(msg);
            }

            return result;
        }

        /// <summary>
        /// No Mill tab save: it runs no validation, always updates and never inserts, so MillID and
        /// IsMill keep their loaded values.
        /// </summary>
        private void BtnSaveNoMill_Click(object sender, RoutedEventArgs e)
        {
            try
            {
            foreach (var propertyInfo in this.millModel.GetType().GetProperties())
            {
                TextBox t;

                // Properties without an N-prefixed box keep their loaded values.
                t = this.FindName("N" + propertyInfo.Name.ToString()) as TextBox;

                if (t != null)
                {
                    // Conversion follows the same rules as the Mill tab save; a failure is caught
                    // below after earlier properties have already changed.
                    propertyInfo.SetValue(this.millModel, Convert.ChangeType(t.Text, propertyInfo.PropertyType));
                }
            }

            // Uses the No Mill tab's NRSPO radios; anything other than Yes checked stores 0.
            if (this.NRSPOCertifiedStatusYes.IsChecked == true)
            {
                this.millModel.ZENBERELCertifiedStatus = 1;
            }
            else
            {
                this.millModel.ZENBERELCertifiedStatus = 0;
            }

            // Audit fields are stamped just before the update, using the signed-in user and local
            // time.
            this.millModel.UpdatedUserId = AuthService.userId();
            this.millModel.LastModifiedAt = DateTime.Now;
            this.millService.UpdateMill(this.millModel);

            Xceed.Wpf.Toolkit.MessageBox.Show(this.languageTranslationService.TranslateString("Record was updated successfully"));
            }
            catch (Exception ex)
            {
                Xceed.Wpf.Toolkit.MessageBox.Show(this.languageTranslationService.TranslateString("Record was not saved due to ") + ex.Message);
            }
        }

        /// <summary>
        /// Choosing No shows the mill-type radios, the reverse of the Yes handler below.
        /// </summary>
        private void ZENBERELMillNoMillNo_Checked(object sender, RoutedEventArgs e)
        {
            this.ZENBERELMillTypeGroup.Visibility = Visibility.Visible;
            this.ZENBERELMillTypeOutGrower.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Choosing Yes hides the mill-type radios again, matching the state set on load for a mill
        /// record.
        /// </summary>
        private void ZENBERELMillNoMillYes_Checked(object sender, RoutedEventArgs e)
        {
            this.ZENBERELMillTypeGroup.Visibility = Visibility.Hidden;
            this.ZENBERELMillTypeOutGrower.Visibility = Visibility.Hidden;
        }
    }
}
#pragma warning restore CS1591
