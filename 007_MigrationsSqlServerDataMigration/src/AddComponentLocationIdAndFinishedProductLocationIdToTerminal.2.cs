using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations;

/// <inheritdoc />
[DbContext(typeof(AppDbContext))]
[Migration("20250707114542_AddComponentLocationIdAndFinishedProductLocationIdToTerminal")]
public partial class AddComponentLocationIdAndFinishedProductLocationIdToTerminal : Migration
{
}
