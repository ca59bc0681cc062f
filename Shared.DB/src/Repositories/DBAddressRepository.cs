/*
 * Address repository that adds nothing to the base entity repository beyond setting an empty list
 * of search fields.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

using System.Linq.Expressions;

using Microsoft.EntityFrameworkCore;


namespace Shared.DB.Repositories;
public class DBAddressRepository : DBBaseEntityRepository<Address>, IAddressRepository {

    public DBAddressRepository(AppDbContext dbContext) : base(dbContext) {
        SearchFields = [ ];
    }


}
