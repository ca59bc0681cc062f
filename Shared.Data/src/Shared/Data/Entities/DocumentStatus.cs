/*
 * Describes a document status by code, description and display colour. The three static ids name
 * particular status rows, so code can compare ids against them directly.
 */
namespace Shared.Data.Entities;

public class DocumentStatus : BaseDBEntity
{
    public static readonly Guid OpenId = new("dbdf75c3-aee5-4fce-87f9-09c0d0d3d62f");
    public static readonly Guid ConfirmedId = new("ba9abdb2-f8fb-48b9-85d6-8df26a3c8d24");
    public static readonly Guid InTransitId = new("301d7214-4110-4198-9711-73b1e8d9a41f");

    public string Code { get; set; } = string.Empty;
    public string Description { get; set; } = string.Empty;
    public string Color { get; set; } = string.Empty;
}
