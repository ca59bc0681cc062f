/*
 * Adds an empty public parameterless constructor to this partial Entity Framework Core migration
 * class, so only the base Migration constructor runs.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    public partial class UpdateEggProductionSystemNames : Migration
    {
        public UpdateEggProductionSystemNames()
        {
        }
    }
}
