namespace Migrations.SqlServer.Data.Migrations;

using Shared.Data.DbContexts;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

[DbContext(typeof(AppDbContext))]
[Migration("20250701153004_AddHasAccumulatorToEggGrader")]
public partial class AddHasAccumulatorToEggGrader : Migration
{
}
