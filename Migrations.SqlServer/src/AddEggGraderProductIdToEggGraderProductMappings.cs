using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using AppDbContext = Shared.Data.DbContexts.AppDbContext;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20250710103040_AddEggGraderProductIdToEggGraderProductMappings")]
    public partial class AddEggGraderProductIdToEggGraderProductMappings : Migration
    {
    }
}
