#pragma warning disable SKEXP0001, SKEXP0010, SKEXP0020, SKEXP0040, SKEXP0050, SKEXP0052

using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20250722113934_AddEggProductionSystemIdToProductionRunSupply")]
    public partial class AddEggProductionSystemIdToProductionRunSupply : Migration
    {
    }
}
