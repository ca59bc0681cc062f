using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations;

[DbContext(typeof(AppDbContext))]
[Migration("20250812160459_AddSequenceNumberToLot")]
public partial class AddSequenceNumberToLot : Migration
{
}
