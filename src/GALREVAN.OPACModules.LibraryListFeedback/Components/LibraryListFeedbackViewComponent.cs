/*
 * Renders a portal module listing public feedback for the current application. InvokeAsync first
 * processes the incoming module view model string and uses the result to resolve the view path. It
 * then fetches feedback and passes a FeedbackViewModel to that view.
 */
using Microsoft.AspNetCore.Mvc;
using GALREVAN.BaseFeedback.Business;
using GALREVAN.BaseFeedback.Business.Models;
using GALREVAN.Framework.Common;
using GALREVAN.Framework.Entities.Enums;
using GALREVAN.Framework.MvcModules;
using GALREVAN.OPACModules.LibraryListFeedback.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Weikio.PluginFramework.Abstractions;

namespace GALREVAN.OPACModules.LibraryListFeedback.Components
{
    public class LibraryListFeedbackViewComponent : GALREVAN.PortalModules.Base.Business.BaseModuleComponent
    {
        private readonly IFeedbackService _feedbackService;
        public LibraryListFeedbackViewComponent(IServiceProvider serviceProvider,
          IPluginCatalog pluginCatalog,
          IPortalSettingService portalSettingService,
            TenantSettings tenantSetting, IFeedbackService feedbackService) : base(serviceProvider, pluginCatalog, portalSettingService, tenantSetting)
        {
            _feedbackService = feedbackService;
        }
        public override async Task<IViewComponentResult> InvokeAsync(string moduleViewModel)
        {
            var viewModel = await Process(moduleViewModel);
            var viewPath = GetViewPath<ModuleViewModel>(viewModel, "LibraryListFeedback", "LibraryListFeedback.cshtml");
            // The query is fixed: page 1, at most 20 items, type "feedback", IsPublic status only.
            // Nothing from the request changes it.
            var items =  await _feedbackService.ListAllAsync(GetApplicationId(),new FeedbackQueryModel
            {
                CurrentPage = 1,
                PageSize = 20,
                FeedbackType="feedback",
                StatusObjs = new List<StatusEnum> { StatusEnum.IsPublic }                
            });

            var model = new FeedbackViewModel
            {
                Feedbacks = items.ToList(),

            };
            // The view gets whatever AutoMap returns. AutoMap is given the processed module view
            // model as its source, alongside the new model that already holds the feedback list.
            model = AutoMapperUtils.AutoMap(viewModel, model);
            return View(viewPath, model);
        }


    }
}
