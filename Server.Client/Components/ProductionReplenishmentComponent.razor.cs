/*
 * Code-behind for a replenishment display that takes one required replenishment model and derives
 * a CSS status class by comparing its stock against its quantity.
 */
using Microsoft.AspNetCore.Components;
using MudBlazor;
using Shared.Common.Models;

namespace Server.Client.Components;

public partial class ProductionReplenishmentComponent : ComponentBase
{
    [Parameter, EditorRequired] public required ProductionReplenishmentModel ProductionReplenishmentModel { get; set; }

    [Inject] private IDialogService? DialogService { get; set; }

    [Parameter(CaptureUnmatchedValues = true)]
    public Dictionary<string, object> AdditionalAttributes { get; set; } =
        new Dictionary<string, object>();

    /// <summary>
    /// Returns an empty class when quantity is zero, red when stock is zero, orange when stock
    /// falls short (stock 3, quantity 5), and green otherwise (stock 5, quantity 5).
    /// </summary>
    private string GetStatusClass()
    {
        var qty = ProductionReplenishmentModel.Quantity;
        if (qty == decimal.Zero) return "";
        var stock = ProductionReplenishmentModel.Stock;
        if (stock == decimal.Zero) return "qty-status--red";
        if (stock < qty) return "qty-status--orange";
        return "qty-status--green";
    }
}
