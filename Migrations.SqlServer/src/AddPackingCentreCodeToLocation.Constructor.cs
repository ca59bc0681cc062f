/*
 * Declares an empty public parameterless constructor for this partial Entity Framework Core
 * migration class.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;


namespace Migrations.SqlServer.Data.Migrations;

public partial class AddPackingCentreCodeToLocation : Migration
{
    /// <summary>
    /// The empty body means construction runs only the base Migration constructor.
    /// </summary>
    public AddPackingCentreCodeToLocation()
    { }
}
