using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    [Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(Shared.Data.DbContexts.AppDbContext))]
    [Migration("20250509045604_AddHasQualityControlToProduct")]
    public partial class AddHasQualityControlToProduct : Migration
    {
    }
}
