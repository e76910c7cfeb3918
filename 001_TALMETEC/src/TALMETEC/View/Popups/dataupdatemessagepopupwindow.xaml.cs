using GarveLin.Data.DataService;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace TALMETEC.View.Popups
{
    /// <summary>
    /// Display the Data update message
    /// </summary>
    public partial class DataUpdateMessagePopupWindow : Window
    {
        /// <summary>
        /// declaring Timer
        /// </summary>
        static System.Timers.Timer _timer;

        /// <summary>
        /// declaring LanguageTranslationService
        /// </summary>
        private LanguageTranslationService languageTranslationService;
        /// <summary>
        /// declaring message
        /// </summary>
       String message = "Saved";
        /// <summary>
        /// initialize DataUpdateMessagePopupWindow Parameteried constructor
        /// </summary>
        public DataUpdateMessagePopupWindow(String message)
        {
            // The popup closes itself two seconds after it is created.
            InitializeComponent();
            DispatcherTimer _timer = new DispatcherTimer();
            _timer.Interval = TimeSpan.FromSeconds(2);
            // DispatcherTimer ticks on the UI thread, so TimerTick can call Close directly.
            _timer.Tick += TimerTick;
            _timer.Start();
            languageTranslationService = new LanguageTranslationService();         
            lblMeeage.Content = languageTranslationService.TranslateString(lblMeeage.Content.ToString());
        }

        /// <summary>
        /// handle the timer tick event to close the popup
        /// </summary>
        private void TimerTick(object sender, EventArgs e)
        {
            var dt = (DispatcherTimer)sender;
            // Stopping first ensures the timer does not tick again on a closed window.
            dt.Stop();
            this.Close();
        }
    }
}
