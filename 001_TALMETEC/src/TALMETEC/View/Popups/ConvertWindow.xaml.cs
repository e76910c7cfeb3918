/*
 * Builds a converted Access database from a user-chosen source file. Two browse buttons fill the
 * source and destination paths. The convert button points one connection at the source, copies a
 * bundled .accdb file from the application folder to the destination, points a fresh connection at
 * that copy, and runs the conversion. Any exception text is shown in a message box.
 */
using GarveLin.Data.CustomClass;
using GarveLin.Data.DataService;
using System;
using System.Windows;
using System.Windows.Controls;

namespace TALMETEC.View.Popups
{
    /// <summary>
    /// Interaction logic for ConvertWindow.xaml
    /// </summary>
    public partial class ConvertWindow : Window
    {
        LanguageTranslationService languageTranslationService;
        ConnectionSetter connSetter = new ConnectionSetter();
        ConvertDatabase convertDatabase = new ConvertDatabase();
        String openFileDBName = "";
        public ConvertWindow()
        {
            this.InitializeComponent();
            languageTranslationService = new LanguageTranslationService();
        }

        private void BtnBrowsSource_Click(object sender, RoutedEventArgs e)
        {
            
            // Uses the Windows Forms dialog and accepts only .accdb files; cancelling leaves
            // txtSource unchanged.
            System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog();
            ofd.FileName = "";
            ofd.Title = "Select a Microsoft Access Database";
            ofd.Filter = "Microsoft Access Database(*.accdb)|*.accdb";
            if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txtSource.Text = ofd.FileName;
               
            }



            //trasnlate the lables
            lbl1.Content = languageTranslationService.TranslateString(lbl1.Content.ToString());
            lbl2.Content = languageTranslationService.TranslateString(lbl2.Content.ToString());
            BtnBrowsSource.Content = languageTranslationService.TranslateString(BtnBrowsSource.Content.ToString());
            BtnBrowsDestination.Content = languageTranslationService.TranslateString(BtnBrowsDestination.Content.ToString());
            
            BtnConvert.Content = languageTranslationService.TranslateString(BtnConvert.Content.ToString());
           


        }

        private void BtnBrowsDestination_Click(object sender, RoutedEventArgs e)
        {

            System.Windows.Forms.SaveFileDialog ofd = new System.Windows.Forms.SaveFileDialog();
            ofd.FileName = "";
            ofd.Title = "Save As";
            ofd.Filter = "Microsoft Access Database(*.accdb)|*.accdb";
            // Picking a path only records it; nothing is written until Convert is pressed.
            if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txtDestination.Text = ofd.FileName;

            }
        }

        private void BtnConvert_Click(object sender, RoutedEventArgs e)
        {           
            // The steps must run in this order: the source connection is set, the bundled file
            // overwrites any existing file at the destination path, and only then is the
            // destination connection set. A failure at any step, such as an empty path, stops the
            // rest and is shown in the message box below.
            try
            {
                //set the old connection to be executed
                connSetter.SetOtherConnection(txtSource.Text);
                //copy the current v4 database as v3 database
                System.IO.File.Copy(System.Windows.Forms.Application.StartupPath + "\\ZENBERELVersion4structure.accdb", txtDestination.Text, true);
                //set new connection to save in the destination database
                connSetter = new ConnectionSetter();
                // A fresh ConnectionSetter targets the destination only after the copy, so it
                // opens the newly copied file rather than whatever was at that path before.
                connSetter.SetConnection(txtDestination.Text);
                //trigger dataconversion
                convertDatabase.ConvertToVersion3();
           }catch(Exception ex)
            {
                // This is the WPF MessageBox, showing the raw exception text untranslated.
                MessageBox.Show(ex.Message);
            }
        }
    }
}
