/*
 * Declares an explicit public parameterless constructor for this EF Core migration, with nullable
 * warnings disabled.
 */
#nullable disable

using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.SqlServer.Data.Migrations;

/// <inheritdoc />
public partial class FixEggGradeCodeSeeds : Migration
{
    /// <summary>
    /// Empty body, so constructing the migration does no setup of its own.
    /// </summary>
    public FixEggGradeCodeSeeds() { }
}
