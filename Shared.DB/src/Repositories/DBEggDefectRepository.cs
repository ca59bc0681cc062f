/*
 * Repository for EggDefect entities that uses the base entity repository unchanged, adding only
 * the IEggDefectRepository interface.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

using System.Linq.Expressions;

using Microsoft.EntityFrameworkCore;


namespace Shared.DB.Repositories;
public class DBEggDefectRepository : DBBaseEntityRepository<EggDefect>, IEggDefectRepository {

    public DBEggDefectRepository(AppDbContext dbContext) : base(dbContext) { }
}
