/*
 * Moves a fixed list of quantity, factor and weight columns on SQL Server between float and
 * NUMERIC(18,6), and rewrites the four EggSizes seed rows to match the column type. Up changes
 * every column first and only then runs the UpdateData calls, so the seed weights go into columns
 * that already hold exact decimals. Down follows the same order with the types swapped. Each
 * AlterColumn gives both the new shape and the old* shape, and EF Core turns each call into one
 * ALTER COLUMN statement. For that reason the column lists in Up and Down must stay in step, with
 * the same nullability on both sides.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    public partial class ChangeDoublesToDecimals : Migration
    {
        /// <summary>
        /// Written as the exact inverse of Down: every column that Down turns back into float
        /// becomes NUMERIC(18,6) with the same nullability, then the EggSizes seed weights are
        /// written again as decimals.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Converting float to NUMERIC(18,6) rounds every stored value to six decimal places. A
            // factor of 0.0000004 becomes 0.000000 and 1/3 becomes 0.333333. A value of 10^12 or
            // more does not fit the twelve integer digits, and this ALTER then fails with an
            // arithmetic overflow.
            migrationBuilder.AlterColumn<decimal>(
                name: "Factor",
                table: "UOM",
                type: "NUMERIC(18,6)",
                precision: 18,
                scale: 6,
                nullable: false,
                oldClrType: typeof(double),
                oldType: "float");

            // Only the type changes here; nullable stays false as it was. A stored 12.0 becomes
            // 12.000000, and a stored 0.1 becomes exactly 0.100000 because its small binary error
            // falls below the sixth decimal place.
            migrationBuilder.AlterColumn<decimal>(
                name: "Quantity",
                table: "ProductPackagings",
                type: "NUMERIC(18,6)",
                precision: 18,
                scale: 6,
                nullable: false,
                oldClrType: typeof(double),
                oldType: "float");

            // Line quantities are rounded one by one, separately from their ProductPackagings
            // header. Lines of 1.4999999 and 1.5000004 both become 1.500000, so the lines still
            // sum to 3.000000 after rounding.
            migrationBuilder.AlterColumn<decimal>(
                name: "Quantity",
                table: "ProductPackagingLines",
                type: "NUMERIC(18,6)",
                precision: 18,
                scale: 6,
                nullable: false,
                oldClrType: typeof(double),
                oldType: "float");

            // Any value in this column at or above 10^12 has no NUMERIC(18,6) form. SQL Server
            // reports an overflow for that statement rather than cutting the value down.
            migrationBuilder.AlterColumn<decimal>(
                name: "Quantity",
                table: "ProductionRunSupplies",
                type: "NUMERIC(18,6)",
                precision: 18,
                scale: 6,
                nullable: false,
                oldClrType: typeof(double),
                oldType: "float");

            // Once both columns of ProductionRunProducts are NUMERIC, planned and produced amounts
            // compare in exact decimal arithmetic: in SQL, 0.1 + 0.2 then equals 0.3.
            migrationBuilder.AlterColumn<decimal>(
                name: "Quantity",
                table: "ProductionRunProducts",
                type: "NUMERIC(18,6)",
                precision: 18,
                scale: 6,
                nullable: false,
                oldClrType: typeof(double),
                oldType: "float");

            // PlannedQuantity already rejects NULL, so the conversion needs no default value.
            // Every row has a number to convert.
            migrationBuilder.AlterColumn<decimal>(
                name: "PlannedQuantity",
                table: "ProductionRunProducts",
                type: "NUMERIC(18,6)",
                precision: 18,
                scale: 6,
                nullable: false,
                oldClrType: typeof(double),
                oldType: "float");

            migrationBuilder.AlterColumn<decimal>(
                name: "Quantity",
                table: "ProductHandlingUnitTypeMapping",
                type: "NUMERIC(18,6)",
                precision: 18,
                scale: 6,
                nullable: false,
                oldClrType: typeof(double),
                oldType: "float");

            // Once this column is decimal, a TotalQuantity of 0.300000 equals the decimal sum of
            // quantities 0.100000 and 0.200000. Any float noise stored earlier beyond the sixth
            // place is rounded away here.
            migrationBuilder.AlterColumn<decimal>(
                name: "TotalQuantity",
                table: "PackSpecProducts",
                type: "NUMERIC(18,6)",
                precision: 18,
                scale: 6,
                nullable: false,
                oldClrType: typeof(double),
                oldType: "float");

            // Each call changes one column, so converting Quantity after TotalQuantity on the same
            // table does not change either result.
            migrationBuilder.AlterColumn<decimal>(
                name: "Quantity",
                table: "PackSpecProducts",
                type: "NUMERIC(18,6)",
                precision: 18,
                scale: 6,
                nullable: false,
                oldClrType: typeof(double),
                oldType: "float");

            // A separator count of zero converts to exactly 0.000000. A row without separators
            // therefore stays distinguishable from any row with a positive count.
            migrationBuilder.AlterColumn<decimal>(
                name: "SeparatorQuantityPerLayer",
                table: "PackSpecMaterials",
                type: "NUMERIC(18,6)",
                precision: 18,
                scale: 6,
                nullable: false,
                oldClrType: typeof(double),
                oldType: "float");

            // QuantityPerLayer is rounded on its own, so a float of 7.9999999 becomes 8.000000
            // regardless of the other PackSpecMaterials columns.
            migrationBuilder.AlterColumn<decimal>(
                name: "QuantityPerLayer",
                table: "PackSpecMaterials",
                type: "NUMERIC(18,6)",
                precision: 18,
                scale: 6,
                nullable: false,
                oldClrType: typeof(double),
                oldType: "float");

            // This is the last of the three PackSpecMaterials columns. All of them are NOT NULL
            // both before and after the change.
            migrationBuilder.AlterColumn<decimal>(
                name: "Quantity",
                table: "PackSpecMaterials",
                type: "NUMERIC(18,6)",
                precision: 18,
                scale: 6,
                nullable: false,
                oldClrType: typeof(double),
                oldType: "float");

            // UOMFactor, Quantity and BaseQuantity are rounded one by one. Take a row with
            // Quantity 2, UOMFactor 0.333333333 and BaseQuantity 0.666666666: it becomes 2.000000,
            // 0.333333 and 0.666667. Quantity times UOMFactor is then 0.666666, which is one unit
            // off BaseQuantity in the last digit.
            migrationBuilder.AlterColumn<decimal>(
                name: "UOMFactor",
                table: "PackagingMaterialAllocations",
                type: "NUMERIC(18,6)",
                precision: 18,
                scale: 6,
                nullable: false,
                oldClrType: typeof(double),
                oldType: "float");

            // Whole-number quantities such as 24 convert to 24.000000 with no loss.
            migrationBuilder.AlterColumn<decimal>(
                name: "Quantity",
                table: "PackagingMaterialAllocations",
                type: "NUMERIC(18,6)",
                precision: 18,
                scale: 6,
                nullable: false,
                oldClrType: typeof(double),
                oldType: "float");

            // BaseQuantity is rounded independently and not recomputed from Quantity and
            // UOMFactor.
            migrationBuilder.AlterColumn<decimal>(
                name: "BaseQuantity",
                table: "PackagingMaterialAllocations",
                type: "NUMERIC(18,6)",
                precision: 18,
                scale: 6,
                nullable: false,
                oldClrType: typeof(double),
                oldType: "float");

            // HandlingUnitProducts has the same factor, quantity and base-quantity trio as
            // PackagingMaterialAllocations. The same per-column rounding applies to each.
            migrationBuilder.AlterColumn<decimal>(
                name: "UOMFactor",
                table: "HandlingUnitProducts",
                type: "NUMERIC(18,6)",
                precision: 18,
                scale: 6,
                nullable: false,
                oldClrType: typeof(double),
                oldType: "float");

            // Quantity keeps nullable false, so every existing row converts to a number.
            migrationBuilder.AlterColumn<decimal>(
                name: "Quantity",
                table: "HandlingUnitProducts",
                type: "NUMERIC(18,6)",
                precision: 18,
                scale: 6,
                nullable: false,
                oldClrType: typeof(double),
                oldType: "float");

            // This completes the HandlingUnitProducts trio. A BaseQuantity written as float
            // 0.1666666666 becomes 0.166667.
            migrationBuilder.AlterColumn<decimal>(
                name: "BaseQuantity",
                table: "HandlingUnitProducts",
                type: "NUMERIC(18,6)",
                precision: 18,
                scale: 6,
                nullable: false,
                oldClrType: typeof(double),
                oldType: "float");

            // MinWeight changes before the seed updates at the end of Up, so those updates write
            // into a decimal column. A float 53 becomes exactly 53.000000.
            migrationBuilder.AlterColumn<decimal>(
                name: "MinWeight",
                table: "EggSizes",
                type: "NUMERIC(18,6)",
                precision: 18,
                scale: 6,
                nullable: false,
                oldClrType: typeof(double),
                oldType: "float");

            // MaxWeight is the only EggSizes column that allows NULL. Both nullable and
            // oldNullable are true, so NULL stays allowed for the open-ended top class written
            // further down.
            migrationBuilder.AlterColumn<decimal>(
                name: "MaxWeight",
                table: "EggSizes",
                type: "NUMERIC(18,6)",
                precision: 18,
                scale: 6,
                nullable: true,
                oldClrType: typeof(double),
                oldType: "float",
                oldNullable: true);

            // The Documents quantities start here. TotalQuantity, QuantityProduced and
            // QuantityPlanned are all NOT NULL before and after.
            migrationBuilder.AlterColumn<decimal>(
                name: "TotalQuantity",
                table: "Documents",
                type: "NUMERIC(18,6)",
                precision: 18,
                scale: 6,
                nullable: false,
                oldClrType: typeof(double),
                oldType: "float");

            // QuantityProduced becomes exact, so summing many produced amounts in SQL no longer
            // builds up binary rounding drift.
            migrationBuilder.AlterColumn<decimal>(
                name: "QuantityProduced",
                table: "Documents",
                type: "NUMERIC(18,6)",
                precision: 18,
                scale: 6,
                nullable: false,
                oldClrType: typeof(double),
                oldType: "float");

            // QuantityPlanned follows QuantityProduced, so both sides of a planned-versus-produced
            // comparison end as NUMERIC(18,6).
            migrationBuilder.AlterColumn<decimal>(
                name: "QuantityPlanned",
                table: "Documents",
                type: "NUMERIC(18,6)",
                precision: 18,
                scale: 6,
                nullable: false,
                oldClrType: typeof(double),
                oldType: "float");

            // Both nullable and oldNullable are true, so existing NULLs stay NULL, while rows with
            // a value are rounded to six places like the others.
            migrationBuilder.AlterColumn<decimal>(
                name: "ProductionQuantity",
                table: "Documents",
                type: "NUMERIC(18,6)",
                precision: 18,
                scale: 6,
                nullable: true,
                oldClrType: typeof(double),
                oldType: "float",
                oldNullable: true);

            // The five DocumentLines columns are converted one by one. UOMFactor goes first, and
            // the order has no effect on the values.
            migrationBuilder.AlterColumn<decimal>(
                name: "UOMFactor",
                table: "DocumentLines",
                type: "NUMERIC(18,6)",
                precision: 18,
                scale: 6,
                nullable: false,
                oldClrType: typeof(double),
                oldType: "float");

            // Quantity is rounded on its own. A float of 9.9999999999 becomes 10.000000.
            migrationBuilder.AlterColumn<decimal>(
                name: "Quantity",
                table: "DocumentLines",
                type: "NUMERIC(18,6)",
                precision: 18,
                scale: 6,
                nullable: false,
                oldClrType: typeof(double),
                oldType: "float");

            // OrderedQuantity and OrderedBaseQuantity form their own pair beside Quantity and
            // BaseQuantity. All four are rounded separately.
            migrationBuilder.AlterColumn<decimal>(
                name: "OrderedQuantity",
                table: "DocumentLines",
                type: "NUMERIC(18,6)",
                precision: 18,
                scale: 6,
                nullable: false,
                oldClrType: typeof(double),
                oldType: "float");

            // OrderedBaseQuantity is not recomputed from OrderedQuantity and UOMFactor. It keeps
            // its own rounded value.
            migrationBuilder.AlterColumn<decimal>(
                name: "OrderedBaseQuantity",
                table: "DocumentLines",
                type: "NUMERIC(18,6)",
                precision: 18,
                scale: 6,
                nullable: false,
                oldClrType: typeof(double),
                oldType: "float");

            // This is the last DocumentLines column. All five are NOT NULL on both sides of the
            // change.
            migrationBuilder.AlterColumn<decimal>(
                name: "BaseQuantity",
                table: "DocumentLines",
                type: "NUMERIC(18,6)",
                precision: 18,
                scale: 6,
                nullable: false,
                oldClrType: typeof(double),
                oldType: "float");

            // The allocation trio mirrors its DocumentLines parent, so parent and child amounts
            // end on the same decimal type.
            migrationBuilder.AlterColumn<decimal>(
                name: "UOMFactor",
                table: "DocumentLineAllocations",
                type: "NUMERIC(18,6)",
                precision: 18,
                scale: 6,
                nullable: false,
                oldClrType: typeof(double),
                oldType: "float");

            // Allocation quantities become exact. Three allocations of 0.100000 sum to exactly
            // 0.300000 in SQL.
            migrationBuilder.AlterColumn<decimal>(
                name: "Quantity",
                table: "DocumentLineAllocations",
                type: "NUMERIC(18,6)",
                precision: 18,
                scale: 6,
                nullable: false,
                oldClrType: typeof(double),
                oldType: "float");

            // BaseQuantity of allocations is rounded on its own, like every other column here.
            migrationBuilder.AlterColumn<decimal>(
                name: "BaseQuantity",
                table: "DocumentLineAllocations",
                type: "NUMERIC(18,6)",
                precision: 18,
                scale: 6,
                nullable: false,
                oldClrType: typeof(double),
                oldType: "float");

            // This is the last column change in Up. All AlterColumn calls come before the seed
            // updates, so EggSizes is already decimal when they run.
            migrationBuilder.AlterColumn<decimal>(
                name: "ProductQuantity",
                table: "BOMLines",
                type: "NUMERIC(18,6)",
                precision: 18,
                scale: 6,
                nullable: false,
                oldClrType: typeof(double),
                oldType: "float");

            // The m suffix makes these C# decimal literals, which match the NUMERIC(18,6) column.
            // 63m and 53m are stored as 63.000000 and 53.000000. The UPDATE matches on Id alone,
            // so if no row has this Id, no row changes.
            migrationBuilder.UpdateData(
                table: "EggSizes",
                keyColumn: "Id",
                keyValue: new Guid("09c7dd48-541f-4172-b4b9-d6a42c5b5f0b"),
                columns: new[] { "MaxWeight", "MinWeight" },
                values: new object[] { 63m, 53m });

            // A MinWeight of 0m gives the lowest class a lower bound of zero, because MinWeight
            // cannot hold NULL.
            migrationBuilder.UpdateData(
                table: "EggSizes",
                keyColumn: "Id",
                keyValue: new Guid("3b977cc0-9196-4b79-91f7-bf2ddf70b290"),
                columns: new[] { "MaxWeight", "MinWeight" },
                values: new object[] { 53m, 0m });

            // Writing null into MaxWeight works only because the MaxWeight alter above kept the
            // column nullable. 73m is the lower bound of this open-ended class.
            migrationBuilder.UpdateData(
                table: "EggSizes",
                keyColumn: "Id",
                keyValue: new Guid("50022f69-ad05-428a-8db4-7a474164bbf0"),
                columns: new[] { "MaxWeight", "MinWeight" },
                values: new object[] { null, 73m });

            // The bounds 63m to 73m join the 53–63 row below and the open row above, so each upper
            // bound equals the next class's lower bound.
            migrationBuilder.UpdateData(
                table: "EggSizes",
                keyColumn: "Id",
                keyValue: new Guid("d617c125-032b-4c5e-b25d-15ed69346c68"),
                columns: new[] { "MaxWeight", "MinWeight" },
                values: new object[] { 73m, 63m });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down reverses every NUMERIC(18,6) column back to float. NUMERIC(18,6) holds at most
            // 12 integer digits and exactly 6 fractional digits, so every stored value fits in
            // float's range. Float is binary and approximate, though: a value such as 0.1 comes
            // back as the nearest double, not exactly 0.1. Sums or equality checks that held on
            // the decimal data can differ by tiny amounts after rollback. The old* arguments
            // describe the current decimal column, and they must match what Up created so the
            // provider can build the ALTER COLUMN statement.
            migrationBuilder.AlterColumn<double>(
                name: "Factor",
                table: "UOM",
                type: "float",
                nullable: false,
                oldClrType: typeof(decimal),
                oldType: "NUMERIC(18,6)",
                oldPrecision: 18,
                oldScale: 6);

            // A stored 12.500000 comes back as exactly 12.5 because halves have an exact binary
            // form. A stored 12.300000 comes back as the nearest double, slightly off 12.3.
            migrationBuilder.AlterColumn<double>(
                name: "Quantity",
                table: "ProductPackagings",
                type: "float",
                nullable: false,
                oldClrType: typeof(decimal),
                oldType: "NUMERIC(18,6)",
                oldPrecision: 18,
                oldScale: 6);

            // Lines and their ProductPackagings header are converted in separate statements but
            // end on the same float type, so their amounts stay comparable after rollback.
            migrationBuilder.AlterColumn<double>(
                name: "Quantity",
                table: "ProductPackagingLines",
                type: "float",
                nullable: false,
                oldClrType: typeof(decimal),
                oldType: "NUMERIC(18,6)",
                oldPrecision: 18,
                oldScale: 6);

            // Unlike Up, this direction cannot overflow. The largest possible value,
            // 999999999999.999999, comes back as exactly 1000000000000, because doubles near 10^12
            // are spaced about 0.000122 apart.
            migrationBuilder.AlterColumn<double>(
                name: "Quantity",
                table: "ProductionRunSupplies",
                type: "float",
                nullable: false,
                oldClrType: typeof(decimal),
                oldType: "NUMERIC(18,6)",
                oldPrecision: 18,
                oldScale: 6);

            // Values with more than about 15 significant digits lose their last digits in a
            // double. For example, 123456789012.345678 comes back as roughly 123456789012.34568.
            migrationBuilder.AlterColumn<double>(
                name: "Quantity",
                table: "ProductionRunProducts",
                type: "float",
                nullable: false,
                oldClrType: typeof(decimal),
                oldType: "NUMERIC(18,6)",
                oldPrecision: 18,
                oldScale: 6);

            // PlannedQuantity and Quantity on the same row both become float, so comparisons
            // between planned and produced amounts return to approximate arithmetic.
            migrationBuilder.AlterColumn<double>(
                name: "PlannedQuantity",
                table: "ProductionRunProducts",
                type: "float",
                nullable: false,
                oldClrType: typeof(decimal),
                oldType: "NUMERIC(18,6)",
                oldPrecision: 18,
                oldScale: 6);

            // This is the only ProductHandlingUnitTypeMapping column changed. The table name is
            // singular and must match the existing table exactly.
            migrationBuilder.AlterColumn<double>(
                name: "Quantity",
                table: "ProductHandlingUnitTypeMapping",
                type: "float",
                nullable: false,
                oldClrType: typeof(decimal),
                oldType: "NUMERIC(18,6)",
                oldPrecision: 18,
                oldScale: 6);

            // TotalQuantity and Quantity on PackSpecProducts are converted separately. After
            // rollback, any total derived from the quantities may differ from their float sum by
            // rounding.
            migrationBuilder.AlterColumn<double>(
                name: "TotalQuantity",
                table: "PackSpecProducts",
                type: "float",
                nullable: false,
                oldClrType: typeof(decimal),
                oldType: "NUMERIC(18,6)",
                oldPrecision: 18,
                oldScale: 6);

            // Quantity follows TotalQuantity on the same table. Each statement changes one column,
            // so their order does not affect the data.
            migrationBuilder.AlterColumn<double>(
                name: "Quantity",
                table: "PackSpecProducts",
                type: "float",
                nullable: false,
                oldClrType: typeof(decimal),
                oldType: "NUMERIC(18,6)",
                oldPrecision: 18,
                oldScale: 6);

            // Per-layer quantities are non-nullable. A zero value converts to exactly 0.0, so it
            // remains distinguishable from any positive count.
            migrationBuilder.AlterColumn<double>(
                name: "SeparatorQuantityPerLayer",
                table: "PackSpecMaterials",
                type: "float",
                nullable: false,
                oldClrType: typeof(decimal),
                oldType: "NUMERIC(18,6)",
                oldPrecision: 18,
                oldScale: 6);

            // QuantityPerLayer sits between the separator column and Quantity. The order among the
            // three PackSpecMaterials columns has no effect on their values.
            migrationBuilder.AlterColumn<double>(
                name: "QuantityPerLayer",
                table: "PackSpecMaterials",
                type: "float",
                nullable: false,
                oldClrType: typeof(decimal),
                oldType: "NUMERIC(18,6)",
                oldPrecision: 18,
                oldScale: 6);

            // After this call all three PackSpecMaterials quantities hold doubles under the same
            // approximation rules.
            migrationBuilder.AlterColumn<double>(
                name: "Quantity",
                table: "PackSpecMaterials",
                type: "float",
                nullable: false,
                oldClrType: typeof(decimal),
                oldType: "NUMERIC(18,6)",
                oldPrecision: 18,
                oldScale: 6);

            // UOMFactor is converted alongside Quantity and BaseQuantity in this table. All three
            // lose decimal exactness together, so relations between them may no longer hold to the
            // last digit after rollback.
            migrationBuilder.AlterColumn<double>(
                name: "UOMFactor",
                table: "PackagingMaterialAllocations",
                type: "float",
                nullable: false,
                oldClrType: typeof(decimal),
                oldType: "NUMERIC(18,6)",
                oldPrecision: 18,
                oldScale: 6);

            // A Quantity of 2.000000 returns as exactly 2.0, since every integer up to 2^53 is
            // exact in a double.
            migrationBuilder.AlterColumn<double>(
                name: "Quantity",
                table: "PackagingMaterialAllocations",
                type: "float",
                nullable: false,
                oldClrType: typeof(decimal),
                oldType: "NUMERIC(18,6)",
                oldPrecision: 18,
                oldScale: 6);

            // BaseQuantity closes this group. A stored 0.666667 comes back as the nearest double;
            // it is not re-derived from Quantity and UOMFactor.
            migrationBuilder.AlterColumn<double>(
                name: "BaseQuantity",
                table: "PackagingMaterialAllocations",
                type: "float",
                nullable: false,
                oldClrType: typeof(decimal),
                oldType: "NUMERIC(18,6)",
                oldPrecision: 18,
                oldScale: 6);

            // Same three-column group as in PackagingMaterialAllocations. Keep the group together
            // if columns are added or removed.
            migrationBuilder.AlterColumn<double>(
                name: "UOMFactor",
                table: "HandlingUnitProducts",
                type: "float",
                nullable: false,
                oldClrType: typeof(decimal),
                oldType: "NUMERIC(18,6)",
                oldPrecision: 18,
                oldScale: 6);

            // Quantity keeps nullable false, so no NULL can appear in the converted column.
            migrationBuilder.AlterColumn<double>(
                name: "Quantity",
                table: "HandlingUnitProducts",
                type: "float",
                nullable: false,
                oldClrType: typeof(decimal),
                oldType: "NUMERIC(18,6)",
                oldPrecision: 18,
                oldScale: 6);

            // This is the last column of the HandlingUnitProducts trio. Whole numbers return
            // exactly, and fractions return as their nearest doubles.
            migrationBuilder.AlterColumn<double>(
                name: "BaseQuantity",
                table: "HandlingUnitProducts",
                type: "float",
                nullable: false,
                oldClrType: typeof(decimal),
                oldType: "NUMERIC(18,6)",
                oldPrecision: 18,
                oldScale: 6);

            // MinWeight and MaxWeight are altered before the UpdateData calls below, which rely on
            // the float type being in place.
            migrationBuilder.AlterColumn<double>(
                name: "MinWeight",
                table: "EggSizes",
                type: "float",
                nullable: false,
                oldClrType: typeof(decimal),
                oldType: "NUMERIC(18,6)",
                oldPrecision: 18,
                oldScale: 6);

            // MaxWeight stays nullable on both sides, so oldNullable is given. Dropping
            // nullability here would fail on the open-ended top size class, whose MaxWeight is
            // null.
            migrationBuilder.AlterColumn<double>(
                name: "MaxWeight",
                table: "EggSizes",
                type: "float",
                nullable: true,
                oldClrType: typeof(decimal),
                oldType: "NUMERIC(18,6)",
                oldPrecision: 18,
                oldScale: 6,
                oldNullable: true);

            // TotalQuantity, QuantityProduced and QuantityPlanned stay NOT NULL through this
            // change. Only ProductionQuantity below is nullable.
            migrationBuilder.AlterColumn<double>(
                name: "TotalQuantity",
                table: "Documents",
                type: "float",
                nullable: false,
                oldClrType: typeof(decimal),
                oldType: "NUMERIC(18,6)",
                oldPrecision: 18,
                oldScale: 6);

            // Once QuantityProduced and QuantityPlanned are both float, a check like 0.3 = 0.1 +
            // 0.2 computed in SQL returns false, because the float sum is 0.30000000000000004.
            migrationBuilder.AlterColumn<double>(
                name: "QuantityProduced",
                table: "Documents",
                type: "float",
                nullable: false,
                oldClrType: typeof(decimal),
                oldType: "NUMERIC(18,6)",
                oldPrecision: 18,
                oldScale: 6);

            // QuantityPlanned is the last NOT NULL Documents quantity. The nullable
            // ProductionQuantity comes next.
            migrationBuilder.AlterColumn<double>(
                name: "QuantityPlanned",
                table: "Documents",
                type: "float",
                nullable: false,
                oldClrType: typeof(decimal),
                oldType: "NUMERIC(18,6)",
                oldPrecision: 18,
                oldScale: 6);

            // ProductionQuantity is the only Documents quantity that stays nullable. Existing
            // nulls survive the type change unchanged.
            migrationBuilder.AlterColumn<double>(
                name: "ProductionQuantity",
                table: "Documents",
                type: "float",
                nullable: true,
                oldClrType: typeof(decimal),
                oldType: "NUMERIC(18,6)",
                oldPrecision: 18,
                oldScale: 6,
                oldNullable: true);

            // DocumentLines carries the largest set of converted quantity columns. Every one of
            // them is non-nullable, so no null handling is needed during the conversion.
            migrationBuilder.AlterColumn<double>(
                name: "UOMFactor",
                table: "DocumentLines",
                type: "float",
                nullable: false,
                oldClrType: typeof(decimal),
                oldType: "NUMERIC(18,6)",
                oldPrecision: 18,
                oldScale: 6);

            // Quantity follows UOMFactor. No DocumentLines column depends on another during the
            // conversion.
            migrationBuilder.AlterColumn<double>(
                name: "Quantity",
                table: "DocumentLines",
                type: "float",
                nullable: false,
                oldClrType: typeof(decimal),
                oldType: "NUMERIC(18,6)",
                oldPrecision: 18,
                oldScale: 6);

            // OrderedQuantity and OrderedBaseQuantity lose exactness together with Quantity and
            // BaseQuantity, so ordered and actual amounts compare approximately again.
            migrationBuilder.AlterColumn<double>(
                name: "OrderedQuantity",
                table: "DocumentLines",
                type: "float",
                nullable: false,
                oldClrType: typeof(decimal),
                oldType: "NUMERIC(18,6)",
                oldPrecision: 18,
                oldScale: 6);

            // OrderedBaseQuantity comes back as the nearest double of its stored decimal. It is
            // not recomputed from OrderedQuantity.
            migrationBuilder.AlterColumn<double>(
                name: "OrderedBaseQuantity",
                table: "DocumentLines",
                type: "float",
                nullable: false,
                oldClrType: typeof(decimal),
                oldType: "NUMERIC(18,6)",
                oldPrecision: 18,
                oldScale: 6);

            // This is the last DocumentLines column. After it, all five columns of the table are
            // float.
            migrationBuilder.AlterColumn<double>(
                name: "BaseQuantity",
                table: "DocumentLines",
                type: "float",
                nullable: false,
                oldClrType: typeof(decimal),
                oldType: "NUMERIC(18,6)",
                oldPrecision: 18,
                oldScale: 6);

            // Allocation rows convert the same trio of factor, quantity and base quantity as their
            // DocumentLines parent, so both tables return to the same type.
            migrationBuilder.AlterColumn<double>(
                name: "UOMFactor",
                table: "DocumentLineAllocations",
                type: "float",
                nullable: false,
                oldClrType: typeof(decimal),
                oldType: "NUMERIC(18,6)",
                oldPrecision: 18,
                oldScale: 6);

            // Allocation quantities and their parent line quantity both become float. Three
            // allocations of 0.1 then sum to 0.30000000000000004, so equality with a line quantity
            // of 0.3 no longer holds.
            migrationBuilder.AlterColumn<double>(
                name: "Quantity",
                table: "DocumentLineAllocations",
                type: "float",
                nullable: false,
                oldClrType: typeof(decimal),
                oldType: "NUMERIC(18,6)",
                oldPrecision: 18,
                oldScale: 6);

            // BaseQuantity ends the allocation trio. Only BOMLines.ProductQuantity remains before
            // the seed rows are rewritten.
            migrationBuilder.AlterColumn<double>(
                name: "BaseQuantity",
                table: "DocumentLineAllocations",
                type: "float",
                nullable: false,
                oldClrType: typeof(decimal),
                oldType: "NUMERIC(18,6)",
                oldPrecision: 18,
                oldScale: 6);

            // BOMLines is the last table converted. Its ProductQuantity follows the same
            // NUMERIC(18,6) to float rule as every other column here.
            migrationBuilder.AlterColumn<double>(
                name: "ProductQuantity",
                table: "BOMLines",
                type: "float",
                nullable: false,
                oldClrType: typeof(decimal),
                oldType: "NUMERIC(18,6)",
                oldPrecision: 18,
                oldScale: 6);

            // These four rows restore the egg size classes to contiguous weight bands: 0 to 53, 53
            // to 63, 63 to 73, and 73 upward. Each upper bound equals the next class's lower
            // bound, so edits to one boundary must be mirrored in the neighbouring row or a gap or
            // overlap appears. The updates run after the EggSizes columns have become float, so
            // the double literals match the column type they are written into.
            migrationBuilder.UpdateData(
                table: "EggSizes",
                keyColumn: "Id",
                keyValue: new Guid("09c7dd48-541f-4172-b4b9-d6a42c5b5f0b"),
                columns: new[] { "MaxWeight", "MinWeight" },
                values: new object[] { 63.0, 53.0 });

            // MinWeight 0.0 makes the lowest class start at zero rather than being unbounded,
            // because MinWeight is not nullable.
            migrationBuilder.UpdateData(
                table: "EggSizes",
                keyColumn: "Id",
                keyValue: new Guid("3b977cc0-9196-4b79-91f7-bf2ddf70b290"),
                columns: new[] { "MaxWeight", "MinWeight" },
                values: new object[] { 53.0, 0.0 });

            // A null MaxWeight marks the top class as open-ended. This only works because
            // MaxWeight is kept nullable when it is altered above.
            migrationBuilder.UpdateData(
                table: "EggSizes",
                keyColumn: "Id",
                keyValue: new Guid("50022f69-ad05-428a-8db4-7a474164bbf0"),
                columns: new[] { "MaxWeight", "MinWeight" },
                values: new object[] { null, 73.0 });

            // This is the last step of Down, after every column change. 73.0 and 63.0 are double
            // literals and both are exactly representable, so these bounds round-trip through
            // float with no error.
            migrationBuilder.UpdateData(
                table: "EggSizes",
                keyColumn: "Id",
                keyValue: new Guid("d617c125-032b-4c5e-b25d-15ed69346c68"),
                columns: new[] { "MaxWeight", "MinWeight" },
                values: new object[] { 73.0, 63.0 });
        }
    }
}
