/*
 * Rolls back a SQL Server schema by dropping tables through Entity Framework Core's
 * MigrationBuilder, which EF Core calls when this migration is reverted. Each DropTable call
 * queues one operation that becomes a DROP TABLE statement, and the statements run in the order
 * written, so the order of the calls is the order of the drops.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    public partial class InitialMigration : Migration
    {
        /// <summary>
        /// Drops every table by name and does nothing else, so any data in those tables is lost.
        /// SQL Server refuses to drop a table that a foreign key constraint still references. Any
        /// referencing table therefore has to come before the table it points to. Moving a call
        /// earlier can make the rollback stop with an error.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Each name must match the stored table name exactly. A name that differs from the
            // database makes that drop fail because no such table is found.
            migrationBuilder.DropTable(
                name: "BOMLines");

            migrationBuilder.DropTable(
                name: "Company");

            migrationBuilder.DropTable(
                name: "DocumentLineAllocations");

            migrationBuilder.DropTable(
                name: "DocumentTypeDocumentStatusMappings");

            migrationBuilder.DropTable(
                name: "EggGraderProductionSystemMappings");

            migrationBuilder.DropTable(
                name: "EggGraderProductMappings");

            migrationBuilder.DropTable(
                name: "ProductEggSizeMappings");

            migrationBuilder.DropTable(
                name: "ProductHandlingUnitTypeMapping");

            migrationBuilder.DropTable(
                name: "ProductionRunProductions");

            migrationBuilder.DropTable(
                name: "ProductionRuns");

            migrationBuilder.DropTable(
                name: "ProductSuppliers");

            migrationBuilder.DropTable(
                name: "Terminals");

            migrationBuilder.DropTable(
                name: "TerminalTemplateScreens");

            migrationBuilder.DropTable(
                name: "VersionInfos");

            // DocumentLines is dropped only after DocumentLineAllocations. This keeps the rule
            // above if allocations reference lines.
            migrationBuilder.DropTable(
                name: "DocumentLines");

            migrationBuilder.DropTable(
                name: "HandlingUnits");

            migrationBuilder.DropTable(
                name: "EggGraders");

            migrationBuilder.DropTable(
                name: "Lots");

            migrationBuilder.DropTable(
                name: "ProductionStates");

            migrationBuilder.DropTable(
                name: "TerminalScreens");

            migrationBuilder.DropTable(
                name: "TerminalTemplates");

            migrationBuilder.DropTable(
                name: "Documents");

            migrationBuilder.DropTable(
                name: "HandlingUnitTypes");

            migrationBuilder.DropTable(
                name: "EggGraderType");

            migrationBuilder.DropTable(
                name: "LotTypes");

            migrationBuilder.DropTable(
                name: "BOMs");

            migrationBuilder.DropTable(
                name: "Customers");

            migrationBuilder.DropTable(
                name: "DocumentStatuses");

            migrationBuilder.DropTable(
                name: "DocumentTypes");

            migrationBuilder.DropTable(
                name: "Drivers");

            migrationBuilder.DropTable(
                name: "Locations");

            migrationBuilder.DropTable(
                name: "Series");

            migrationBuilder.DropTable(
                name: "Suppliers");

            migrationBuilder.DropTable(
                name: "Products");

            migrationBuilder.DropTable(
                name: "Employees");

            migrationBuilder.DropTable(
                name: "Vehicles");

            migrationBuilder.DropTable(
                name: "LocationTypes");

            migrationBuilder.DropTable(
                name: "Countries");

            // "AtivityStatuses" is kept exactly as written because it must match the existing
            // table's name. Changing its spelling would point the drop at a table that does not
            // exist.
            migrationBuilder.DropTable(
                name: "AtivityStatuses");

            migrationBuilder.DropTable(
                name: "EggGrades");

            migrationBuilder.DropTable(
                name: "EggProductionSystems");

            migrationBuilder.DropTable(
                name: "EggSizes");

            migrationBuilder.DropTable(
                name: "ProductCategories");

            migrationBuilder.DropTable(
                name: "ProductTypes");

            migrationBuilder.DropTable(
                name: "UOM");

            migrationBuilder.DropTable(
                name: "Users");

            // UOMCategory is the final drop and comes after UOM. Once this call succeeds, none of
            // the tables named in this method remain.
            migrationBuilder.DropTable(
                name: "UOMCategory");
        }
    }
}
