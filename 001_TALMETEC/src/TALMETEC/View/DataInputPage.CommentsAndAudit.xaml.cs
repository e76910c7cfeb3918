/*
 * Handles the comment toggle buttons, audit actions and info buttons of the data input page. All
 * comment buttons share one popup, GrdMillExtractionCommentPopup, and its list
 * MillDataCommentItemsControl. Each comment handler first anchors the popup to the clicked
 * ToggleButton, then closes it if it is open, or else fills the list and opens it. The mill tab
 * handlers look up saved comments through userComments using three keys: the current assessment ID
 * from millAssessmentModel, a tab constant and the integer in the button's Tag. The summary
 * handlers instead turn the Tag text into a comment constant, or use a fixed constant name with
 * the Tag index. The approve handler writes the approved status through millService, and each info
 * button opens a window of fixed guidance text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using GarveLin.Data.VirtualModel;
using System.Windows.Controls.Primitives;
using WELVIRIO.Helpers;
using GarveLin.Data.DataAccess;
using GarveLin.Data.DataModel;
using TALMETEC.View.Popups;

namespace TALMETEC.View
{
    public partial class DataInputPage : Page
    {
        /// <summary>
        /// Opens or closes the shared comment popup beside this button with the comments saved for
        /// this field of the current mill assessment.
        /// </summary>
        private void BtnMillCompostComment_Click(object sender, RoutedEventArgs e)
        {
            // The handler must be wired to a ToggleButton, because the cast gives null for any
            // other sender and Tag is read from the result further down.
            ToggleButton _button = sender as ToggleButton;
            // PlacementTarget is moved before the open check. If another field's popup is open,
            // clicking this button only closes it, now anchored here, and a second click is needed
            // to load this field's comments.
            GrdMillExtractionCommentPopup.PlacementTarget = _button;
            // One popup serves every comment button on the page, so an open popup is closed no
            // matter which button first opened it.
            if (GrdMillExtractionCommentPopup.IsOpen)
            {
                GrdMillExtractionCommentPopup.IsOpen = false;
                return;
            }

            // Converters.getIntValue turns the button's Tag into the integer the lookup needs, so
            // buttons on different rows of the same tab show different comment sets.
            int data = Converters.getIntValue(_button.Tag);
            // Comments saved for this field: the tab's constant, indexed by the row ID in Tag.
            List<UserCommentVM> user_comments = new List<UserCommentVM>();
            // The three keys narrow the query. For example, Tag 2 on the compost tab returns only
            // the comments stored with index 2 under MILL_CPOMPOST_TAB for the current assessment.
            foreach (UserCommentModel item in userComments.getByMillAssessmentAndConstantAndIndex(millAssessmentModel.MillAssessmentID, WELVIRIO.Constants.Constants.MILL_CPOMPOST_TAB, data))
            {
                // Only the author ID, comment text and author name are copied into the view model
                // that the popup's item template binds to.
                user_comments.Add(new UserCommentVM() { UserId = item.created_by_id, UserComment = item.jhi_comment, UserName = item.user_name });
            }
            // The popup opens before ItemsSource is set, and the items control still refreshes
            // when its source changes. Each opening replaces the whole list instead of adding to
            // the previous one.
            GrdMillExtractionCommentPopup.IsOpen = true;
            MillDataCommentItemsControl.ItemsSource = user_comments;
        }

        /// <summary>
        /// Per-field comment toggle, with the same behaviour as BtnMillCompostComment_Click.
        /// </summary>
        private void BtnMillPkCrushing_Click(object sender, RoutedEventArgs e)
        {
            ToggleButton _button = sender as ToggleButton;
            GrdMillExtractionCommentPopup.PlacementTarget = _button;
            // The early return means a click on an open popup loads nothing and leaves the
            // previous list in place until the next opening.
            if (GrdMillExtractionCommentPopup.IsOpen)
            {
                GrdMillExtractionCommentPopup.IsOpen = false;
                return;
            }
            
            int data = Converters.getIntValue(_button.Tag);
            // Comments saved for this field: the tab's constant, indexed by the row ID in Tag.
            List<UserCommentVM> user_comments = new List<UserCommentVM>();
            // This differs from the compost handler only in its tab constant, so the same row
            // index on another tab reads a separate set of comments.
            foreach (UserCommentModel item in userComments.getByMillAssessmentAndConstantAndIndex(millAssessmentModel.MillAssessmentID, WELVIRIO.Constants.Constants.MILL_PK_CRUSHING_TAB, data))
            {
                user_comments.Add(new UserCommentVM() { UserId = item.created_by_id, UserComment = item.jhi_comment, UserName = item.user_name });
            }
            GrdMillExtractionCommentPopup.IsOpen = true;
            // The new list is bound after opening, as in the compost handler.
            MillDataCommentItemsControl.ItemsSource = user_comments;
        }



        /// <summary>
        /// Per-field comment toggle, with the same behaviour as BtnMillCompostComment_Click.
        /// </summary>
        private void BtnMillPks_Click(object sender, RoutedEventArgs e)
        {
            ToggleButton _button = sender as ToggleButton;
            GrdMillExtractionCommentPopup.PlacementTarget = _button;
            if (GrdMillExtractionCommentPopup.IsOpen)
            {
                GrdMillExtractionCommentPopup.IsOpen = false;
                return;
            }

            int data = Converters.getIntValue(_button.Tag);
            // Comments saved for this field: the tab's constant, indexed by the row ID in Tag.
            List<UserCommentVM> user_comments = new List<UserCommentVM>();
            // MILL_PKS_TAB keys this lookup. An index with no stored comments gives an empty list,
            // and the popup opens with no entries.
            foreach (UserCommentModel item in userComments.getByMillAssessmentAndConstantAndIndex(millAssessmentModel.MillAssessmentID, WELVIRIO.Constants.Constants.MILL_PKS_TAB, data))
            {
                user_comments.Add(new UserCommentVM() { UserId = item.created_by_id, UserComment = item.jhi_comment, UserName = item.user_name });
            }
            GrdMillExtractionCommentPopup.IsOpen = true;
            MillDataCommentItemsControl.ItemsSource = user_comments;
        }

        /// <summary>
        /// Per-field comment toggle, with the same behaviour as BtnMillCompostComment_Click.
        /// </summary>
        private void BtnMillPome_Click(object sender, RoutedEventArgs e)
        {
            ToggleButton _button = sender as ToggleButton;
            GrdMillExtractionCommentPopup.PlacementTarget = _button;
            if (GrdMillExtractionCommentPopup.IsOpen)
            {
                GrdMillExtractionCommentPopup.IsOpen = false;
                return;
            }
           
            int data = Converters.getIntValue(_button.Tag);
            // Comments saved for this field: the tab's constant, indexed by the row ID in Tag.
            List<UserCommentVM> user_comments = new List<UserCommentVM>();
            // MILL_POME_TAB keys this lookup. Comments stored for the same assessment and index
            // under other tabs are not included.
            foreach (UserCommentModel item in userComments.getByMillAssessmentAndConstantAndIndex(millAssessmentModel.MillAssessmentID, WELVIRIO.Constants.Constants.MILL_POME_TAB, data))
            {
                user_comments.Add(new UserCommentVM() { UserId = item.created_by_id, UserComment = item.jhi_comment, UserName = item.user_name });
            }
            GrdMillExtractionCommentPopup.IsOpen = true;
            MillDataCommentItemsControl.ItemsSource = user_comments;
        }

        /// <summary>
        /// Toggles the shared comment popup beside this button, using the same close-or-open order
        /// as the mill tab handlers.
        /// </summary>
        private void BtnSupPlmComment_Click(object sender, RoutedEventArgs e)
        {
            ToggleButton _button = sender as ToggleButton;
            GrdMillExtractionCommentPopup.PlacementTarget = _button;
            // If the popup is open from any button, this click only closes it.
            if (GrdMillExtractionCommentPopup.IsOpen)
            {
                GrdMillExtractionCommentPopup.IsOpen = false;
                return;
            }

          
            int data = Converters.getIntValue(_button.Tag);
            List<UserCommentVM> user_comments = new List<UserCommentVM>() {
            new UserCommentVM() {UserId=1,UserComment="this is a test comment by the auditor",UserName="Alex Morgan" },
            new UserCommentVM() {UserId=1,UserComment="this is a test comment by the mill user",UserName="Jordan" }
            };
            // The popup is opened first, and its items are assigned on the same click.
            GrdMillExtractionCommentPopup.IsOpen = true;
            MillDataCommentItemsControl.ItemsSource = user_comments;
        }

        /// <summary>
        /// Toggles the shared popup beside this button, using the same steps as
        /// BtnSupPlmComment_Click.
        /// </summary>
        private void BtnSupThirdPartyComment_Click(object sender, RoutedEventArgs e)
        {
            ToggleButton _button = sender as ToggleButton;
            GrdMillExtractionCommentPopup.PlacementTarget = _button;
            // Closing returns at once, so nothing below runs on the closing click.
            if (GrdMillExtractionCommentPopup.IsOpen)
            {
                GrdMillExtractionCommentPopup.IsOpen = false;
                return;
            }
            
            int data = Converters.getIntValue(_button.Tag);
            List<UserCommentVM> user_comments = new List<UserCommentVM>() {
            new UserCommentVM() {UserId=1,UserComment="this is a test comment by the auditor",UserName="Alex Morgan" },
            new UserCommentVM() {UserId=1,UserComment="this is a test comment by the mill user",UserName="Jordan" }
            };
            GrdMillExtractionCommentPopup.IsOpen = true;
            MillDataCommentItemsControl.ItemsSource = user_comments;
        }

        /// <summary>
        /// Toggles the shared popup beside this button, using the same steps as
        /// BtnSupPlmComment_Click.
        /// </summary>
        private void BtnSupPlmCollectionComment_Click(object sender, RoutedEventArgs e)
        {
            ToggleButton _button = sender as ToggleButton;
            // Anchoring happens before the open check, so the popup closes beside this button even
            // if another button opened it.
            GrdMillExtractionCommentPopup.PlacementTarget = _button;
            if (GrdMillExtractionCommentPopup.IsOpen)
            {
                GrdMillExtractionCommentPopup.IsOpen = false;
                return;
            }
            
            int data = Converters.getIntValue(_button.Tag);
            List<UserCommentVM> user_comments = new List<UserCommentVM>() {
            new UserCommentVM() {UserId=1,UserComment="this is a test comment by the auditor",UserName="Alex Morgan" },
            new UserCommentVM() {UserId=1,UserComment="this is a test comment by the mill user",UserName="Jordan" }
            };
            GrdMillExtractionCommentPopup.IsOpen = true;
            MillDataCommentItemsControl.ItemsSource = user_comments;
        }

        /// <summary>
        /// Toggles the shared popup beside this button, using the same steps as
        /// BtnSupPlmComment_Click.
        /// </summary>
        private void BtnSupPlantingDataComment_Click(object sender, RoutedEventArgs e)
        {
            ToggleButton _button = sender as ToggleButton;
            GrdMillExtractionCommentPopup.PlacementTarget = _button;
            if (GrdMillExtractionCommentPopup.IsOpen)
            {
                GrdMillExtractionCommentPopup.IsOpen = false;
                return;
            }

            int data = Converters.getIntValue(_button.Tag);
            List<UserCommentVM> user_comments = new List<UserCommentVM>() {
            new UserCommentVM() {UserId=1,UserComment="this is a test comment by the auditor",UserName="Alex Morgan" },
            new UserCommentVM() {UserId=1,UserComment="this is a test comment by the mill user",UserName="Jordan" }
            };
            GrdMillExtractionCommentPopup.IsOpen = true;
            MillDataCommentItemsControl.ItemsSource = user_comments;
        }

        /// <summary>
        /// Toggles the shared popup beside this button, using the same steps as
        /// BtnSupPlmComment_Click.
        /// </summary>
        private void BtnSupPlantingData1_Click(object sender, RoutedEventArgs e)
        {
            ToggleButton _button = sender as ToggleButton;
            GrdMillExtractionCommentPopup.PlacementTarget = _button;
            if (GrdMillExtractionCommentPopup.IsOpen)
            {
                GrdMillExtractionCommentPopup.IsOpen = false;
                return;
            }

            int data = Converters.getIntValue(_button.Tag);
            List<UserCommentVM> user_comments = new List<UserCommentVM>() {
            new UserCommentVM() {UserId=1,UserComment="this is a test comment by the auditor",UserName="Alex Morgan" },
            new UserCommentVM() {UserId=1,UserComment="this is a test comment by the mill user",UserName="Jordan" }
            };
            GrdMillExtractionCommentPopup.IsOpen = true;
            MillDataCommentItemsControl.ItemsSource = user_comments;
        }



        /// <summary>
        /// Toggles the shared popup beside this button, using the same steps as
        /// BtnSupPlmComment_Click.
        /// </summary>
        private void BtnSupFertSourceComment_Click(object sender, RoutedEventArgs e)
        {
            ToggleButton _button = sender as ToggleButton;
            GrdMillExtractionCommentPopup.PlacementTarget = _button;
            if (GrdMillExtractionCommentPopup.IsOpen)
            {
                GrdMillExtractionCommentPopup.IsOpen = false;
                return;
            }

            int data = Converters.getIntValue(_button.Tag);
            List<UserCommentVM> user_comments = new List<UserCommentVM>() {
            new UserCommentVM() {UserId=1,UserComment="this is a test comment by the auditor",UserName="Alex Morgan" },
            new UserCommentVM() {UserId=1,UserComment="this is a test comment by the mill user",UserName="Jordan" }
            };
            GrdMillExtractionCommentPopup.IsOpen = true;
            MillDataCommentItemsControl.ItemsSource = user_comments;
        }

        private void GridSupFertConsupmtion_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }
        /// <summary>
        /// Toggles the shared popup beside this button. This handler and the other comment handlers
        /// before the audit buttons never read Tag, so the value of a button's Tag does not affect
        /// them.
        /// </summary>
        private void BtnSupFertConsumptionComment_Click(object sender, RoutedEventArgs e)
        {
            ToggleButton _button = sender as ToggleButton;
            GrdMillExtractionCommentPopup.PlacementTarget = _button;
            // An open popup is closed and the method returns; otherwise it opens with a new list.
            if (GrdMillExtractionCommentPopup.IsOpen)
            {
                GrdMillExtractionCommentPopup.IsOpen = false;
                return;
            }
          
            List<UserCommentVM> user_comments = new List<UserCommentVM>() {
            new UserCommentVM() {UserId=1,UserComment="this is a test comment by the auditor",UserName="Alex Morgan" },
            new UserCommentVM() {UserId=1,UserComment="this is a test comment by the mill user",UserName="Jordan" }
            };
            GrdMillExtractionCommentPopup.IsOpen = true;
            MillDataCommentItemsControl.ItemsSource = user_comments;
        }

        /// <summary>
        /// Toggles the shared popup beside this button with the same close-or-open steps; Tag is
        /// not read.
        /// </summary>
        private void BtnSupFieldFuelComment_Click(object sender, RoutedEventArgs e)
        {
            ToggleButton _button = sender as ToggleButton;
            GrdMillExtractionCommentPopup.PlacementTarget = _button;
            if (GrdMillExtractionCommentPopup.IsOpen)
            {
                GrdMillExtractionCommentPopup.IsOpen = false;
                return;
            }

            List<UserCommentVM> user_comments = new List<UserCommentVM>() {
            new UserCommentVM() {UserId=1,UserComment="this is a test comment by the auditor",UserName="Alex Morgan" },
            new UserCommentVM() {UserId=1,UserComment="this is a test comment by the mill user",UserName="Jordan" }
            };
            GrdMillExtractionCommentPopup.IsOpen = true;
            MillDataCommentItemsControl.ItemsSource = user_comments;
        }

        /// <summary>
        /// Toggles the shared popup beside this button with the same close-or-open steps; Tag is
        /// not read.
        /// </summary>
        private void BtnSupPeatComment_Click(object sender, RoutedEventArgs e)
        {
            ToggleButton _button = sender as ToggleButton;
            GrdMillExtractionCommentPopup.PlacementTarget = _button;
            if (GrdMillExtractionCommentPopup.IsOpen)
            {
                GrdMillExtractionCommentPopup.IsOpen = false;
                return;
            }

            List<UserCommentVM> user_comments = new List<UserCommentVM>() {
            new UserCommentVM() {UserId=1,UserComment="this is a test comment by the auditor",UserName="Alex Morgan" },
            new UserCommentVM() {UserId=1,UserComment="this is a test comment by the mill user",UserName="Jordan" }
            };
            GrdMillExtractionCommentPopup.IsOpen = true;
            MillDataCommentItemsControl.ItemsSource = user_comments;
        }
        /// <summary>
        /// Repeats the steps of BtnSupPeatComment_Click one for one.
        /// </summary>
        private void SupPeatComment_Click(object sender, RoutedEventArgs e)
        {
            ToggleButton _button = sender as ToggleButton;
            GrdMillExtractionCommentPopup.PlacementTarget = _button;
            if (GrdMillExtractionCommentPopup.IsOpen)
            {
                GrdMillExtractionCommentPopup.IsOpen = false;
                return;
            }

            List<UserCommentVM> user_comments = new List<UserCommentVM>() {
            new UserCommentVM() {UserId=1,UserComment="this is a test comment by the auditor",UserName="Alex Morgan" },
            new UserCommentVM() {UserId=1,UserComment="this is a test comment by the mill user",UserName="Jordan" }
            };
            GrdMillExtractionCommentPopup.IsOpen = true;
            MillDataCommentItemsControl.ItemsSource = user_comments;
        }
        /// <summary>
        /// Toggles the shared popup beside this button with the same close-or-open steps; Tag is
        /// not read.
        /// </summary>
        private void BtnSupCropSeqComment_Click(object sender, RoutedEventArgs e)
        {
            ToggleButton _button = sender as ToggleButton;
            GrdMillExtractionCommentPopup.PlacementTarget = _button;
            if (GrdMillExtractionCommentPopup.IsOpen)
            {
                GrdMillExtractionCommentPopup.IsOpen = false;
                return;
            }

            List<UserCommentVM> user_comments = new List<UserCommentVM>() {
            new UserCommentVM() {UserId=1,UserComment="this is a test comment by the auditor",UserName="Alex Morgan" },
            new UserCommentVM() {UserId=1,UserComment="this is a test comment by the mill user",UserName="Jordan" }
            };
            GrdMillExtractionCommentPopup.IsOpen = true;
            MillDataCommentItemsControl.ItemsSource = user_comments;
        }

        /// <summary>
        /// Repeats the steps of BtnSupCropSeqComment_Click one for one.
        /// </summary>
        private void BtnSupCropSeqComment_Click_1(object sender, RoutedEventArgs e)
        {
            ToggleButton _button = sender as ToggleButton;
            GrdMillExtractionCommentPopup.PlacementTarget = _button;
            if (GrdMillExtractionCommentPopup.IsOpen)
            {
                GrdMillExtractionCommentPopup.IsOpen = false;
                return;
            }
            List<UserCommentVM> user_comments = new List<UserCommentVM>() {
            new UserCommentVM() {UserId=1,UserComment="this is a test comment by the auditor",UserName="Alex Morgan" },
            new UserCommentVM() {UserId=1,UserComment="this is a test comment by the mill user",UserName="Jordan" }
            };
            GrdMillExtractionCommentPopup.IsOpen = true;
            MillDataCommentItemsControl.ItemsSource = user_comments;
        }
      
        /// <summary>
        /// Toggles the shared popup beside this button with the same close-or-open steps; Tag is
        /// not read.
        /// </summary>
        private void BtnSupConservationComment_Click(object sender, RoutedEventArgs e)
        {
            ToggleButton _button = sender as ToggleButton;
            GrdMillExtractionCommentPopup.PlacementTarget = _button;
            if (GrdMillExtractionCommentPopup.IsOpen)
            {
                GrdMillExtractionCommentPopup.IsOpen = false;
                return;
            }

            List<UserCommentVM> user_comments = new List<UserCommentVM>() {
            new UserCommentVM() {UserId=1,UserComment="this is a test comment by the auditor",UserName="Alex Morgan" },
            new UserCommentVM() {UserId=1,UserComment="this is a test comment by the mill user",UserName="Jordan" }
            };
            GrdMillExtractionCommentPopup.IsOpen = true;
            MillDataCommentItemsControl.ItemsSource = user_comments;
        }


        /// <summary>
        /// Toggles the shared popup beside this button with the same close-or-open steps; Tag is
        /// not read.
        /// </summary>
        private void BtnSupSummaryFieldComment_Click(object sender, RoutedEventArgs e)
        {
            ToggleButton _button = sender as ToggleButton;
            GrdMillExtractionCommentPopup.PlacementTarget = _button;
            if (GrdMillExtractionCommentPopup.IsOpen)
            {
                GrdMillExtractionCommentPopup.IsOpen = false;
                return;
            }

            List<UserCommentVM> user_comments = new List<UserCommentVM>() {
            new UserCommentVM() {UserId=1,UserComment="this is a test comment by the auditor",UserName="Alex Morgan" },
            new UserCommentVM() {UserId=1,UserComment="this is a test comment by the mill user",UserName="Jordan" }
            };
            GrdMillExtractionCommentPopup.IsOpen = true;
            MillDataCommentItemsControl.ItemsSource = user_comments;
        }
        private void BtnSupFertilzerUpload_Click(object sender, RoutedEventArgs e)
        {
        }

        private void BtnAuditReject_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Sends a single update for the current assessment through millService. The year comes
        /// from Application.Current.Properties under SELECTED_ASSESSMENT_YEAR and is converted by
        /// Converters.getIntValue. Nothing on the page is reloaded or closed after the call.
        /// </summary>
        private void BtnAuditApprove_Click(object sender, RoutedEventArgs e)
        {
            // Marks this mill assessment approved; the year is written back unchanged.
            millService.UpdateMillAssessment(new MillModel
            {
                MillAssessmentID = millAssessmentModel.MillAssessmentID,
                AssessmentYear = Converters.getIntValue(Application.Current.Properties[WELVIRIO.Constants.Constants.SELECTED_ASSESSMENT_YEAR]),
                AssessmentStatus = WELVIRIO.Constants.Constants.MILL_ASSESSMENT_APPROVED
            });
        }

        private void gridMillSummaryEmissionCheckBoxVal_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void GridMillSummaryDetailsCheckboxVal_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void GridMillSummaryPlatingDetailsCheckboxVal_Checked(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Toggles the popup for a summary emission field whose comments are keyed by a named
        /// constant, with no tab or row index.
        /// </summary>
        private void BtnSummaryEmissionComment_Click(object sender, RoutedEventArgs e)
        {
            // The try block covers the whole toggle. An exception, such as a null Tag reaching
            // ToString, is caught and dropped, which leaves the popup closed but already anchored
            // to this button.
            try
            {
                ToggleButton _button = sender as ToggleButton;
                GrdMillExtractionCommentPopup.PlacementTarget = _button;
                // Unlike the mill tab handlers, closing does not return early; the else branch
                // keeps the loading step out of the closing click.
                if (GrdMillExtractionCommentPopup.IsOpen)
                {
                    GrdMillExtractionCommentPopup.IsOpen = false;
                    
                }
                else 
                {
                    
                    List<UserCommentVM> user_comments = new List<UserCommentVM>();
                    // The lookup result is copied into a local list, and the loop below converts
                    // it.
                    List<UserCommentModel> data = new List<UserCommentModel>();
                    // The Tag text is passed to getCOmmentConstantByName to get the comment
                    // constant. Because getByMillAssessmentAndConstant takes no index, every
                    // comment under that constant for the assessment is shown.
                    data.AddRange(userComments.getByMillAssessmentAndConstant(millAssessmentModel.MillAssessmentID,userComments.getCOmmentConstantByName(_button.Tag.ToString())));
                    foreach (UserCommentModel item in data)
                    {
                        // Same field mapping as the mill tab handlers: author ID, comment text and
                        // author name.
                        user_comments.Add(new UserCommentVM()
                        {
                            UserId = item.created_by_id,
                            UserComment = item.jhi_comment,
                            UserName = item.user_name
                        });
                    }
                    // The popup opens only after the lookup succeeds, so a failed lookup never
                    // shows the previous list again.
                    GrdMillExtractionCommentPopup.IsOpen = true;
                    MillDataCommentItemsControl.ItemsSource = user_comments;
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Follows the same steps as BtnSummaryEmissionComment_Click: the Tag text names the
        /// comment constant, and the surrounding catch drops any failure.
        /// </summary>
        private void BtnMillSumamryEmisionDescComment_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ToggleButton _button = sender as ToggleButton;
                GrdMillExtractionCommentPopup.PlacementTarget = _button;
                if (GrdMillExtractionCommentPopup.IsOpen)
                {
                    GrdMillExtractionCommentPopup.IsOpen = false;

                }
                else
                {

                    List<UserCommentVM> user_comments = new List<UserCommentVM>();
                    List<UserCommentModel> data = new List<UserCommentModel>();
                    // No index narrows this query, so two buttons whose Tag text maps to the same
                    // constant show the same comments.
                    data.AddRange(userComments.getByMillAssessmentAndConstant(millAssessmentModel.MillAssessmentID, userComments.getCOmmentConstantByName(_button.Tag.ToString())));
                    foreach (UserCommentModel item in data)
                    {
                        user_comments.Add(new UserCommentVM()
                        {
                            UserId = item.created_by_id,
                            UserComment = item.jhi_comment,
                            UserName = item.user_name
                        });
                    }
                    GrdMillExtractionCommentPopup.IsOpen = true;
                    MillDataCommentItemsControl.ItemsSource = user_comments;
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Mixes both lookup styles: a fixed constant name together with a row index taken from
        /// Tag.
        /// </summary>
        private void BtnMillSumaryPlantingDataComment_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ToggleButton _button = sender as ToggleButton;
                GrdMillExtractionCommentPopup.PlacementTarget = _button;
                if (GrdMillExtractionCommentPopup.IsOpen)
                {
                    GrdMillExtractionCommentPopup.IsOpen = false;

                }
                else
                {

                    List<UserCommentVM> user_comments = new List<UserCommentVM>();
                    List<UserCommentModel> data = new List<UserCommentModel>();
                    // The constant is given as the string "FFB_SUPPLIED". With Tag 3, the popup
                    // shows the comments saved under FFB_SUPPLIED with index 3 for the current
                    // assessment.
                    data.AddRange(userComments.getByMillAssessmentAndConstantAndIndex(millAssessmentModel.MillAssessmentID, "FFB_SUPPLIED", Converters.getIntValue(_button.Tag)));
                    foreach (UserCommentModel item in data)
                    {
                        user_comments.Add(new UserCommentVM()
                        {
                            UserId = item.created_by_id,
                            UserComment = item.jhi_comment,
                            UserName = item.user_name
                        });
                    }
                    GrdMillExtractionCommentPopup.IsOpen = true;
                    // The list is bound after opening, as in the other loading branches.
                    MillDataCommentItemsControl.ItemsSource = user_comments;
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Builds a new DefaultValInfoWindow with fixed guidance text and shows it. Because a new
        /// instance is created on every click, repeated clicks open more windows instead of reusing
        /// one.
        /// </summary>
        private void SupllierConservationCseqInfoBtn_Click(object sender, RoutedEventArgs e)
        {
            // Pairs of Environment.NewLine add blank lines between the introduction, the three
            // regional default values and the note on custom values.
            DefaultValInfoWindow infoWindow = new DefaultValInfoWindow("Three regional default conservation sequestration (Cseq) values recommended by ZENBEREL as follow:"+Environment.NewLine+Environment.NewLine+"i) Africa: 8.84 tCO2e/ha/yr" + Environment.NewLine+ "ii) Southeast Asia: 9.17 tCO2e/ha/yr" + Environment.NewLine + "iii) South America: 5.5tCO2e/ha/yr" + Environment.NewLine + Environment.NewLine + "User can key-in local custom value with relevant supporting documents (i.e. reference from which the value is derived).");
            // Show is called on the new window only; the page does not keep a reference to it.
            infoWindow.Show();
        }

        /// <summary>
        /// Opens a guidance window about estates that also supply FFB elsewhere. A new window is
        /// created on each click.
        /// </summary>
        private void SupllierFfbSuppliedElsewhereInfoBtn_Click(object sender, RoutedEventArgs e)
        {
            // The text is joined with blank lines into two paragraphs and ends with one trailing
            // line break.
            DefaultValInfoWindow infoWindow = new DefaultValInfoWindow("If the estate also supplies FFB to other mills/FFB collectors, please indicate below by clicking on the ‘Add’ button below. This is to ensure that only the proportion of emissions related to the amount of FFB that is supplied to the assessed mill is allocated to the mill." + Environment.NewLine + Environment.NewLine + "Please check that the total FFB volume produced by the estate and the FFB volume supplied to the mill being assessed are correct."+Environment.NewLine);
            infoWindow.Show();
        }

        /// <summary>
        /// Opens a guidance window about estimating third-party supplier emissions. A new window is
        /// created on each click.
        /// </summary>
        private void SupllierthirdpartyTabInfoBtn_Click(object sender, RoutedEventArgs e)
        {
            // Four paragraphs joined with blank lines: when to choose no, how to estimate in
            // tCO2e/tFFB, where to record the method, and a note that the estimate is an interim
            // measure.
            DefaultValInfoWindow infoWindow = new DefaultValInfoWindow("If field data from 3rd party suppliers are not available (e.g. fertiliser use, fossil fuel use, land clearing history); please select ‘no’." + Environment.NewLine + Environment.NewLine + "Users can provide estimates of 3rd party supplier emissions based on national averages (if available); their own field emissions and other available data. Estimates shall be given as tCO2e/tFFB." + Environment.NewLine + Environment.NewLine + "Users should indicate how they estimated the emissions (tCO2e/tFFB) in the ‘Reference/data source’ box." + Environment.NewLine + Environment.NewLine + "Note. This should be seen only as an interim measure. Users are encouraged to continuously engage with their 3rd party suppliers to improve the data collection and records in order to provide a better estimate of the emissions based on actual data from the field." + Environment.NewLine );
            infoWindow.Show();
        }

        /// <summary>
        /// Opens a guidance window about counting cleared land in proportion to the planted area. A
        /// new window is created on each click.
        /// </summary>
        private void SupllierPlantingDataTabInfoBtn_Click(object sender, RoutedEventArgs e)
        {
            // Paragraphs are separated by blank lines, and the text ends with two line breaks
            // after the note on the User Comment box.
            DefaultValInfoWindow infoWindow = new DefaultValInfoWindow("Users need to include an estimate of land areas cleared for roads, ditches and mill complex (incl. of POME treatment facilities) in proportion to the total planted area in the concession. Note that land cleared for social amenities (e.g. worker housing, staff recreation, schools, clinics, religious facilities, etc.) are to be excluded from this calculation." + Environment.NewLine + Environment.NewLine + "In the absence of own estimates, ZENBEREL recommends the default of 5.5% for users with mills." + Environment.NewLine + Environment.NewLine + "Users should indicate how they derived the estimate %, into the ‘User Comment’ box." + Environment.NewLine + Environment.NewLine);
            infoWindow.Show();
        }
    }
}
