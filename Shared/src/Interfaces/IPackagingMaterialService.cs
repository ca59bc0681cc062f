/*
 * Declares one async query that takes a PackSpecProduct, a decimal quantity and a location Guid,
 * and returns a PackagingMaterialStockModel list.
 */
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.Models;
using Shared.Interfaces;
namespace Shared.Interfaces
{
    public interface IPackagingMaterialService
    {
        Task<List<PackagingMaterialStockModel>> GetPackagingMaterialStockAsync(PackSpecProduct packSpecProduct, decimal quantity, Guid locationId);
    }
}
