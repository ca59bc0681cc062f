#nullable disable

using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;
using Microsoft.EntityFrameworkCore.Infrastructure;

namespace Migrations.SqlServer.Data.Migrations;

/// <inheritdoc />
[DbContext(typeof(AppDbContext))]
[Migration("20250728100943_AddBestBeforeDateToLot")]
public partial class AddBestBeforeDateToLot : Microsoft.EntityFrameworkCore.Migrations.Migration
{
}
