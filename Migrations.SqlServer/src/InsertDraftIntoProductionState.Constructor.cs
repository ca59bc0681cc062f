/*
 * Declares an EF Core migration class with an explicit, empty public constructor.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Metadata;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations;

public partial class InsertDraftIntoProductionState : Migration
{
    /// <summary>
    /// EF Core creates migrations by reflection, so keep this constructor public and parameterless.
    /// </summary>
    public InsertDraftIntoProductionState() { }
}
