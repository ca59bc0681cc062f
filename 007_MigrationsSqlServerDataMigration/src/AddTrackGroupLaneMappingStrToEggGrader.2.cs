using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    [Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(AppDbContext))]
    [Migration("20250804094759_AddTrackGroupLaneMappingStrToEggGrader")]
    public partial class AddTrackGroupLaneMappingStrToEggGrader : Migration
    {
    }
}
