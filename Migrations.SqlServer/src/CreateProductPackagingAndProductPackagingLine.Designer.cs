using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    partial class CreateProductPackagingAndProductPackagingLine
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "ProductPackagingLines");

            migrationBuilder.DropTable(
                name: "ProductPackagings");
        }
    }
}
