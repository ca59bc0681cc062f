#nullable disable

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Migrations.Operations.Builders;

namespace Migrations.SqlServer.Data.Migrations;

/// <inheritdoc />
[DbContext(typeof(Shared.Data.DbContexts.AppDbContext))]
[Migration("20250901161431_UpdateECAllowEditOnDocumentTypeDocumentStatusMapping")]
public partial class UpdateECAllowEditOnDocumentTypeDocumentStatusMapping : Migration
{
}
