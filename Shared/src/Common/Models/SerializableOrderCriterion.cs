/*
 * Converts an OrderCriterion<T> key selector into a dotted property path plus a direction, and
 * back. FromOrderCriterion walks the member chain of the lambda. ToOrderCriterion rebuilds a boxed
 * Func<T, object> lambda from that path.
 */
using System.Linq.Expressions;
using Shared.Data.Common;

namespace Shared.Common;

/// <summary>
/// An OrderCriterion that can cross the hub: the key selector travels as a property path.
/// </summary>
public class SerializableOrderCriterion
{
    public string PropertyPath { get; set; } = string.Empty;
    public SortDirection Direction { get; set; }

    public static SerializableOrderCriterion FromOrderCriterion<T>(OrderCriterion<T> criterion)
    {
        Expression body = criterion.KeySelector.Body;
        // A Func<T, object> selector over a value-type member, such as x => x.Date, arrives
        // wrapped in a Convert node. Unwrapping it exposes the member access underneath.
        if (body is UnaryExpression { NodeType: ExpressionType.Convert } convert)
            body = convert.Operand;

        var names = new Stack<string>();
        // The walk runs from the outermost member inward, so the stack reverses it. For x =>
        // x.Product.Name, "Name" is pushed first, then "Product", and the join gives
        // "Product.Name". The loop stops at the parameter.
        while (body is MemberExpression member)
        {
            names.Push(member.Member.Name);
            body = member.Expression!;
        }

        return new SerializableOrderCriterion { PropertyPath = string.Join('.', names), Direction = criterion.Direction };
    }

    public static OrderCriterion<T> ToOrderCriterion<T>(SerializableOrderCriterion criterion)
    {
        var parameter = Expression.Parameter(typeof(T), "x");
        // Each segment becomes a property or field access on the previous expression, starting
        // from x. A name that T does not have makes Expression.PropertyOrField throw.
        Expression body = criterion.PropertyPath.Split('.').Aggregate((Expression)parameter, Expression.PropertyOrField);
        var keySelector = Expression.Lambda<Func<T, object>>(Expression.Convert(body, typeof(object)), parameter);
        return new OrderCriterion<T>(keySelector, criterion.Direction);
    }
}
