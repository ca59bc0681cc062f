/*
 * An Entity Framework Core migration that copies each product's EggProductionSystemId onto the
 * lots that reference it, but only for lots that have none yet and carry an egg producer code.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.SqlServer.Data.Migrations;

[DbContext(typeof(Shared.Data.DbContexts.AppDbContext))]
[Migration("20250808110037_BackfillEggProductionSystemIdFromProductInLot")]
public partial class BackfillEggProductionSystemIdFromProductInLot : Migration
{
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // The IS NULL filter leaves lots that already have a value untouched, so a second run
        // changes nothing. The inner join already skips lots with no matching product.
        migrationBuilder.Sql(@"
                UPDATE Lots
                SET EggProductionSystemId = Products.EggProductionSystemId
                FROM Lots
                INNER JOIN Products ON Products.Id = Lots.ProductId
                WHERE Lots.EggProductionSystemId IS NULL
                  AND Lots.EggProducerCode IS NOT NULL
                  AND Products.EggProductionSystemId IS NOT NULL       
                  AND Lots.ProductId IS NOT NULL;
            ");
    }

    /// <summary>
    /// Down is empty, so rolling back leaves the copied values in the Lots table.
    /// </summary>
    protected override void Down(MigrationBuilder migrationBuilder)
    {
    }
}
