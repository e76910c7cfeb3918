/*
 * Sets up a fixed information page. The constructor subscribes to the main window's resize event,
 * translates the label and tab captions defined in XAML, fills one shape with the active theme
 * colour and sizes the page from stored application properties. It then puts a navigation bar in
 * the left slot and fills three text blocks with fixed text. Later, resize notifications from the
 * main window copy the window's new size onto the page.
 */
using TALMETEC.View.Partials;
using WELVIRIO;
using WELVIRIO.Constants;
using GarveLin.Data.DataService;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace TALMETEC.View
{
    /// <summary>
    /// Interaction logic for AboutPage.xaml
    /// </summary>
    public partial class AboutPage : Page
    {
        private LanguageTranslationService languageTranslationService;
        private ThemeService themeService;
        /// <summary>
        /// Kept so that the resize subscription and the navigation bar both refer to the window
        /// that hosts this page.
        /// </summary>
        private MainWindow _mainWindow;

        public AboutPage(MainWindow _parent)
        {
            InitializeComponent();
            _mainWindow = _parent;
            // Each main-window resize reaches resetDiamentions through
            // SystemEvents_DisplaySettingsChanged, whose signature must match the
            // MainWindow.Main_Window_SizeChanged delegate that carries SizeChangedEventArgs.
            _mainWindow.mainWindowResized += new MainWindow.Main_Window_SizeChanged(SystemEvents_DisplaySettingsChanged);
            languageTranslationService = new LanguageTranslationService();
            themeService = new ThemeService();
            // settingTranslations reads the captions that InitializeComponent has already set and
            // replaces them, so it must run after InitializeComponent. Running it a second time
            // would send the translated text back in as the lookup key.
            settingTranslations();
            setTheme();
            try
            {
                // The stored values are objects looked up by key and turned into sizes with
                // ToString and double.Parse. A missing key gives null, so ToString throws, and
                // text that isn't a number makes Parse throw; both cases land in the catch.
                this.Height = double.Parse(Application.Current.Properties[Constants.APP_MAINFRAME_HEIGHT].ToString());
                this.Width = double.Parse(Application.Current.Properties[Constants.APP_MAINFRAME_WIDTH].ToString());
            }
            catch (Exception)
            {
                // A fixed size of 670 high by 1200 wide is used when either value fails. If the
                // height parsed but the width did not, the stored height is replaced by 670 as
                // well.
                this.Height = 670;
                this.Width = 1200;
            }
            // A new NavBarControl is built for this page and given the same main window.
            LeftNavBar.Content = new NavBarControl(_mainWindow);
            setText();
        }

        /// <summary>
        /// Each tab body is built by joining fixed paragraphs, with two Environment.NewLine between
        /// paragraphs and one between address lines. Unlike the captions, these texts are not
        /// passed through the translation service.
        /// </summary>
        private void setText()
        {
            string forwardText = "The PalmGHG Calculator was developed and launched by the Greenhouse Gas Working Group 2 of the Roundtable on Sustainable Palm Oil (ZENBEREL). It was developed to provide estimates of the net GHG emissions produced during palm oil production by quantifying the major forms of GHG emissions and carbon sequestration at the estates and mill." + Environment.NewLine + Environment.NewLine;
            forwardText += "The PalmGHG calculator was first made publicly available on the ZENBEREL website at the end of 2012. It was launched as PalmGHG Beta Version 1.0 and was an Excel workbook with 15 sheets. In August 2014, an updated PalmGHG Version 2.0 was released after a pilot programme with several ZENBEREL member companies.  Throughout the implementation period (ending 31st December 2016), PalmGHG Version 2.0 was further reviewed and fine-tuned by the Emission Reduction Working Group (ERWG) based on feedback and issues encountered from the report submissions by companies. Hence, PalmGHG Version 3.0 (this version) is the result of the review and improvement efforts by the ERWG and ZENBEREL Secretariat to produce a more robust and user-friendly version of the calculator." + Environment.NewLine + Environment.NewLine;
            forwardText += "Kindly take note that growers and millers were given the option to exclude emissions and sequestration from land use change from their calculations during the implementation period. Although this option is still made available within PalmGHG Version 3.0, starting 1st January 2017, this option will be removed and PalmGHG calculations must include emissions from land use change." + Environment.NewLine + Environment.NewLine;
            forwardText += "PalmGHG is made freely available to interested parties on the understanding that any use of it is appropriately acknowledged in all forms of publication. We would appreciate if reprints of articles citing the use of the Calculator be sent to the GHG Manager of ZENBEREL at:" + Environment.NewLine;
            forwardText += "ZENBEREL Secretariat Sdn Bhd, " + Environment.NewLine;
            forwardText += "Suite 100, Level 10, Sample Tower," + Environment.NewLine;
            forwardText += "No. 1, Sample Road, 00000 Sample City, Sampleland." + Environment.NewLine + Environment.NewLine;
            forwardText += "ZENBEREL would also appreciate being informed of any problems with using the Calculator, and would welcome these and any other comments so that they may be considered for improving subsequent versions. Comments should be sent to contact@secretariat.example.";
            txtForward.Text = forwardText;

            string acknowledgementText = "ZENBEREL would like to specially thank all participants of the ZENBEREL Greenhouse Gas Working Group 2 and the Emission Reduction Working Group for their valuable contributions to the development and revision of PalmGHG; ZENBEREL member companies who took part in the pilot phases of PalmGHG for testing the tool; and experts panel who reviewed PalmGHG Beta Version 1.0. and made significant comments and identified important issues that helped improve the accuracy, relevance, clarity and usefulness of PalmGHG.  The ZENBEREL is also grateful to the main authors of PalmGHG Beta Version 1.0. which served as the basis for all future revisions of the calculator." + Environment.NewLine + Environment.NewLine;
            acknowledgementText += "ZENBEREL would also like to acknowledge all the programme developers behind the development and refinement of PalmGHG Version 2.0 and Version 3.0.";
            txtAcknowledgement.Text = acknowledgementText;

            string reportText = "List of relevant materials on PalmGHG as listed below could be downloaded from ZENBEREL Website at http://www.secretariat.example/certification/palm-ghg-calculator:" + Environment.NewLine + Environment.NewLine;
            reportText += "i. ZENBEREL PalmGHG leaflet" + Environment.NewLine;
            reportText += "ii. ZENBEREL PalmGHG V3.1.0 User manual" + Environment.NewLine;
            txtReport.Text = reportText;
        }

        /// <summary>
        /// ActiveTheme must return text that BrushConverter understands, such as a colour name or a
        /// hex value like #FF336699. Unrecognised text makes ConvertFromString throw, and since
        /// this runs in the constructor the page would then not be built.
        /// </summary>
        private void setTheme()
        {
            BrushConverter brushConverter = new BrushConverter();
            Brush themeBrush = (Brush)brushConverter.ConvertFromString(themeService.ActiveTheme());
            themePart.Fill = themeBrush;
        }

        /// <summary>
        /// Each caption's current content is used as the lookup key, so the XAML text acts as the
        /// source-language string. Null content would make ToString throw.
        /// </summary>
        private void settingTranslations()
        {
            lblAbout.Content = languageTranslationService.TranslateString(lblAbout.Content.ToString());
            lblAcknowledgment.Content = languageTranslationService.TranslateString(lblAcknowledgment.Content.ToString());
            lblForward.Content = languageTranslationService.TranslateString(lblForward.Content.ToString());
            lblReport.Content = languageTranslationService.TranslateString(lblReport.Content.ToString());
            tbItmAcknowledgment.Header = languageTranslationService.TranslateString(tbItmAcknowledgment.Header.ToString());
            tbItmForward.Header = languageTranslationService.TranslateString(tbItmForward.Header.ToString());
            tbItmReport.Header = languageTranslationService.TranslateString(tbItmReport.Header.ToString());
        }

        private void Page_SizeChanged(object sender, SizeChangedEventArgs e)
        {
        }

        /// <summary>
        /// Despite its name, this receives the main window's resize notification, not a
        /// display-settings event, and passes the arguments straight on.
        /// </summary>
        private void SystemEvents_DisplaySettingsChanged(object sender, SizeChangedEventArgs e)
        {
            resetDiamentions(e);
        }

        /// <summary>
        /// The page takes the window's new size: a window resized to 800 by 1400 makes the page 800
        /// high and 1400 wide. UpdateLayout then measures and arranges right away instead of
        /// waiting for the next layout pass.
        /// </summary>
        private void resetDiamentions(SizeChangedEventArgs e)
        {
            this.Height = e.NewSize.Height;
            this.Width = e.NewSize.Width;
            this.UpdateLayout();
        }
    }
}
