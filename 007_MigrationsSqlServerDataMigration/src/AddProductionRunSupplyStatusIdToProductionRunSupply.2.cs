using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations;

[DbContext(typeof(AppDbContext))]
[Migration("20250717153938_AddProductionRunSupplyStatusIdToProductionRunSupply")]
public partial class AddProductionRunSupplyStatusIdToProductionRunSupply : Migration
{
    /// <summary>
    /// EF Core creates migrations through a public parameterless constructor, so keep it public and
    /// argument-free.
    /// </summary>
    public AddProductionRunSupplyStatusIdToProductionRunSupply() : base()
    {
    }
}
