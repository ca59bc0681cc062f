#nullable disable

namespace Migrations.SqlServer.Data.Migrations;

[Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(Shared.Data.DbContexts.AppDbContext))]
[Microsoft.EntityFrameworkCore.Migrations.Migration("20250910141917_AddBestBeforeDateToProductionBatch")]
public partial class AddBestBeforeDateToProductionBatch : Microsoft.EntityFrameworkCore.Migrations.Migration
{
}
