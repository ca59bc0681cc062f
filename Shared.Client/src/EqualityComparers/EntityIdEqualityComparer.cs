/*
 * Compares database entities by Id alone, so separate instances with the same Id count as equal.
 */
using Shared.Data.Entities;
using System.Collections.Generic;

namespace Shared.Client.EqualityComparers
{
    public class EntityIdEqualityComparer<T> : IEqualityComparer<T> where T : BaseDBEntity
    {
        public bool Equals(T x, T y)
        {
            var id1 = x?.Id;
            var id2 = y?.Id;

            // If either Id is null, they match only if both are.
            if (id1 == null || id2 == null)
            {
                return id1 == id2;
            }

            return id1.Value.Equals(id2.Value);
        }

        public int GetHashCode(T entity)
        {
            return entity?.Id?.GetHashCode() ?? 0;
        }
    }
}
