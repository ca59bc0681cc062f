using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20250730145214_AddPlannedQuantityToProductionRunProduct")]
    public partial class AddPlannedQuantityToProductionRunProduct : Migration
    {
    }
}
