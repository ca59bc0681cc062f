/*
 * Entity Framework Core migration that sets every product's stock tracking type from its product
 * type code, giving the three listed egg codes one tracking type id and any other code a second.
 */
#nullable disable

using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20250506111018_UpdateProductsStockTrackingType")]
    public partial class UpdateProductsStockTrackingType : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The correlated subquery runs once per product row; a product whose ProductTypeId
            // matches no ProductTypes row gets NULL, because a scalar subquery with no row yields
            // NULL.
            migrationBuilder.Sql(@"
            UPDATE Products
            SET StockTrackingTypeId = (
                SELECT 
                    CASE 
                        WHEN ProductTypes.Code in ('rawegg', 'gradedegg', 'packagedegg') THEN '7F162576-0291-499B-B893-C90D45C52B16'
                        ELSE 'B850AB42-E99C-4A5B-B5A5-6B9D330D085B'
                    END
                FROM ProductTypes
                WHERE ProductTypes.Id = Products.ProductTypeId
            )
        ");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }
    }
}
