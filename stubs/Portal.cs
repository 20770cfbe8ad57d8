// Stand-in for the GALREVAN portal and Weikio's plugin catalog.
using System.Text.Json;
using GALREVAN.BaseFeedback.Business;
using GALREVAN.BaseFeedback.Business.Models;
using GALREVAN.BaseService.Entities;
using GALREVAN.Framework.Common;
using GALREVAN.Framework.Entities.Enums;
using GALREVAN.Framework.MvcModules;
using Mapster;
using Microsoft.AspNetCore.Mvc;
using Weikio.PluginFramework.Abstractions;

// Runs a Razor Pages host that registers tenant settings and a feedback service, both bound from
// configuration, along with one portal host class that serves as both plugin catalog and portal
// setting service.
var builder = WebApplication.CreateBuilder(args);
builder.Services.AddRazorPages();
builder.Services.AddSingleton(builder.Configuration.Get<TenantSettings>());
builder.Services.AddSingleton<IFeedbackService>(builder.Configuration.Get<FeedbackService>());
builder.Services.AddSingleton<IPluginCatalog, PortalHost>();
builder.Services.AddSingleton<IPortalSettingService, PortalHost>();
var app = builder.Build();
app.MapRazorPages();
app.Run();

class PortalHost : IPluginCatalog, IPortalSettingService;

namespace Weikio.PluginFramework.Abstractions
{
    /// <summary>
    /// Declared with no members here, unlike Weikio's interface, which declares members for
    /// initializing the catalog and finding plugins.
    /// </summary>
    public interface IPluginCatalog;
}

namespace GALREVAN.Framework.Entities.Enums
{
    public enum StatusEnum { IsPublic = 1 }
}

namespace GALREVAN.Framework.Common
{
    public class TenantSettings
    {
        public int ApplicationId { get; set; }
    }

    public static class AutoMapperUtils
    {
        public static T AutoMap<TSource, T>(TSource source, T target) => source.Adapt(target);
    }
}

namespace GALREVAN.Framework.MvcModules
{
    public class ModuleViewModel;

    public interface IPortalSettingService;
}

namespace GALREVAN.BaseService.Entities
{
    public class FeedbackEntity
    {
        public int ApplicationId { get; set; }
        public StatusEnum Status { get; set; }
        public string Content { get; set; }
    }
}

namespace GALREVAN.BaseFeedback.Business.Models
{
    public class FeedbackQueryModel
    {
        public int CurrentPage { get; set; }
        public int PageSize { get; set; }
        public string FeedbackType { get; set; }
        public List<StatusEnum> StatusObjs { get; set; }
    }
}

namespace GALREVAN.BaseFeedback.Business
{
    public interface IFeedbackService
    {
        Task<IEnumerable<FeedbackEntity>> ListAllAsync(int applicationId, FeedbackQueryModel query);
    }

    public class FeedbackService : IFeedbackService
    {
        public List<FeedbackEntity> Feedbacks { get; set; } = [];

        public Task<IEnumerable<FeedbackEntity>> ListAllAsync(int applicationId, FeedbackQueryModel query) =>
            Task.FromResult(Feedbacks.Where(f => f.ApplicationId == applicationId && query.StatusObjs.Contains(f.Status)));
    }
}

namespace GALREVAN.PortalModules.Base.Business
{
    public abstract class BaseModuleComponent(IServiceProvider serviceProvider, IPluginCatalog pluginCatalog, IPortalSettingService portalSettingService, TenantSettings tenantSetting) : ViewComponent
    {
        public abstract Task<IViewComponentResult> InvokeAsync(string moduleViewModel);

        protected Task<ModuleViewModel> Process(string moduleViewModel) => Task.FromResult(JsonSerializer.Deserialize<ModuleViewModel>(moduleViewModel));

        protected string GetViewPath<T>(T viewModel, string module, string view) => $"~/src/GALREVAN.OPACModules.{module}/Views/{view}";

        protected int GetApplicationId() => tenantSetting.ApplicationId;
    }
}
