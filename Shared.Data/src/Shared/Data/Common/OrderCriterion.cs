/*
 * Pairs a sort key expression with a direction; the key is typed object so criteria with different
 * key types fit in one list.
 */
using System.Linq.Expressions;

namespace Shared.Data.Common;

public class OrderCriterion<T>
{
    public OrderCriterion(Expression<Func<T, object>> keySelector, SortDirection direction)
    {
        KeySelector = keySelector;
        Direction = direction;
    }

    public Expression<Func<T, object>> KeySelector { get; }
    public SortDirection Direction { get; }
}
