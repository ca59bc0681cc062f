namespace Shared.Common;

/// <summary>
/// One page of a paged query, with the page position and the total count.
/// </summary>
public class PaginatedResult<T>
{
    public List<T> Items { get; init; } = new();
    public int TotalPages { get; init; }
    public int CurrentPage { get; init; }
    public int PageSize { get; init; }
    public int TotalItems { get; init; }
}
