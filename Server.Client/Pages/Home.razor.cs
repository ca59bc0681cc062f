/*
 * Renders the home dashboard at "/" as a centred column of six operation cards, each linking to a
 * section and showing a count of pending items. On initialization it shows a cascaded loader and
 * runs six count queries concurrently. Each query writes its own integer field, and
 * BuildRenderTree reads those fields once loading ends. The render tree is built by hand with
 * fixed sequence numbers, and each card sits in its own region so that its inner numbering can
 * restart at zero.
 */
using Blazored.LocalStorage;
using Data.Entities;
using Shared.Common;
using Shared.Data.Entities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using MudBlazor;
using Shared.Data.Filters;
using Shared.Client.Interfaces;
using System;
using System.Linq;
using System.Threading.Tasks;
using Shared.Interfaces;
using Server.Client.Components;

namespace Server.Client.Pages
{
    [Route("/")]
    public class Home : ComponentBase
    {
        [Inject] IProductionRunService ProductionRunService { get; set; }
        [Inject] IDialogService DialogService { get; set; }
        [Inject] IApiClient apiClient { get; set; }
        [Inject] IJSRuntime JSRuntime { get; set; }
        [Inject] private ITerminalService terminalService { get; set; }
        [Inject] IDocumentStatusService DocumentStatusService { get; set; }
        [Inject] IDocumentTypeService DocumentTypeService { get; set; }
        [Inject] IDocumentService DocumentService { get; set; }
        [Inject] private NavigationManager NavigationManager { get; set; }

        #region Variables

        /// <summary>
        /// These counters start at zero and are filled by the Refresh methods. They are not
        /// displayed until isLoading is cleared.
        /// </summary>
        private int numInTransitGTs;
        private int numOpenGTs;
        private int numRMs;
        private int numEXs;
        private int numMSs;
        private int numPRs;
        private bool isLoading = false;

        #endregion

        #region Layout

        /// <summary>
        /// Sequence numbers must stay constant for each call site so Blazor's diffing can match
        /// frames between renders. They are hard-coded literals for that reason.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "Home")));
            builder.CloseComponent();

