/*
 * Repository for ProductionRunStatus entities that uses the base entity repository unchanged,
 * adding only the IProductionRunStatusRepository interface.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

using Microsoft.EntityFrameworkCore;


namespace Shared.DB.Repositories;
public class DBProductionRunStatusRepository : DBBaseEntityRepository<ProductionRunStatus>, IProductionRunStatusRepository {
    public DBProductionRunStatusRepository(AppDbContext dbContext) : base(dbContext) { }
}
