using Microsoft.AspNetCore.Components;

namespace Server.Client.Components;

/// <summary>
/// One document in DocumentList, which loads its status, type, locations, customer and supplier.
/// </summary>
public partial class DocumentCardComponent : ComponentBase
{
    [Parameter, EditorRequired] public required Shared.Data.Entities.Document Document { get; set; }
}
