/*
 * Carries module view data plus the feedback entries the view component lists.
 */
using GALREVAN.BaseService.Entities;
using GALREVAN.Framework.MvcModules;
using System.Collections.Generic;

namespace GALREVAN.OPACModules.LibraryListFeedback.Models
{
    public class FeedbackViewModel : ModuleViewModel
    {
        public List<FeedbackEntity> Feedbacks { get; set; }
    }
}
