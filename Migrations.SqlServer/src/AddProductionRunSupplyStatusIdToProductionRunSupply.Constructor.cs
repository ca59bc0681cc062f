/*
 * Declares an explicit parameterless constructor for one part of a partial Entity Framework Core
 * migration class.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations;

public partial class AddProductionRunSupplyStatusIdToProductionRunSupply : Migration
{
    /// <summary>
    /// EF Core creates migrations through a parameterless constructor, so this one should stay
    /// public.
    /// </summary>
    public AddProductionRunSupplyStatusIdToProductionRunSupply() : base()
    {
    }
}
