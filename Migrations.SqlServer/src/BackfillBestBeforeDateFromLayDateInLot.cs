using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(Shared.Data.DbContexts.AppDbContext))]
    [Migration("20250807141039_BackfillBestBeforeDateFromLayDateInLot")]
    public partial class BackfillBestBeforeDateFromLayDateInLot : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Only NULL best-before dates are filled, so existing values are never overwritten and
            // rerunning changes nothing new. Lots without a LayDate stay NULL. A lot laid on day 1
            // gets day 29.
            migrationBuilder.Sql(@"
                UPDATE Lots
                SET BestBeforeDate = DATEADD(day, 28, LayDate)
                WHERE BestBeforeDate IS NULL
                  AND LayDate IS NOT NULL;
            ");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // No operation: the important values of BestBeforeDate are set only if it is NULL,
            // and in the Up() we also check this. So this is a no operation.
        }
    }
}
