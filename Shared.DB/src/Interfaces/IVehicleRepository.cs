/*
 * Extends the base repository for Vehicle with a single, nullable lookup by license plate.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

public interface IVehicleRepository : IBaseEntityRepository<Vehicle>
{
  Task<Vehicle?> FindByLicensePlateAsync(string licensePlate, string[]? includes = null);
}
