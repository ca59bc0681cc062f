/*
 * Adds lookup of a Vehicle by license plate to the generic entity service; all other reads and
 * writes, including events and transactions, come from DBBaseEntityService<Vehicle>.
 */
using System;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Shared.Common;
using Shared.Data.Common;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.DB.Services;

public class DBVehicleService : DBBaseEntityService<Vehicle>, IVehicleService
{
    private readonly IVehicleRepository _vehicleRepository;

    public DBVehicleService(
        AppDbContext dbContext,
        IVehicleRepository vehicleRepository,
        IEntityEventStore entityEventStore
    )
        : base(dbContext, vehicleRepository, entityEventStore)
    {
        _vehicleRepository = vehicleRepository;
    }

    /// <summary>
    /// The plate and includes go straight to IVehicleRepository, the same repository instance the
    /// base class uses.
    /// </summary>
    public async Task<Vehicle> FindByLicensePlateAsync(string licensePlate, string[]? includes = null)
    {
        var vehicle = await _vehicleRepository.FindByLicensePlateAsync(licensePlate, includes);
        return vehicle;
    }
}
