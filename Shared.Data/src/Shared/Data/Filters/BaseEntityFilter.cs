/*
 * Empty base type from which the carrier, customer and egg producer filters derive.
 */
namespace Shared.Data.Filters;

public class BaseEntityFilter
{

}
