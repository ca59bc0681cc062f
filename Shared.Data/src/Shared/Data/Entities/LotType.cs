/*
 * Names lot types by code; FinishedProductId and RawEggId fix two particular rows that code can
 * compare ids against.
 */
namespace Shared.Data.Entities;

public class LotType : BaseDBEntity
{
    public static readonly Guid FinishedProductId = new("76c9f256-0b36-4ba8-9ef0-59a5a8f0bee8");
    /// <summary>
    /// The "hatchery" lot type.
    /// </summary>
    public static readonly Guid RawEggId = new("30ea1fcb-f7ee-459f-8a07-34958dba7ccf");

    public string Code { get; set; } = string.Empty;
}
