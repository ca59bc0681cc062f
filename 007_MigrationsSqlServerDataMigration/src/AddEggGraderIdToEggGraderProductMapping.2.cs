#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Migrations.SqlServer.Data.Migrations
{
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Microsoft.EntityFrameworkCore.Migrations;

    using Shared.Data.DbContexts;

    [DbContext(typeof(AppDbContext))]
    [Migration("20250710121610_AddEggGraderIdToEggGraderProductMapping")]
    public partial class AddEggGraderIdToEggGraderProductMapping : Migration { }
}
