/*
 * Adds three non-null bit flags, CanBeCanceled, MovesIncoming and MovesOutgoing, to the
 * DocumentTypeDocumentStatusMappings table of the AppDbContext SQL Server schema. It then sets the
 * flags on 41 existing rows, each picked by a fixed Guid key. Up works in two phases. First the
 * three AddColumn calls create the columns with a default of false. Only after that can the
 * UpdateData calls write to them, because an update that names a column not yet present would
 * fail. Each UpdateData writes all three flags for one row, always in the same column order. Rows
 * not listed keep false in every flag.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;
using System;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20250401101622_AddMovesIncomingMovesOutgoingCanBeCanceledToDocumentTypeDocumentStatusMapping")]
    public partial class AddMovesIncomingMovesOutgoingCanBeCanceledToDocumentTypeDocumentStatusMapping : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // CanBeCanceled is declared NOT NULL, so SQL Server needs the default value to fill
            // rows that already exist. Without defaultValue, adding the column would fail on any
            // non-empty table. The value false is stored as 0 in the bit column, so every existing
            // row starts out with this flag off until an UpdateData below turns it on.
            migrationBuilder.AddColumn<bool>(
                name: "CanBeCanceled",
                table: "DocumentTypeDocumentStatusMappings",
                type: "bit",
                nullable: false,
                defaultValue: false);

            // MovesIncoming follows the same not-null-with-default pattern as CanBeCanceled. Of
            // the rows updated below, exactly one sets it to true, and that row also sets
            // CanBeCanceled to true.
            migrationBuilder.AddColumn<bool>(
                name: "MovesIncoming",
                table: "DocumentTypeDocumentStatusMappings",
                type: "bit",
                nullable: false,
                defaultValue: false);

            // MovesOutgoing is added last of the three. Its place among the AddColumn calls does
            // not matter to the updates, which only need all three columns to exist before the
            // first UpdateData runs. As with MovesIncoming, exactly one row below turns it on,
            // again together with CanBeCanceled. No row sets both move flags.
            migrationBuilder.AddColumn<bool>(
                name: "MovesOutgoing",
                table: "DocumentTypeDocumentStatusMappings",
                type: "bit",
                nullable: false,
                defaultValue: false);

            // Each UpdateData becomes an UPDATE filtered on the Id primary key. The columns and
            // values arrays pair up by position, so here CanBeCanceled, MovesIncoming and
            // MovesOutgoing all get false. Those match the AddColumn defaults the row already
            // holds, so its stored values stay the same. If no row carries this Id, the UPDATE
            // matches zero rows and nothing changes.
            migrationBuilder.UpdateData(
                table: "DocumentTypeDocumentStatusMappings",
                keyColumn: "Id",
                keyValue: new Guid("0040b162-61d9-498f-bed1-870821dc46b1"),
                columns: new[] { "CanBeCanceled", "MovesIncoming", "MovesOutgoing" },
                values: new object[] { false, false, false });

            // The values true, false, false map to CanBeCanceled true with both move flags false.
            // This combination appears in 29 of the 41 updates, making it the most common setting
            // in the list.
            migrationBuilder.UpdateData(
                table: "DocumentTypeDocumentStatusMappings",
                keyColumn: "Id",
                keyValue: new Guid("0a439673-fc5d-4f6e-96e7-13277aeffced"),
                columns: new[] { "CanBeCanceled", "MovesIncoming", "MovesOutgoing" },
                values: new object[] { true, false, false });

            // The values are literal constants and do not depend on existing data, so running this
            // statement again gives the same result. The outcome depends only on whether the Id
            // matches a row.
            migrationBuilder.UpdateData(
                table: "DocumentTypeDocumentStatusMappings",
                keyColumn: "Id",
                keyValue: new Guid("23d99898-5403-4820-8171-07f4886b62c5"),
                columns: new[] { "CanBeCanceled", "MovesIncoming", "MovesOutgoing" },
                values: new object[] { false, false, false });

            migrationBuilder.UpdateData(
                table: "DocumentTypeDocumentStatusMappings",
                keyColumn: "Id",
                keyValue: new Guid("25b091a3-1b89-417d-81cd-dfb8e7ccd9fc"),
                columns: new[] { "CanBeCanceled", "MovesIncoming", "MovesOutgoing" },
                values: new object[] { true, false, false });

            migrationBuilder.UpdateData(
                table: "DocumentTypeDocumentStatusMappings",
                keyColumn: "Id",
                keyValue: new Guid("267f3173-6a7c-4175-8088-f9b3cf0303cb"),
                columns: new[] { "CanBeCanceled", "MovesIncoming", "MovesOutgoing" },
                values: new object[] { true, false, false });

            migrationBuilder.UpdateData(
                table: "DocumentTypeDocumentStatusMappings",
                keyColumn: "Id",
                keyValue: new Guid("2be47420-4a45-45d8-8749-b4491bd36b70"),
                columns: new[] { "CanBeCanceled", "MovesIncoming", "MovesOutgoing" },
                values: new object[] { true, false, false });

            migrationBuilder.UpdateData(
                table: "DocumentTypeDocumentStatusMappings",
                keyColumn: "Id",
                keyValue: new Guid("32146221-f4b1-47ed-aba4-5428f520b510"),
                columns: new[] { "CanBeCanceled", "MovesIncoming", "MovesOutgoing" },
                values: new object[] { false, false, false });

            migrationBuilder.UpdateData(
                table: "DocumentTypeDocumentStatusMappings",
                keyColumn: "Id",
                keyValue: new Guid("327ae01d-bdac-40e5-818c-03866fc9e3b8"),
                columns: new[] { "CanBeCanceled", "MovesIncoming", "MovesOutgoing" },
                values: new object[] { true, false, false });

            migrationBuilder.UpdateData(
                table: "DocumentTypeDocumentStatusMappings",
                keyColumn: "Id",
                keyValue: new Guid("3e86a9bd-cec1-4717-b3f7-e46670290390"),
                columns: new[] { "CanBeCanceled", "MovesIncoming", "MovesOutgoing" },
                values: new object[] { true, false, false });

            migrationBuilder.UpdateData(
                table: "DocumentTypeDocumentStatusMappings",
                keyColumn: "Id",
                keyValue: new Guid("3ffdad55-bacf-43ca-bcb9-246cb40ca5e7"),
                columns: new[] { "CanBeCanceled", "MovesIncoming", "MovesOutgoing" },
                values: new object[] { true, false, false });

            // This is the only row in the list with MovesIncoming true, paired with CanBeCanceled
            // true and MovesOutgoing false. All three columns are written in one statement, so the
            // row never holds a move flag while its cancel flag is still at the default.
            migrationBuilder.UpdateData(
                table: "DocumentTypeDocumentStatusMappings",
                keyColumn: "Id",
                keyValue: new Guid("4d490251-39d7-4dc1-9b7a-b379b0b65d2d"),
                columns: new[] { "CanBeCanceled", "MovesIncoming", "MovesOutgoing" },
                values: new object[] { true, true, false });

            migrationBuilder.UpdateData(
                table: "DocumentTypeDocumentStatusMappings",
                keyColumn: "Id",
                keyValue: new Guid("5deca531-f4dd-462d-be43-d639df4f3c3c"),
                columns: new[] { "CanBeCanceled", "MovesIncoming", "MovesOutgoing" },
                values: new object[] { true, false, false });

            migrationBuilder.UpdateData(
                table: "DocumentTypeDocumentStatusMappings",
                keyColumn: "Id",
                keyValue: new Guid("628827d6-c23c-4a57-a8e3-fb1cbcb29291"),
                columns: new[] { "CanBeCanceled", "MovesIncoming", "MovesOutgoing" },
                values: new object[] { true, false, false });

            // This Id matches the one just above in its first few characters. When editing a row,
            // compare the full Guid, because keyValue must equal the stored Id exactly for the
            // update to reach the row.
            migrationBuilder.UpdateData(
                table: "DocumentTypeDocumentStatusMappings",
                keyColumn: "Id",
                keyValue: new Guid("628a9c15-527d-4ff0-9102-99e69eebc110"),
                columns: new[] { "CanBeCanceled", "MovesIncoming", "MovesOutgoing" },
                values: new object[] { true, false, false });

            migrationBuilder.UpdateData(
                table: "DocumentTypeDocumentStatusMappings",
                keyColumn: "Id",
                keyValue: new Guid("65ce370d-8514-46a7-9637-166d28958011"),
                columns: new[] { "CanBeCanceled", "MovesIncoming", "MovesOutgoing" },
                values: new object[] { true, false, false });

            migrationBuilder.UpdateData(
                table: "DocumentTypeDocumentStatusMappings",
                keyColumn: "Id",
                keyValue: new Guid("6d44f878-b2da-4a21-bd45-6e43dbdd912b"),
                columns: new[] { "CanBeCanceled", "MovesIncoming", "MovesOutgoing" },
                values: new object[] { true, false, false });

            migrationBuilder.UpdateData(
                table: "DocumentTypeDocumentStatusMappings",
                keyColumn: "Id",
                keyValue: new Guid("773c900d-85c1-4389-bc7f-54637dd0e183"),
                columns: new[] { "CanBeCanceled", "MovesIncoming", "MovesOutgoing" },
                values: new object[] { true, false, false });

            migrationBuilder.UpdateData(
                table: "DocumentTypeDocumentStatusMappings",
                keyColumn: "Id",
                keyValue: new Guid("7dfac735-cfd8-4ea3-985c-c2d8d9067e7c"),
                columns: new[] { "CanBeCanceled", "MovesIncoming", "MovesOutgoing" },
                values: new object[] { true, false, false });

            migrationBuilder.UpdateData(
                table: "DocumentTypeDocumentStatusMappings",
                keyColumn: "Id",
                keyValue: new Guid("80549705-4dbb-4377-b6b5-635225c4e4eb"),
                columns: new[] { "CanBeCanceled", "MovesIncoming", "MovesOutgoing" },
                values: new object[] { true, false, false });

            // All-false rows like this one are mixed in with the cancelable ones. The list runs in
            // ascending order of the Id text, not grouped by flag values. Each Id appears once, so
            // the order of these updates does not affect the final data. Ten of the 41 updates set
            // all three flags to false.
            migrationBuilder.UpdateData(
                table: "DocumentTypeDocumentStatusMappings",
                keyColumn: "Id",
                keyValue: new Guid("81562262-1746-4776-b21b-b28d642b1630"),
                columns: new[] { "CanBeCanceled", "MovesIncoming", "MovesOutgoing" },
                values: new object[] { false, false, false });

            migrationBuilder.UpdateData(
                table: "DocumentTypeDocumentStatusMappings",
                keyColumn: "Id",
                keyValue: new Guid("81970879-2dca-4798-9aad-e3e51d2558c6"),
                columns: new[] { "CanBeCanceled", "MovesIncoming", "MovesOutgoing" },
                values: new object[] { true, false, false });

            migrationBuilder.UpdateData(
                table: "DocumentTypeDocumentStatusMappings",
                keyColumn: "Id",
                keyValue: new Guid("8646ed3a-0c23-4859-a223-118caee8f12f"),
                columns: new[] { "CanBeCanceled", "MovesIncoming", "MovesOutgoing" },
                values: new object[] { false, false, false });

            migrationBuilder.UpdateData(
                table: "DocumentTypeDocumentStatusMappings",
                keyColumn: "Id",
                keyValue: new Guid("9853f953-9bd0-45f4-a8c6-7c1b4245bb7c"),
                columns: new[] { "CanBeCanceled", "MovesIncoming", "MovesOutgoing" },
                values: new object[] { true, false, false });

            migrationBuilder.UpdateData(
                table: "DocumentTypeDocumentStatusMappings",
                keyColumn: "Id",
                keyValue: new Guid("a08a0d29-cadb-4c3a-8fbf-0850d54484b6"),
                columns: new[] { "CanBeCanceled", "MovesIncoming", "MovesOutgoing" },
                values: new object[] { false, false, false });

            // Like the preceding row, this one gets false in every flag. To change a row's flags,
            // only its values array needs editing, keeping the order CanBeCanceled, MovesIncoming,
            // MovesOutgoing that the columns array fixes.
            migrationBuilder.UpdateData(
                table: "DocumentTypeDocumentStatusMappings",
                keyColumn: "Id",
                keyValue: new Guid("b41c6030-8e56-4126-ad23-52216eb23ffa"),
                columns: new[] { "CanBeCanceled", "MovesIncoming", "MovesOutgoing" },
                values: new object[] { false, false, false });

            migrationBuilder.UpdateData(
                table: "DocumentTypeDocumentStatusMappings",
                keyColumn: "Id",
                keyValue: new Guid("b698f60b-3723-4be6-9851-f0452d5d4ba8"),
                columns: new[] { "CanBeCanceled", "MovesIncoming", "MovesOutgoing" },
                values: new object[] { true, false, false });

            migrationBuilder.UpdateData(
                table: "DocumentTypeDocumentStatusMappings",
                keyColumn: "Id",
                keyValue: new Guid("b6c88e6f-3176-4f4e-9668-a092a4cdad43"),
                columns: new[] { "CanBeCanceled", "MovesIncoming", "MovesOutgoing" },
                values: new object[] { false, false, false });

            // The Guid constructor parses this string when Up builds its list of operations. A
            // malformed string would throw at that point, before any of the operations reach the
            // database.
            migrationBuilder.UpdateData(
                table: "DocumentTypeDocumentStatusMappings",
                keyColumn: "Id",
                keyValue: new Guid("b9d901a2-84a3-4d4c-880e-2a77d9e3f85a"),
                columns: new[] { "CanBeCanceled", "MovesIncoming", "MovesOutgoing" },
                values: new object[] { true, false, false });

            migrationBuilder.UpdateData(
                table: "DocumentTypeDocumentStatusMappings",
                keyColumn: "Id",
                keyValue: new Guid("c0a31fb6-75ed-462e-b14f-19457b7538af"),
                columns: new[] { "CanBeCanceled", "MovesIncoming", "MovesOutgoing" },
                values: new object[] { true, false, false });

            migrationBuilder.UpdateData(
                table: "DocumentTypeDocumentStatusMappings",
                keyColumn: "Id",
                keyValue: new Guid("c11b9932-3625-4665-82e4-57873c160287"),
                columns: new[] { "CanBeCanceled", "MovesIncoming", "MovesOutgoing" },
                values: new object[] { true, false, false });

            // This is the only row with MovesOutgoing true, again alongside CanBeCanceled true and
            // MovesIncoming false. Together with the MovesIncoming row above, this means every row
            // with a move flag is also cancelable, and no row has both move flags set.
            migrationBuilder.UpdateData(
                table: "DocumentTypeDocumentStatusMappings",
                keyColumn: "Id",
                keyValue: new Guid("c4ecf31f-7e4d-44a6-870a-b497d16b2765"),
                columns: new[] { "CanBeCanceled", "MovesIncoming", "MovesOutgoing" },
                values: new object[] { true, false, true });

            migrationBuilder.UpdateData(
                table: "DocumentTypeDocumentStatusMappings",
                keyColumn: "Id",
                keyValue: new Guid("c5448e7f-4649-40b3-a210-0a8803d8d748"),
                columns: new[] { "CanBeCanceled", "MovesIncoming", "MovesOutgoing" },
                values: new object[] { true, false, false });

            migrationBuilder.UpdateData(
                table: "DocumentTypeDocumentStatusMappings",
                keyColumn: "Id",
                keyValue: new Guid("d7ff7c16-420e-430c-9d5f-ca478c3097eb"),
                columns: new[] { "CanBeCanceled", "MovesIncoming", "MovesOutgoing" },
                values: new object[] { false, false, false });

            migrationBuilder.UpdateData(
                table: "DocumentTypeDocumentStatusMappings",
                keyColumn: "Id",
                keyValue: new Guid("decbd855-f2ac-4755-89ca-c8f3ca544661"),
                columns: new[] { "CanBeCanceled", "MovesIncoming", "MovesOutgoing" },
                values: new object[] { true, false, false });

            migrationBuilder.UpdateData(
                table: "DocumentTypeDocumentStatusMappings",
                keyColumn: "Id",
                keyValue: new Guid("dfa64e93-13ed-41bd-8774-bcb1da559c88"),
                columns: new[] { "CanBeCanceled", "MovesIncoming", "MovesOutgoing" },
                values: new object[] { true, false, false });

            migrationBuilder.UpdateData(
                table: "DocumentTypeDocumentStatusMappings",
                keyColumn: "Id",
                keyValue: new Guid("e408bb6d-0602-46dd-acad-b9a4eb1465ce"),
                columns: new[] { "CanBeCanceled", "MovesIncoming", "MovesOutgoing" },
                values: new object[] { true, false, false });

            migrationBuilder.UpdateData(
                table: "DocumentTypeDocumentStatusMappings",
                keyColumn: "Id",
                keyValue: new Guid("e8ecf646-440b-425b-8964-d71e085a8f32"),
                columns: new[] { "CanBeCanceled", "MovesIncoming", "MovesOutgoing" },
                values: new object[] { true, false, false });

            migrationBuilder.UpdateData(
                table: "DocumentTypeDocumentStatusMappings",
                keyColumn: "Id",
                keyValue: new Guid("e98c1732-91d2-42cb-a1d4-2e741ca6d00d"),
                columns: new[] { "CanBeCanceled", "MovesIncoming", "MovesOutgoing" },
                values: new object[] { true, false, false });

            // This is the last all-false row in the list. Like the others, it leaves the row at
            // the values the AddColumn defaults produced.
            migrationBuilder.UpdateData(
                table: "DocumentTypeDocumentStatusMappings",
                keyColumn: "Id",
                keyValue: new Guid("efbf0a12-7173-41ac-81b9-c2c80f2c0e49"),
                columns: new[] { "CanBeCanceled", "MovesIncoming", "MovesOutgoing" },
                values: new object[] { false, false, false });

            migrationBuilder.UpdateData(
                table: "DocumentTypeDocumentStatusMappings",
                keyColumn: "Id",
                keyValue: new Guid("f557dc8a-bc0c-4bea-bf05-5f1d220d53fd"),
                columns: new[] { "CanBeCanceled", "MovesIncoming", "MovesOutgoing" },
                values: new object[] { true, false, false });

            // This is the final update. Once it runs, every listed Id has all three flags set
            // explicitly, and any row not listed keeps false in all three columns from the
            // defaults.
            migrationBuilder.UpdateData(
                table: "DocumentTypeDocumentStatusMappings",
                keyColumn: "Id",
                keyValue: new Guid("fe1e1e71-b3af-4811-a8ce-a8f898889a12"),
                columns: new[] { "CanBeCanceled", "MovesIncoming", "MovesOutgoing" },
                values: new object[] { true, false, false });
        }

    }
}
