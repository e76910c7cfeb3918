/*
 * Builds the data for a mill tree. The constructor creates one root node named "My Mills" holding
 * every mill the service returns for the logged-in user. getMills returns it as a one-element
 * list.
 */
using GarveLin.Data.DataModel;
using GarveLin.Data.DataService;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

namespace WELVIRIO.Helpers
{
    class TreeViewHelper
    {

        private MillService millService;
        private List<MyMills> myMills = new List<MyMills>();

        public TreeViewHelper()
        {
            millService = new MillService();

            MyMills myMillUsersToBeDirectlyShown = new MyMills() { Name = "My Mills" };
            // Needs the userId application property set to an integer before construction. A
            // missing value throws on ToString, and a non-integer one throws in int.Parse.
            foreach (MillModel mill in millService.GetMillsAsList(int.Parse(Application.Current.Properties[Constants.Constants.APP_PROPERTY_USERID].ToString())))
            {
                myMillUsersToBeDirectlyShown.Mills.Add(mill);   
            }
            myMills.Add(myMillUsersToBeDirectlyShown);
        }

        public List<MyMills> getMills() {
            return myMills;
        }

        
    }

    /// <summary>
    /// list of mills mapper
    /// </summary>
    class MyMills
    {
        public MyMills()
        {
            this.Mills = new ObservableCollection<MillModel>();
        }
        public string Name { get; set; }
        public ObservableCollection<MillModel> Mills { get; set; }
    }

    /// <summary>
    /// mill mapper
    /// </summary>
    class Mill : MillModel
    {

    }
}
