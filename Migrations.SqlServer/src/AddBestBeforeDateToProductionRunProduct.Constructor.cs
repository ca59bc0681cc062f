/*
 * Gives a partial Entity Framework Core migration class an explicit, empty public parameterless
 * constructor.
 */
namespace Migrations.SqlServer.Data.Migrations;

using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

public partial class AddBestBeforeDateToProductionRunProduct : Migration
{
    /// <summary>
    /// Only the base Migration constructor runs, because the body adds no setup of its own.
    /// </summary>
    public AddBestBeforeDateToProductionRunProduct()
    {
    }
}
