#pragma warning disable CS8785

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations;

[DbContext(typeof (AppDbContext))]
[Migration(
    "20251007084641_AddAltReferenceToProductAndProductPackaging")]
public partial class AddAltReferenceToProductAndProductPackaging : Migration
{
}
