#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Migrations.SqlServer.Data.Migrations
{
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Microsoft.EntityFrameworkCore.Migrations;

    using Shared.Data.DbContexts;

    [DbContext(typeof(AppDbContext))]
    [Migration("20250812102115_RenameProductionLotToProductionLotCodeInDocument")]
    public partial class RenameProductionLotToProductionLotCodeInDocument : Migration
    {
    }
}
