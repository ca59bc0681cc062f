using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20250828132028_InsertProductionConfirmationIntoTerminalScreen")]
    public partial class InsertProductionConfirmationIntoTerminalScreen : Migration
    {
    }
}
