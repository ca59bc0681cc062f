#pragma warning disable 1591

namespace Migrations.SqlServer.Data.Migrations
{
    [global::Microsoft.EntityFrameworkCore.Infrastructure.DbContextAttribute(typeof(global::Shared.Data.DbContexts.AppDbContext))]
    [global::Microsoft.EntityFrameworkCore.Migrations.MigrationAttribute("20250821144048_RemoveLotFromProductionRun")]
    public partial class RemoveLotFromProductionRun : global::Microsoft.EntityFrameworkCore.Migrations.Migration
    {
    }
}
