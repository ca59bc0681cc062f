/*
 * Declares an Entity Framework Core migration with an explicit public parameterless constructor.
 */
namespace Migrations.SqlServer.Data.Migrations;

using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

public partial class AddEggGraderIdToDocument : Migration
{
    /// <summary>
    /// Empty body: construction adds nothing beyond the base Migration constructor.
    /// </summary>
    public AddEggGraderIdToDocument()
    {
    }
}
