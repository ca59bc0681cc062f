/*
 * Data-only migration that rewrites StockMovementType on packaging material allocations from their
 * linked document's type code, with no schema change and no downgrade step.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20250530040018_UpdatePackagingMaterialAllocationStockMovementType")]
    public partial class UpdatePackagingMaterialAllocationStockMovementType : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The INNER JOIN leaves allocations without a matching document untouched; joined rows
            // get 'Transfer' for document type 'GT' and 'UsePackaging' otherwise, so rerunning
            // yields the same values.
            migrationBuilder.Sql(@"
                UPDATE p
                SET p.StockMovementType = 
                    CASE 
                        WHEN d.DocumentTypeCode = 'GT' THEN 'Transfer'
                        ELSE 'UsePackaging'
                    END
                FROM PackagingMaterialAllocations p
                INNER JOIN Documents d ON p.DocumentId = d.Id
            ");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Không cần downgrade cho migration này
            // Giữ nguyên dữ liệu dưới dạng enum mới
        }
    }
}
