/*
 * Declares an Entity Framework Core migration class whose parameterless public constructor does
 * nothing beyond the implicit base call.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    public partial class CreateProductionRunSupplyStatus : Migration
    {
        public CreateProductionRunSupplyStatus()
        {
        }
    }
}
