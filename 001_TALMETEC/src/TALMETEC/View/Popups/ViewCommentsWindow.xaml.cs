/*
 * Shows the stored comments that match one mill assessment id and one content key. The constructor
 * saves both values, fetches the matching records, copies each into a UserCommentVM and binds that
 * list to MillExtractionTabComment.
 */
using GarveLin.Data.DataAccess;
using GarveLin.Data.DataModel;
using GarveLin.Data.VirtualModel;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace TALMETEC.View.Popups
{
    /// <summary>
    /// Interaction logic for ViewCommentsWindow.xaml
    /// </summary>
    public partial class ViewCommentsWindow : Window
    {
        private UserComments userComments = new UserComments();
        /// <summary>
        /// Set in the constructor before loading, and the only filter passed to the query.
        /// </summary>
        private int millAssessmentId;
        private String commentContant;
        public ViewCommentsWindow(int _millAssessmentId , String _commentContant )
        {
            InitializeComponent();
            this.millAssessmentId = _millAssessmentId;
            this.commentContant = _commentContant;
            _loadMillExtractionTabComments();
        }

       private void _loadMillExtractionTabComments()
        {
            List<UserCommentVM> userCommentVMList = new List<UserCommentVM>();
            List<UserCommentModel> UserCommentList = new List<UserCommentModel>();
            // An empty result leaves the control bound to an empty list.
            UserCommentList.AddRange(userComments.getByMillAssessmentAndConstant(millAssessmentId, commentContant));
            foreach(UserCommentModel userComment in UserCommentList)
            {
                // Only the creator id, comment text and user name are carried over.
                userCommentVMList.Add(new UserCommentVM
                {
                    UserId = userComment.created_by_id,
                    UserComment = userComment.jhi_comment,
                    UserName = userComment.user_name
                });
            }
            // A plain List raises no change notifications, so the comments are loaded once per
            // window.
            MillExtractionTabComment.ItemsSource = userCommentVMList;
        }
    }
}
