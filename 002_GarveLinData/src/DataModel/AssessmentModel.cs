/*
 * Holds one assessment year and its sync status, with two Visibility values that a view can bind
 * to for synced and not-synced markers.
 */
using System.Windows;
using System.Windows.Controls;

namespace GarveLin.Data.DataModel
{
   public class AssessmentModel
    {
       //mill assessment Id
       public int AssessmentID { get; set; }
       //assessment/sampling year
       public int AssessmentYear { get; set; }
       public bool Synced { get; set; }
       public string SyncedOn { get; set; }

       /// <summary>
       /// These are Visibility values rather than bools, so a WPF binding can use them without a
       /// converter.
       /// </summary>
       public Visibility syncedBool { get; set; }
       public Visibility notSyncedBool { get; set; }
       public int DataSynced { get; set; }

    }
}
