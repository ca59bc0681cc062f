using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20250915105048_RenameLabelFieldsToPalletLabelFieldsInTerminal")]
    public partial class RenameLabelFieldsToPalletLabelFieldsInTerminal : Migration
    {
    }
}
