#nullable disable
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;


namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20250808110037_BackfillEggProductionSystemIdFromProductInLot")]
    public partial class BackfillEggProductionSystemIdFromProductInLot : Migration
    {
    }
}
