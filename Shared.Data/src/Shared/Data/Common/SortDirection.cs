/*
 * Ascending or descending order, as used by OrderCriterion.
 */
namespace Shared.Data.Common;

public enum SortDirection
{
    Ascending,
    Descending,
}