            // While loading, only the page title is emitted, so the cards never appear showing
            // their default zero counts.
            if (isLoading)
                return;

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "style", "height: 100%; background:black; font-size: 12px");

            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "d-flex flex-column");
            builder.AddAttribute(7, "style", "height: 100%; width: 100%; max-width: 600px; margin: 0 auto; background:white");

            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "p-3 d-flex");
            builder.AddAttribute(10, "Style", "color: white; background:black");
            builder.AddMarkupContent(11, "<div style=\"margin: auto\"><div>Operações Disponíveis</div></div>");
            builder.CloseElement();

            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "relative d-flex flex-column flex-grow-1 p-3");
            builder.AddAttribute(14, "style", "overflow: auto; color: #E5E7EB; background:#1F2937;");

            builder.OpenComponent<MudGrid>(15);
            builder.AddComponentParameter(16, "Spacing", 4);
            // The second argument, 0 to 5, becomes each card's region sequence. It must be unique
            // among these siblings.
            builder.AddAttribute(17, "ChildContent", (RenderFragment)(grid =>
            {
                // The Transport card shows GT documents that are in transit, while the GT card
                // below shows GT documents that are open.
                RenderOperationCard(grid, 0, "Transport", "Recebimentos de Transporte", "fa-truck", numInTransitGTs);
                RenderOperationCard(grid, 1, "Documents/RM", "Recepções de Mercadoria", "fa-boxes-stacked", numRMs);
                RenderOperationCard(grid, 2, "Documents/GT", "Guias de Transporte", "fa-clipboard-list", numOpenGTs);
                RenderOperationCard(grid, 3, "Documents/MS", "Movimentos Internos", "fa-arrow-right-arrow-left", numMSs);
                RenderOperationCard(grid, 4, "ProductionRuns", "Produções", "fa-industry", numPRs);
                RenderOperationCard(grid, 5, "Documents/EX", "Expedições", "fa-square-this-way-up", numEXs);
            }));
            builder.CloseComponent();

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// OpenRegion starts a new sequence-number scope, so the inner numbers 0 to 14 can repeat
        /// for every card without clashing. Only the region's own sequence distinguishes one card
        /// from another.
        /// </summary>
        private void RenderOperationCard(RenderTreeBuilder builder, int sequence, string href, string name, string icon, int count)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<MudItem>(0);
            // On MudGrid's 12-column layout, xs and sm of 6 give two cards per row, and md of 4
            // gives three per row. The six cards therefore form three rows or two rows.
            builder.AddComponentParameter(1, "xs", 6);
            builder.AddComponentParameter(2, "sm", 6);
            builder.AddComponentParameter(3, "md", 4);
            builder.AddComponentParameter(4, "Class", "d-flex flex-grow-1");
            builder.AddAttribute(5, "ChildContent", (RenderFragment)(item =>
            {
                item.OpenComponent<MudLink>(6);
                item.AddComponentParameter(7, "Underline", Underline.None);
                item.AddComponentParameter(8, "Href", href);
                item.AddComponentParameter(9, "Class", "d-flex flex-grow-1");
                item.AddAttribute(10, "ChildContent", (RenderFragment)(link =>
                {
                    link.OpenComponent<OperationCardComponent>(11);
                    link.AddComponentParameter(12, "Name", name);
                    link.AddComponentParameter(13, "Icon", icon);
                    link.AddComponentParameter(14, "Count", count);
                    link.CloseComponent();
                }));
                item.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseRegion();
        }

        #endregion

        #region Events

        /// <summary>
        /// This must be supplied by an ancestor component, because OnInitializedAsync invokes it
        /// without a null check.
        /// </summary>
        [CascadingParameter(Name = "ChangeLoaderVisibility")] public Action<bool> ChangeLoaderVisibility { get; set; }

        protected override async Task OnInitializedAsync()
        {
            // This is set before the first await. Blazor renders when OnInitializedAsync first
            // yields, and that render must see isLoading as true.
            isLoading = true;
            ChangeLoaderVisibility.Invoke(true);
            Console.WriteLine("Home.OnInitializedAsync");
            await RefreshDataAsync();
            Console.WriteLine($"Home.OnInitializedAsync - Setting IsLoading=false");
            // These lines are reached only if RefreshDataAsync completes without throwing.
            // Otherwise the exception propagates first, and the loader and isLoading keep their
            // true state.
            ChangeLoaderVisibility.Invoke(false);
            isLoading = false;
        }

        #endregion

        #region Collections

        protected async Task RefreshDataAsync()
        {
            // All six queries run concurrently. Each assigns a different field, so none overwrites
            // another's result. WhenAll finishes only after every task has ended, and it rethrows
            // if any of them faulted.
            await Task.WhenAll(RefreshOpenGTs(), RefreshInTransitGTs(), RefreshRMs(), RefreshMSs(), RefreshPRs(), RefreshEXs());
        }

        /// <summary>
        /// This counts GT documents whose status is Open, for the "Guias de Transporte" card.
        /// </summary>
        protected async Task RefreshOpenGTs()
        {
            var filter = new DocumentFilter
            {
                DocumentTypeId = DocumentType.GTId,
                DocumentStatusId = DocumentStatus.OpenId
            };
            numOpenGTs = await DocumentService.GetCountAsync(filter);
        }

        /// <summary>
        /// This uses the same GT type with the InTransit status, which feeds the Transport card.
        /// </summary>
        protected async Task RefreshInTransitGTs()
        {
            var filter = new DocumentFilter
            {
                DocumentTypeId = DocumentType.GTId,
                DocumentStatusId = DocumentStatus.InTransitId
            };
            numInTransitGTs = await DocumentService.GetCountAsync(filter);
        }

        protected async Task RefreshRMs()
        {
            var filter = new DocumentFilter
            {
                DocumentTypeId = DocumentType.RMId,
                DocumentStatusId = DocumentStatus.OpenId
            };
            // RM, MS and EX counts all use the Open status only.
            numRMs = await DocumentService.GetCountAsync(filter);
        }

        protected async Task RefreshMSs()
        {
            var filter = new DocumentFilter
            {
                DocumentTypeId = DocumentType.MSId,
                DocumentStatusId = DocumentStatus.OpenId
            };
            numMSs = await DocumentService.GetCountAsync(filter);
        }

        protected async Task RefreshPRs()
        {
            // This counts distinct EggGraderId values rather than runs. For example, unfinished
            // runs on graders A, A and B give a count of 2.
            var prs = await ProductionRunService.GetUnfinishedAsync();
            var prsByMachine = prs.GroupBy(pr => pr.EggGraderId).ToList();
            numPRs = prsByMachine.Count();
        }

        protected async Task RefreshEXs()
        {
            var filter = new DocumentFilter
            {
                DocumentTypeId = DocumentType.EXId,
                DocumentStatusId = DocumentStatus.OpenId
            };
            // Only EX documents with the Open status are counted.
            numEXs = await DocumentService.GetCountAsync(filter);
        }

        #endregion
    }
}
