using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.Sqlite.Migrations
{
    /// <summary>
    /// The reference rows a fresh database needs. Rows that the SQL Server migrations insert keep
    /// their Ids and values; the Ids of rows the code names by a static constant equal it.
    /// </summary>
    [DbContext(typeof(AppDbContext))]
    [Migration("20261214160000_SeedReferenceData")]
    public partial class SeedReferenceData : Migration
    {
        private static readonly string[] BaseColumns = ["Id", "CreatedAt", "UpdatedAt", "IsDeleted"];

        protected override void Up(MigrationBuilder migrationBuilder)
        {
            Insert(migrationBuilder, "AtivityStatuses", ["Code", "Description"],
                ["ab31717b-7a1f-4832-b558-50a1ac72f95b", "active", "Ativo"]);

            Insert(migrationBuilder, "DocumentTypes", ["Code", "Description", "OperationTypeCode", "AffectsStock"],
                ["a1bfca22-4622-489a-8cd7-af398c983009", "EC", "Encomenda de Cliente", "outgoing", false],
                ["4764d6a9-0999-444c-848a-c75010728f35", "RF", "Encomenda a Fornecedor", "incoming", false],
                ["5b6c87dd-55c7-49f3-a0ce-b2131d09a190", "EX", "Expedição", "outgoing", true],
                ["9a8d35a9-db03-4725-9e34-f01ff85d696d", "GT", "Guia de Transporte", "external", true],
                ["36ee2dce-beb4-434a-89d7-921cadf8aed2", "MS", "Movimento de Stock", "internal", true],
                ["6d064491-dd82-4862-9c67-f84323ae71ee", "RM", "Receção de Mercadoria", "incoming", true],
                ["e5a5d53f-970e-409c-acfc-e72876b2bf35", "OP", "Ordem de Produção", "production", true],
                ["e2317d70-68fd-4f8c-99bc-98e16a0fbb7c", "DF", "Devolução ao Fornecedor", "outgoing", true]);

            Insert(migrationBuilder, "DocumentStatuses", ["Code", "Description", "Color"],
                ["dbdf75c3-aee5-4fce-87f9-09c0d0d3d62f", "open", "Aberto", "#3B82F6"],
                ["55327231-8075-46f5-a322-85742d2ce7d4", "draft", "Rascunho", "#A0AEC0"],
                ["301d7214-4110-4198-9711-73b1e8d9a41f", "in_transit", "Em Trânsito", "#F59E0B"],
                ["ba9abdb2-f8fb-48b9-85d6-8df26a3c8d24", "confirmed", "Confirmado", "#8B5CF6"],
                ["d70206ba-7bf2-401f-9d2f-1efa55050978", "in_progress", "Em Curso", "#0EA5E9"],
                ["29ee3a5f-85bb-4688-8df2-c172edac7e92", "finished", "Finalizado", "#10B981"],
                ["dc2e67de-1bdf-4fc7-9528-c7f116f564c9", "canceled", "Cancelado", "#EF4444"],
                ["00e19279-ed4f-48aa-a1fb-0788f65a3ead", "quality_control", "Controlo de Qualidade", "#F97316"]);

            // SortOrder, IsInitial, AllowEdit, CanBeSelected, MovesStockIn, MovesStockOut,
            // MovesIncoming, MovesOutgoing, IsFinal, CanBeCanceled.
            Insert(migrationBuilder, "DocumentTypeDocumentStatusMappings",
                ["DocumentTypeId", "DocumentStatusId", "SortOrder", "IsInitial", "AllowEdit", "CanBeSelected", "MovesStockIn", "MovesStockOut", "MovesIncoming", "MovesOutgoing", "IsFinal", "CanBeCanceled"],
                // EC: open, confirmed (an open or confirmed order counts as outgoing), finished, canceled
                ["a328f012-50b9-43d8-9a02-6c0dc3d70dc6", "a1bfca22-4622-489a-8cd7-af398c983009", "dbdf75c3-aee5-4fce-87f9-09c0d0d3d62f", 1, true, true, true, false, false, false, false, false, true],
                ["8a566abc-bb9e-447b-b89f-6eb69cc0dbdc", "a1bfca22-4622-489a-8cd7-af398c983009", "ba9abdb2-f8fb-48b9-85d6-8df26a3c8d24", 3, false, true, true, true, true, false, false, false, true],
                ["9e28a732-409d-4ed2-b1cd-2d122c1abfa9", "a1bfca22-4622-489a-8cd7-af398c983009", "29ee3a5f-85bb-4688-8df2-c172edac7e92", 5, false, false, true, false, false, false, false, true, false],
                ["c3e1a5ed-0a29-4a78-85cf-a8a72fea374e", "a1bfca22-4622-489a-8cd7-af398c983009", "dc2e67de-1bdf-4fc7-9528-c7f116f564c9", 6, false, false, true, false, false, false, false, true, false],
                // RF: open, finished, canceled
                ["455b6a63-7cb9-4fba-aeaf-491047e6a973", "4764d6a9-0999-444c-848a-c75010728f35", "dbdf75c3-aee5-4fce-87f9-09c0d0d3d62f", 1, true, true, true, false, false, false, false, false, true],
                ["c609d1ce-6db9-4d31-8b6a-f084f8211e67", "4764d6a9-0999-444c-848a-c75010728f35", "29ee3a5f-85bb-4688-8df2-c172edac7e92", 5, false, false, true, false, false, false, false, true, false],
                ["bfe2f412-efcb-411c-869e-32162c0c33f5", "4764d6a9-0999-444c-848a-c75010728f35", "dc2e67de-1bdf-4fc7-9528-c7f116f564c9", 6, false, false, true, false, false, false, false, true, false],
                // EX: open, finished (stock leaves the origin), canceled
                ["cb5a73e3-71d8-4e82-bfbe-f9d2bec76ef5", "5b6c87dd-55c7-49f3-a0ce-b2131d09a190", "dbdf75c3-aee5-4fce-87f9-09c0d0d3d62f", 1, true, true, true, false, false, false, false, false, true],
                ["602e393f-c047-4c1b-baa4-a781eebbafd1", "5b6c87dd-55c7-49f3-a0ce-b2131d09a190", "29ee3a5f-85bb-4688-8df2-c172edac7e92", 5, false, false, true, false, true, false, true, true, true],
                ["200d6beb-86f6-4666-9ffb-f885d3e793ed", "5b6c87dd-55c7-49f3-a0ce-b2131d09a190", "dc2e67de-1bdf-4fc7-9528-c7f116f564c9", 6, false, false, true, false, false, false, false, true, false],
                // GT: open, in transit (stock leaves the origin), finished (and reaches the destination), canceled
                ["7c94176f-c8ed-4413-be2c-a18f503a0ef6", "9a8d35a9-db03-4725-9e34-f01ff85d696d", "dbdf75c3-aee5-4fce-87f9-09c0d0d3d62f", 1, true, true, true, false, false, false, false, false, true],
                ["68e531b0-2ec7-49bd-9269-b11394e575a4", "9a8d35a9-db03-4725-9e34-f01ff85d696d", "301d7214-4110-4198-9711-73b1e8d9a41f", 3, false, false, true, false, true, false, true, false, true],
                ["f91f539b-de7c-4564-91ec-fe031f39c904", "9a8d35a9-db03-4725-9e34-f01ff85d696d", "29ee3a5f-85bb-4688-8df2-c172edac7e92", 5, false, false, true, true, true, true, true, true, true],
                ["e1cdb248-f1c7-42ab-90bd-2e9610283eec", "9a8d35a9-db03-4725-9e34-f01ff85d696d", "dc2e67de-1bdf-4fc7-9528-c7f116f564c9", 6, false, false, true, false, false, false, false, true, false],
                // MS: open, finished (moves from origin to destination), canceled
                ["a09c157d-8e7e-45d5-9cf0-eb4fafff17f9", "36ee2dce-beb4-434a-89d7-921cadf8aed2", "dbdf75c3-aee5-4fce-87f9-09c0d0d3d62f", 1, true, true, true, false, false, false, false, false, true],
                ["aa5e94f2-1545-4822-a54e-785b657b6eff", "36ee2dce-beb4-434a-89d7-921cadf8aed2", "29ee3a5f-85bb-4688-8df2-c172edac7e92", 5, false, false, true, true, true, true, true, true, true],
                ["49f28698-7070-42c3-acbc-f987542f8d25", "36ee2dce-beb4-434a-89d7-921cadf8aed2", "dc2e67de-1bdf-4fc7-9528-c7f116f564c9", 6, false, false, true, false, false, false, false, true, false],
                // RM: open, quality control, finished (stock reaches the destination), canceled
                ["262f3654-9b08-48fa-8780-fe3a4bfa4257", "6d064491-dd82-4862-9c67-f84323ae71ee", "dbdf75c3-aee5-4fce-87f9-09c0d0d3d62f", 1, true, true, true, false, false, false, false, false, true],
                ["77b2307a-6db6-46f9-a43e-d13e76d2a23d", "6d064491-dd82-4862-9c67-f84323ae71ee", "00e19279-ed4f-48aa-a1fb-0788f65a3ead", 3, false, true, true, false, false, false, false, false, true],
                ["c65912d4-1789-4ba7-ab95-5ed72c1d9607", "6d064491-dd82-4862-9c67-f84323ae71ee", "29ee3a5f-85bb-4688-8df2-c172edac7e92", 5, false, false, true, true, false, true, false, true, true],
                ["486f0a5b-f27b-4128-8310-7e5b09d21581", "6d064491-dd82-4862-9c67-f84323ae71ee", "dc2e67de-1bdf-4fc7-9528-c7f116f564c9", 6, false, false, true, false, false, false, false, true, false],
                // OP: draft, in progress (components consumed, product made), finished, canceled
                ["4d69157d-e1df-438a-9e84-c8173e353f2c", "e5a5d53f-970e-409c-acfc-e72876b2bf35", "55327231-8075-46f5-a322-85742d2ce7d4", 1, true, true, true, false, false, false, false, false, true],
                ["03209384-32b9-4d14-8ff2-0eaf74d3fc28", "e5a5d53f-970e-409c-acfc-e72876b2bf35", "d70206ba-7bf2-401f-9d2f-1efa55050978", 3, false, true, true, true, true, true, true, false, false],
                ["a7ad01bf-d3fa-4df7-9b78-8e771fcc0195", "e5a5d53f-970e-409c-acfc-e72876b2bf35", "29ee3a5f-85bb-4688-8df2-c172edac7e92", 5, false, false, true, true, true, true, true, true, false],
                ["847aa097-fefd-4883-a557-75aab16dca72", "e5a5d53f-970e-409c-acfc-e72876b2bf35", "dc2e67de-1bdf-4fc7-9528-c7f116f564c9", 6, false, false, true, false, false, false, false, true, false],
                // DF: open, finished (stock leaves the origin), canceled
                ["ff177fe5-0b69-469a-895a-ab6a70726a04", "e2317d70-68fd-4f8c-99bc-98e16a0fbb7c", "dbdf75c3-aee5-4fce-87f9-09c0d0d3d62f", 1, true, true, true, false, false, false, false, false, true],
                ["8683e529-4d7b-4c33-85d5-021bbb27a221", "e2317d70-68fd-4f8c-99bc-98e16a0fbb7c", "29ee3a5f-85bb-4688-8df2-c172edac7e92", 5, false, false, true, false, true, false, true, true, true],
                ["98fc9d73-318f-4ac9-ace5-e3e028977e3c", "e2317d70-68fd-4f8c-99bc-98e16a0fbb7c", "dc2e67de-1bdf-4fc7-9528-c7f116f564c9", 6, false, false, true, false, false, false, false, true, false]);

            Insert(migrationBuilder, "ProductionStates", ["Code", "Name", "Color"],
                ["8c5f1415-fd8c-41bf-afb4-01ab19cd724b", "draft", "Rascunho", "#A0AEC0"],
                ["940a76d1-91a1-4eab-83b8-52f842c51836", "ready", "Pronto", "#3B82F6"],
                ["0a446a12-05a0-4ae4-b130-7d424857dc68", "pending", "Pendente", "#F59E0B"],
                ["0551bfa2-4350-44e6-8934-8d58e922913d", "inProgress", "Em Curso", "#0EA5E9"],
                ["8536e131-0c24-40bd-84a4-2e6fd70246bc", "stopped", "Parado", "#6C757D"],
                ["d5843215-2680-451d-8215-99ee2fec11b7", "finished", "Finalizado", "#10B981"]);

            Insert(migrationBuilder, "ProductionRunStatuses", ["Code", "Name", "Color"],
                ["2f26d6ad-4dc7-4349-8e43-b0cd1481f7e2", "draft", "Rascunho", "#A0AEC0"],
                ["b9dfbd72-0656-455a-8cb9-e4a2476b5e91", "open", "Aberto", "#3B82F6"],
                ["a00bbfeb-9e7c-49ab-8033-ad638b9b2a14", "ready", "Pronto", "#6366F1"],
                ["06384710-5bcb-445e-8ad3-8b03442bf823", "in_progress", "Em Curso", "#0EA5E9"],
                ["d23739bf-7cfe-41a7-bbf2-e431faf684de", "stopped", "Parado", "#6C757D"],
                ["37b7f368-81b5-46d0-a6e8-077e76ea3307", "finished", "Finalizado", "#10B981"]);

            Insert(migrationBuilder, "ProductionRunSupplyStatuses", ["Code", "Name"],
                ["43695911-35ec-497d-9bfe-2089bf768ae6", "active", "Ativo"]);

            Insert(migrationBuilder, "LocationTypes", ["Code", "Name", "HasStock", "IsRoot", "ProducesEggs", "IsSystem"],
                ["12f4180f-9b24-4907-a56e-e5497ac639ce", "warehouse", "Armazém", true, false, false, true],
                ["1ffe4ebb-001e-4f62-84ae-466665ff6620", "packing_centre", "Centro de Classificação", false, false, false, true]);

            Insert(migrationBuilder, "Locations", ["Code", "Name", "TypeId", "Active", "CanReceiveEggs", "CanStoreFinishedProducts", "CanSupplyProductionComponents", "PackingCentreCode", "IsVirtual"],
                ["cf23bb1b-da20-4031-9cca-6b95a7a713a6", "PRODUCTION", "Produção", "12f4180f-9b24-4907-a56e-e5497ac639ce", true, true, true, true, "", true]);

            Insert(migrationBuilder, "TerminalTypes", ["Code", "Name"],
                ["310d05b5-0217-45f5-be41-1ad235537ea1", "handheld", "Terminal Portátil"],
                ["521d5cea-21ee-4dfb-93fb-56c510e4a40e", "fixed", "Terminal Fixo"],
                ["7b0d968d-bac9-4773-813e-5be601c79ff8", "eggHouse", "Terminal de Pavilhão"],
                ["1f1cf5d7-a15b-49fd-9e64-fc1f271fc4bb", "printServer", "Servidor de Impressão"]);

            Insert(migrationBuilder, "TerminalScreens", ["Code", "Name", "IsActive"],
                ["2921e236-df13-4e63-8616-fa0445a7ec7e", "eggsReceipt", "Receção de Ovos", false],
                ["56c11c77-bb1d-4123-b881-cb1e1f2fb8bf", "packingMaterialTransport", "Transporte Mat. Embalamento", false],
                ["fe306012-55e3-4aa2-85d6-9a72201883dc", "productionConfirmation", "Produção - Confirmação", true],
                ["8d83aac4-8d31-4746-b698-82b6dd770813", "eggTransport", "Transporte de Ovos", true]);

            Insert(migrationBuilder, "StockTrackingTypes", ["Code"],
                ["7f162576-0291-499b-b893-c90d45c52b16", "lot"],
                ["b850ab42-e99c-4a5b-b5a5-6b9d330d085b", "none"]);

            Insert(migrationBuilder, "ProductTypes", ["Code", "Name"],
                ["6d8c33d4-f3d5-4b96-b23f-193533875791", "rawegg", "Ovo Cru"],
                ["848a88a0-39b5-4728-8516-a6b2d4af129e", "gradedegg", "Ovo Classificado"],
                ["7dba0deb-6c8f-4a99-b8d0-7e30ab375158", "packagedegg", "Ovo Embalado"],
                ["2ada8bc1-88f7-42a7-8914-c2bdbf6a1fb4", "packingmaterial", "Material de Embalagem"]);

            Insert(migrationBuilder, "LotTypes", ["Code"],
                ["30ea1fcb-f7ee-459f-8a07-34958dba7ccf", "hatchery"],
                ["b6d541a2-8361-47cd-a540-45371e6ca822", "purchased"],
                ["76c9f256-0b36-4ba8-9ef0-59a5a8f0bee8", "finishedProduct"]);

            Insert(migrationBuilder, "EggGrades", ["Code", "Name"],
                ["00810bea-164e-4f81-ab39-ace600a7876a", "A", "Classe A"],
                ["63a469b5-ddc9-4625-bbf2-8183dac9dd02", "B", "Classe B"]);

            Insert(migrationBuilder, "EggSizes", ["Code", "Name", "MinWeight", "MaxWeight"],
                ["3b977cc0-9196-4b79-91f7-bf2ddf70b290", "S", "Pequeno", 0m, 53m],
                ["09c7dd48-541f-4172-b4b9-d6a42c5b5f0b", "M", "Médio", 53m, 63m],
                ["d617c125-032b-4c5e-b25d-15ed69346c68", "L", "Grande", 63m, 73m],
                ["50022f69-ad05-428a-8db4-7a474164bbf0", "XL", "Gigante", 73m, null]);

            // The code of a production system is the first character of its producers' codes.
            Insert(migrationBuilder, "EggProductionSystems", ["Code", "Name"],
                ["22d00a39-55a7-40c9-9b3d-725ee3cc0e26", "0", "Biológico"],
                ["0bd5ca39-2d49-4a13-a272-00b17d92e2d2", "1", "Ar Livre"],
                ["0b895690-9c81-48ea-a8c0-8209c86b3baa", "2", "Solo"],
                ["1ff59cca-cda7-49c8-aad9-bceb0e667323", "3", "Gaiolas Melhoradas"]);

            Insert(migrationBuilder, "UOM", ["Name", "Abbreviation", "Factor", "IsSystemBaseUnit"],
                ["bf978a58-4a29-4d07-bd33-eefc001cc82f", "Unidade", "UN", 1m, true]);

            Insert(migrationBuilder, "HandlingUnitTypes", ["Code", "Name", "Active"],
                ["b32d37aa-86d2-49ca-a233-bccd26b950b0", "pallet", "Palete", true]);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            foreach (var table in new[] { "HandlingUnitTypes", "UOM", "EggProductionSystems", "EggSizes", "EggGrades", "LotTypes", "ProductTypes", "StockTrackingTypes", "TerminalScreens", "TerminalTypes", "Locations", "LocationTypes", "ProductionRunSupplyStatuses", "ProductionRunStatuses", "ProductionStates", "DocumentTypeDocumentStatusMappings", "DocumentStatuses", "DocumentTypes", "AtivityStatuses" })
                migrationBuilder.Sql($"DELETE FROM \"{table}\"");
        }

        /// <summary>
        /// Inserts rows whose first value is the Id; created/updated at DateTime.MinValue, not deleted.
        /// </summary>
        private static void Insert(MigrationBuilder migrationBuilder, string table, string[] columns, params object[][] rows)
        {
            var values = new object[rows.Length, columns.Length + BaseColumns.Length];
            for (int r = 0; r < rows.Length; r++)
            {
                values[r, 0] = Guid.Parse((string)rows[r][0]);
                values[r, 1] = DateTime.MinValue;
                values[r, 2] = DateTime.MinValue;
                values[r, 3] = false;
                for (int c = 0; c < columns.Length; c++)
                    values[r, c + BaseColumns.Length] = rows[r][c + 1] is string s && columns[c].EndsWith("Id") ? Guid.Parse(s) : rows[r][c + 1];
            }
            // This migration carries no target model, so each column's SQLite store type comes from
            // its values: INTEGER for bool and int, TEXT for the rest.
            var columnTypes = Enumerable.Range(0, values.GetLength(1))
                .Select(c => values[0, c] is bool or int ? "INTEGER" : "TEXT").ToArray();
            migrationBuilder.InsertData(table, [.. BaseColumns, .. columns], columnTypes, values);
        }
    }
}
