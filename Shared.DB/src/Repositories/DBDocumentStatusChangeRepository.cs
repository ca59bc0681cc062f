/*
 * Repository for DocumentStatusChange entities that uses the base entity repository unchanged,
 * adding only the IDocumentStatusChangeRepository interface.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

using Microsoft.EntityFrameworkCore;


namespace Shared.DB.Repositories;
public class DBDocumentStatusChangeRepository : DBBaseEntityRepository<DocumentStatusChange>, IDocumentStatusChangeRepository {
    public DBDocumentStatusChangeRepository(AppDbContext dbContext) : base(dbContext) { }
}
