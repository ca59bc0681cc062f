using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20250806152544_ChangeCodeMaxLengthTo10InLocation")]
    public partial class ChangeCodeMaxLengthTo10InLocation : Migration
    {
    }
}
