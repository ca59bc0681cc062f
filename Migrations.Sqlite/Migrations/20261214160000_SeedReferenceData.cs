/*
 * Seeds a new SQLite database with fixed reference rows: document types and statuses and the
 * mappings between them, production and location lookups, terminal, product, lot and egg lookups,
 * a unit of measure, a handling unit type and the country list. Up sends each table to Insert as
 * short value rows. Insert prepends the shared Id, CreatedAt, UpdatedAt and IsDeleted values,
 * turns GUID strings into Guid values, and picks a SQLite store type for each column before
 * calling InsertData. Tables are written so that referenced rows exist before the rows that point
 * at them. Down empties the same tables in the reverse order.
 */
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
        /// <summary>
        /// Names the four columns every seeded table shares. Insert always writes these first, and
        /// fills values at indexes 0 to 3 in this order. Reordering the array without changing
        /// those index assignments would put each value under the wrong column.
        /// </summary>
        private static readonly string[] BaseColumns = ["Id", "CreatedAt", "UpdatedAt", "IsDeleted"];

        /// <summary>
        /// Each Insert call adds one InsertData operation, and the operations run in the order of
        /// the calls. DocumentTypes and DocumentStatuses come before
        /// DocumentTypeDocumentStatusMappings, and LocationTypes comes before Locations, so every
        /// referenced Id is already present when a row that points at it is written. Down runs the
        /// same tables in exactly the reverse order.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The first value of every row is its Id as a GUID string, followed by one value per
            // listed column. Here two columns get three values per row, and Insert writes six: Id,
            // CreatedAt, UpdatedAt, IsDeleted, Code and Description.
            Insert(migrationBuilder, "AtivityStatuses", ["Code", "Description"],
                ["ab31717b-7a1f-4832-b558-50a1ac72f95b", "active", "Ativo"]);

            // AffectsStock is false only for EC and RF and true for the other six types. Because
            // the first row holds a bool in that column, Insert gives AffectsStock the INTEGER
            // store type. These Ids are repeated as DocumentTypeId in the mapping rows, so
            // changing one here means changing every mapping row that uses it.
            Insert(migrationBuilder, "DocumentTypes", ["Code", "Description", "OperationTypeCode", "AffectsStock"],
                ["a1bfca22-4622-489a-8cd7-af398c983009", "EC", "Encomenda de Cliente", "outgoing", false],
                ["4764d6a9-0999-444c-848a-c75010728f35", "RF", "Encomenda a Fornecedor", "incoming", false],
                ["5b6c87dd-55c7-49f3-a0ce-b2131d09a190", "EX", "Expedição", "outgoing", true],
                ["9a8d35a9-db03-4725-9e34-f01ff85d696d", "GT", "Guia de Transporte", "external", true],
                ["36ee2dce-beb4-434a-89d7-921cadf8aed2", "MS", "Movimento de Stock", "internal", true],
                ["6d064491-dd82-4862-9c67-f84323ae71ee", "RM", "Receção de Mercadoria", "incoming", true],
                ["e5a5d53f-970e-409c-acfc-e72876b2bf35", "OP", "Ordem de Produção", "production", true],
                ["e2317d70-68fd-4f8c-99bc-98e16a0fbb7c", "DF", "Devolução ao Fornecedor", "outgoing", true]);

            // Color is a hex string, stored as TEXT. In the mapping rows further down, each
            // document type uses only a subset of these statuses. Confirmed appears only for EC,
            // in_transit only for GT, quality_control only for RM, and draft and in_progress only
            // for OP. Every type has a finished row with SortOrder 5 and a canceled row with
            // SortOrder 6. SortOrder 1 is the only row with IsInitial true; it is open for every
            // type except OP, whose first status is draft. Both mapping key columns end in "Id",
            // so Insert parses them as Guid.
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

            // This table and ProductionRunStatuses spell the running state differently: inProgress
            // here and in_progress there. A lookup by Code must therefore use the spelling of its
            // own table. This table has pending but no open; ProductionRunStatuses has the
            // reverse. Both use Name where the document tables use Description.
            Insert(migrationBuilder, "ProductionStates", ["Code", "Name", "Color"],
                ["8c5f1415-fd8c-41bf-afb4-01ab19cd724b", "draft", "Rascunho", "#A0AEC0"],
                ["940a76d1-91a1-4eab-83b8-52f842c51836", "ready", "Pronto", "#3B82F6"],
                ["0a446a12-05a0-4ae4-b130-7d424857dc68", "pending", "Pendente", "#F59E0B"],
                ["0551bfa2-4350-44e6-8934-8d58e922913d", "inProgress", "Em Curso", "#0EA5E9"],
                ["8536e131-0c24-40bd-84a4-2e6fd70246bc", "stopped", "Parado", "#6C757D"],
                ["d5843215-2680-451d-8215-99ee2fec11b7", "finished", "Finalizado", "#10B981"]);

            // The Codes here follow the underscore style of DocumentStatuses. The Colors for
            // draft, in_progress, stopped and finished match those of the same states in
            // ProductionStates, while ready uses a different shade.
            Insert(migrationBuilder, "ProductionRunStatuses", ["Code", "Name", "Color"],
                ["2f26d6ad-4dc7-4349-8e43-b0cd1481f7e2", "draft", "Rascunho", "#A0AEC0"],
                ["b9dfbd72-0656-455a-8cb9-e4a2476b5e91", "open", "Aberto", "#3B82F6"],
                ["a00bbfeb-9e7c-49ab-8033-ad638b9b2a14", "ready", "Pronto", "#6366F1"],
                ["06384710-5bcb-445e-8ad3-8b03442bf823", "in_progress", "Em Curso", "#0EA5E9"],
                ["d23739bf-7cfe-41a7-bbf2-e431faf684de", "stopped", "Parado", "#6C757D"],
                ["37b7f368-81b5-46d0-a6e8-077e76ea3307", "finished", "Finalizado", "#10B981"]);

            // A single row. Insert writes five values for it: the four shared ones, then Code and
            // Name.
            Insert(migrationBuilder, "ProductionRunSupplyStatuses", ["Code", "Name"],
                ["43695911-35ec-497d-9bfe-2089bf768ae6", "active", "Ativo"]);

            // Both types have IsSystem true, and neither has IsRoot or ProducesEggs. Only
            // warehouse has HasStock. The warehouse Id is the TypeId that the Locations row below
            // points at, which is why this table is seeded first.
            Insert(migrationBuilder, "LocationTypes", ["Code", "Name", "HasStock", "IsRoot", "ProducesEggs", "IsSystem"],
                ["12f4180f-9b24-4907-a56e-e5497ac639ce", "warehouse", "Armazém", true, false, false, true],
                ["1ffe4ebb-001e-4f62-84ae-466665ff6620", "packing_centre", "Centro de Classificação", false, false, false, true]);

            // The single location row has TypeId set to the warehouse Id seeded just above.
            // Because the column name ends in "Id", Insert parses that string into a Guid rather
            // than storing it as plain text. The row carries ten values for nine columns. Its bool
            // values decide the INTEGER store types, and TypeId becomes TEXT.
            Insert(migrationBuilder, "Locations", ["Code", "Name", "TypeId", "Active", "CanReceiveEggs", "CanStoreFinishedProducts", "CanSupplyProductionComponents", "PackingCentreCode", "IsVirtual"],
                ["cf23bb1b-da20-4031-9cca-6b95a7a713a6", "PRODUCTION", "Produção", "12f4180f-9b24-4907-a56e-e5497ac639ce", true, true, true, true, "", true]);

            // Four terminal kinds, each with a camel-case Code and a Portuguese Name. No Id column
            // ends in "Id" here beyond the shared one, so every value except the leading Id is
            // written as the given string.
            Insert(migrationBuilder, "TerminalTypes", ["Code", "Name"],
                ["310d05b5-0217-45f5-be41-1ad235537ea1", "handheld", "Terminal Portátil"],
                ["521d5cea-21ee-4dfb-93fb-56c510e4a40e", "fixed", "Terminal Fixo"],
                ["7b0d968d-bac9-4773-813e-5be601c79ff8", "eggHouse", "Terminal de Pavilhão"],
                ["1f1cf5d7-a15b-49fd-9e64-fc1f271fc4bb", "printServer", "Servidor de Impressão"]);

            // IsActive is false for the first two screens and true for the last two. Since the
            // first row holds false, the column gets the INTEGER store type no matter what the
            // later rows contain.
            Insert(migrationBuilder, "TerminalScreens", ["Code", "Name", "IsActive"],
                ["2921e236-df13-4e63-8616-fa0445a7ec7e", "eggsReceipt", "Receção de Ovos", false],
                ["56c11c77-bb1d-4123-b881-cb1e1f2fb8bf", "packingMaterialTransport", "Transporte Mat. Embalamento", false],
                ["fe306012-55e3-4aa2-85d6-9a72201883dc", "productionConfirmation", "Produção - Confirmação", true],
                ["8d83aac4-8d31-4746-b698-82b6dd770813", "eggTransport", "Transporte de Ovos", true]);

            // Code is the only column, so each row has two values: the Id and the Code. Insert
            // widens each row to five columns.
            Insert(migrationBuilder, "StockTrackingTypes", ["Code"],
                ["7f162576-0291-499b-b893-c90d45c52b16", "lot"],
                ["b850ab42-e99c-4a5b-b5a5-6b9d330d085b", "none"]);

            // The Codes are lowercase with no separators, unlike the underscore or camel-case
            // Codes in other tables. A match by Code must use this exact form.
            Insert(migrationBuilder, "ProductTypes", ["Code", "Name"],
                ["6d8c33d4-f3d5-4b96-b23f-193533875791", "rawegg", "Ovo Cru"],
                ["848a88a0-39b5-4728-8516-a6b2d4af129e", "gradedegg", "Ovo Classificado"],
                ["7dba0deb-6c8f-4a99-b8d0-7e30ab375158", "packagedegg", "Ovo Embalado"],
                ["2ada8bc1-88f7-42a7-8914-c2bdbf6a1fb4", "packingmaterial", "Material de Embalagem"]);

            // Only Code is seeded. The three Codes are camel-case, like the terminal Codes.
            Insert(migrationBuilder, "LotTypes", ["Code"],
                ["30ea1fcb-f7ee-459f-8a07-34958dba7ccf", "hatchery"],
                ["b6d541a2-8361-47cd-a540-45371e6ca822", "purchased"],
                ["76c9f256-0b36-4ba8-9ef0-59a5a8f0bee8", "finishedProduct"]);

            // Two grades, each with a one-letter Code and a matching Name.
            Insert(migrationBuilder, "EggGrades", ["Code", "Name"],
                ["00810bea-164e-4f81-ab39-ace600a7876a", "A", "Classe A"],
                ["63a469b5-ddc9-4625-bbf2-8183dac9dd02", "B", "Classe B"]);

            // Each size's MinWeight equals the previous size's MaxWeight (0–53, 53–63, 63–73, 73
            // upward), so the ranges touch with no gaps. XL's null MaxWeight is not a string, so
            // Insert passes it through as is. The first row holds decimals in both weight columns,
            // so both become TEXT.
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

            // This table has no Code column; Name comes first. Factor is a decimal, so it is
            // stored as TEXT. IsSystemBaseUnit is a bool, so it is stored as INTEGER. The only
            // unit has Factor 1 and is marked as the base unit.
            Insert(migrationBuilder, "UOM", ["Name", "Abbreviation", "Factor", "IsSystemBaseUnit"],
                ["bf978a58-4a29-4d07-bd33-eefc001cc82f", "Unidade", "UN", 1m, true]);

            // A single pallet type marked Active. Its bool makes that column INTEGER.
            Insert(migrationBuilder, "HandlingUnitTypes", ["Code", "Name", "Active"],
                ["b32d37aa-86d2-49ca-a233-bccd26b950b0", "pallet", "Palete", true]);

            // ISO 3166-1: the alpha-2 code and the Portuguese short name.
            Insert(migrationBuilder, "Countries", ["Iso2", "Name"],
                ["c9ba8dc7-d0ab-4c4d-be10-adacee448328", "AD", "Andorra"],
                ["ee24a3c8-c804-4fd4-8cb2-a0bd8d480cdf", "AE", "Emirados Árabes Unidos"],
                ["553130e9-2094-4190-9195-37dbcedb813b", "AF", "Afeganistão"],
                ["dc44276c-7813-4e80-b419-719b2a594908", "AG", "Antígua e Barbuda"],
                ["0b9922ff-c82f-4964-9bec-a3c46cdb1803", "AI", "Anguilla"],
                ["33bc167b-fa70-4615-840b-808c470472e5", "AL", "Albânia"],
                ["1d4d40eb-4188-4518-a881-16ed5cbb12e6", "AM", "Arménia"],
                ["f4ad1657-a6a4-4223-a50b-3f7a1aac5b6c", "AO", "Angola"],
                ["fef3bf66-947c-41ed-bb7f-b3046b64041f", "AQ", "Antártida"],
                ["c5fcf3ea-7218-406c-91bf-10998e1f0502", "AR", "Argentina"],
                ["894fd55a-48dc-48f9-a000-44083586c1b6", "AS", "Samoa Americana"],
                ["65d5e26a-32c7-464b-9ad7-788b5354e28e", "AT", "Áustria"],
                ["995570a1-bce5-4459-ac4c-1be4fa3980ff", "AU", "Austrália"],
                ["2cd6b480-18ec-4be7-9c4f-e10e41113a80", "AW", "Aruba"],
                ["ff752e43-d4a2-4114-a38a-5e4e7ecc017f", "AX", "Ilhas Alanda"],
                ["95c12bfd-1774-4d61-98b7-d4deb6092ba8", "AZ", "Azerbaijão"],
                ["899b3c9e-d9da-4d35-8357-e6fd2f3514b4", "BA", "Bósnia e Herzegovina"],
                ["c4d8a539-d5b5-4e9c-99d6-50f223cadecc", "BB", "Barbados"],
                ["ef176a87-7d5d-4e63-ba71-eb454eddf544", "BD", "Bangladeche"],
                ["768fda54-8d85-41fc-9e75-3f7d46c79a29", "BE", "Bélgica"],
                ["c68eaed0-acad-47f0-8aaf-246b4a49e5c3", "BF", "Burkina Faso"],
                ["3c3d1835-6ff2-44a5-97ef-598f1734ffa1", "BG", "Bulgária"],
                ["143112dd-f21d-46ba-b585-59cd865c46a1", "BH", "Barém"],
                ["797fc557-5565-429f-a561-873ab53c1a84", "BI", "Burundi"],
                ["72f25570-ee55-4290-bb58-3a0aac25e242", "BJ", "Benim"],
                ["db4d5ed6-7632-4de9-be3f-ed50e614ab6a", "BL", "Saint Barthélemy"],
                ["9e9fb875-50bc-48d1-9d96-f5dfe80d6488", "BM", "Bermudas"],
                ["cf4b0291-7c52-445d-81e1-0eabed26cfc3", "BN", "Brunei"],
                ["c5598cc9-e606-4694-9fdb-c122e668ab8d", "BO", "Bolívia, Estado Plurinacional da"],
                ["b2cda377-9b19-4ebc-8331-172e88a6a364", "BQ", "Bonaire, Santo Eustáquio e Saba"],
                ["36055e4e-8673-4497-be3a-7683de502ac0", "BR", "Brasil"],
                ["03aad27b-1154-4207-ba14-3827a640a3cf", "BS", "Bahamas"],
                ["dcbdd2ba-390f-44c7-911f-f0dcefb34194", "BT", "Butão"],
                ["428ed966-1728-484a-bb34-f9ef2598601a", "BV", "Ilha Bouvet"],
                ["c3a1fbde-8464-4cf2-ba19-09c7566293a7", "BW", "Botsuana"],
                ["0994391f-cb13-4463-b697-f61ac9b31909", "BY", "Bielorússia"],
                ["80949e06-76a2-4dc8-aad1-9472a8642ff4", "BZ", "Belize"],
                ["ae348915-6e1e-4876-b6a7-f640ab0cbfc4", "CA", "Canadá"],
                ["8d8c60f5-ebc8-4e45-a250-178a14ad741a", "CC", "Ilhas Cocos"],
                ["3ca8b966-6db6-408a-9a58-836b93bd8e6c", "CD", "Congo, República Democrática do"],
                ["b38d70c2-44c0-42a1-9f84-584e42e29573", "CF", "República Centro-Africana"],
                ["e8076194-572c-4ce2-9196-4defe6ae1b7b", "CG", "Congo"],
                ["c031c235-651f-4717-adfd-f0d6a5460bcf", "CH", "Suíça"],
                ["a02e558c-4428-4c97-9ea3-886271faf231", "CI", "Costa do Marfim"],
                ["98447171-793d-435f-a819-5a43a357522c", "CK", "Ilhas Cook"],
                ["c733163f-1127-47fa-8cf6-b8feba20bab5", "CL", "Chile"],
                ["c520cfef-2b8d-4ec8-97ca-4dd674316465", "CM", "Camarões"],
                ["eddbddad-1f76-4391-9cb6-3e62cadd23d6", "CN", "China"],
                ["eba71c1b-6b0f-4a47-bab8-9e455c301b94", "CO", "Colômbia"],
                ["108a8bb9-6642-4fd9-b552-6cdc76cfd26a", "CR", "Costa Rica"],
                ["0b09d5f9-dea3-4251-9fb9-1a38924ccdd8", "CU", "Cuba"],
                ["73d12b91-7fc5-4fa2-9f00-44644fb63d89", "CV", "Cabo Verde"],
                ["4db8ed8a-95bf-40e9-8163-1a283deaedc9", "CW", "Curação"],
                ["c5a4bace-fd58-41c2-9a10-f389e9b8dfa2", "CX", "Ilha Natal"],
                ["e3cdd031-02af-41ce-b0f0-5f0b6bfaf8ca", "CY", "Chipre"],
                ["4b789609-b622-4b15-a617-7e7a5fccbe46", "CZ", "Chéquia"],
                ["01ad39aa-0727-4b79-9ce2-c4c7aea7c41f", "DE", "Alemanha"],
                ["6c3ed586-0fbc-4df8-a1a5-2f4a11d81d71", "DJ", "Djibouti"],
                ["275088a9-5772-4e99-92fb-df23c27436c9", "DK", "Dinamarca"],
                ["43750a86-1041-474d-8e1c-b11c456f195b", "DM", "Dominica"],
                ["9659ad6b-9627-4666-a85c-cd49fb52aca8", "DO", "República Dominicana"],
                ["f9ab1a6a-cdcc-485c-b3ed-89b413c3c2a7", "DZ", "Argélia"],
                ["38d54226-6c87-4f98-90ed-31c1de521ce5", "EC", "Equador"],
                ["9edb9b52-969a-498a-b928-f8a1eff69c0a", "EE", "Estónia"],
                ["4bdf9d77-b695-4fa1-8b10-a34e52b14f18", "EG", "Egito"],
                ["8d634d6a-51f0-450d-94c7-f3b1727ad7bc", "EH", "Saara Ocidental"],
                ["25ab558b-8a2f-44f4-9026-6286dfe7a79d", "ER", "Eritreia"],
                ["09259e66-dda9-483e-9263-5f79f4daa293", "ES", "Espanha"],
                ["61be39ef-04cd-4499-84fe-d13459284dc3", "ET", "Etiópia"],
                ["887375e1-c04c-4238-847a-c6c23d100c79", "FI", "Finlândia"],
                ["e3388ed8-5c38-412d-bc4d-3ea24daffb39", "FJ", "Fiji"],
                ["e12b673e-d66f-423d-8aa9-326b9d7a98a7", "FK", "Ilhas Falkland (Malvinas)"],
                ["1771eef6-1d62-47c7-81ed-cd65d7bd5b09", "FM", "Micronésia, Estados Federados da"],
                ["b21fcebb-2028-479b-b6f8-85c3940bca1e", "FO", "Ilhas Faroé"],
                ["ce7bebc0-0cf5-4580-9a9a-1b58fb65b5c7", "FR", "França"],
                ["e881ffa8-a764-43a6-9b0a-adf782cad413", "GA", "Gabão"],
                ["2c97b5d1-6276-4206-b4e4-2699e3a77917", "GB", "Reino Unido"],
                ["a461b8b2-40e9-414b-ab6c-422f7c86122e", "GD", "Granada"],
                ["dabba93f-f694-4016-9070-766bd6d3c2bb", "GE", "Geórgia"],
                ["5a818ec6-41a2-4cd6-b23c-137ee6376e8a", "GF", "Guiana Francesa"],
                ["ccc4b1fb-5a6d-44a7-b62d-3e144cfc048d", "GG", "Guernsey"],
                ["277406a8-3c46-4235-a398-313bd3ec3551", "GH", "Gana"],
                ["5d5eaf15-534f-471f-8c5f-dc8e98bf1189", "GI", "Gibraltar"],
                ["f7b90388-3876-47e0-9e09-1c74f78697ed", "GL", "Gronelândia"],
                ["1ec967ae-0273-4968-97b5-087f4f0ca163", "GM", "Gâmbia"],
                ["6abbaaf7-ad49-4a5a-bd35-be2820b0006f", "GN", "Guiné"],
                ["bf8e6ddb-46e7-4471-b662-d91ec695f6d9", "GP", "Guadalupe"],
                ["4164829d-4c72-4151-96c5-c49198ed3723", "GQ", "Guiné Equatorial"],
                ["998313cd-45c1-444a-baa7-d36fd316bdf1", "GR", "Grécia"],
                ["ca1bcac5-7440-4f3f-8a65-84326d569eb8", "GS", "Ilhas Geórgia do Sul e Sandwich do Sul"],
                ["13f016bc-98eb-4bce-8546-4c9104adec43", "GT", "Guatemala"],
                ["1e6bb444-b196-4c1f-ba22-52e5c3989097", "GU", "Guam"],
                ["6914824c-2035-4361-9254-47545d29b16c", "GW", "Guiné-Bissáu"],
                ["07a5cb03-1d21-4358-a854-d8498fce143a", "GY", "Guiana"],
                ["9411b3cd-af77-4c06-a4e8-e1cd5b5dd952", "HK", "Hong Kong"],
                ["88982b04-68cf-4ec6-b74d-83e9a32760f8", "HM", "Ilha Heard e Ilhas McDonald"],
                ["c8d10c0c-173f-4580-b4cb-6767e5d6739e", "HN", "Honduras"],
                ["369af85e-571a-42fa-a847-9387b27d7c09", "HR", "Croácia"],
                ["0f414b9b-1a9e-4026-9d39-919980a1fb9d", "HT", "Haiti"],
                ["1bca04cb-2e9f-4c7c-aaa3-c8637bc3cebe", "HU", "Hungria"],
                ["fa817f64-3737-4cba-83ba-0519b857d5e1", "ID", "Indonésia"],
                ["2a335c9f-690a-4dc8-96ad-9add0d1272cb", "IE", "Irlanda"],
                ["8cc01164-2692-4b8a-8d77-9bab3c44c704", "IL", "Israel"],
                ["a503789c-6729-43da-8042-52ed8d154cc3", "IM", "Ilha de Man"],
                ["72e8c00f-f6a6-476a-a4ad-31cae7df8e99", "IN", "Índia"],
                ["c23eba69-f372-4e78-a962-96b1dfe23bcc", "IO", "Território Britânico do Oceano Índico"],
                ["fb252a1b-2e90-4b81-96e7-2a1e87cf18be", "IQ", "Iraque"],
                ["3467e4c2-ee1e-45b1-aaf0-3a5624dc9b9a", "IR", "Irão, República Islâmica do"],
                ["666e0d98-76df-463f-a745-f16166649f72", "IS", "Islândia"],
                ["b56b2c52-5196-46fa-b5d3-f2d2b218317f", "IT", "Itália"],
                ["552bdae4-7bb7-4deb-8b79-610edd08f684", "JE", "Jersey"],
                ["541b5a3b-916c-4dc7-8465-60d57bb804ee", "JM", "Jamaica"],
                ["66338d17-5fff-4885-acd9-0eb03faa22c0", "JO", "Jordânia"],
                ["8b400ac2-8f9f-429e-96f2-23f991dc6c78", "JP", "Japão"],
                ["8c9b08a0-fb16-4aba-82f8-be8f4b35f529", "KE", "Quénia"],
                ["44446cd2-73eb-4477-a759-8d0116551658", "KG", "Quirguistão"],
                ["80589b64-5353-42ee-9b54-f80b6ec36217", "KH", "Camboja"],
                ["a28e4d25-c089-4e01-815b-c05571afcb8d", "KI", "Kiribati"],
                ["877648ae-0730-4244-bbd9-0d4190b29eb1", "KM", "Comores"],
                ["5dad4dd1-0f24-4146-92ed-91061610909a", "KN", "São Cristóvão e Nevis"],
                ["c13c4c7d-7832-443d-ab44-25691d8dbf20", "KP", "Coreia, República Popular Democrática da"],
                ["60c08535-95a4-4161-a221-a7132cccefa7", "KR", "Coreia, República da"],
                ["b5e0aa05-e9b1-4618-9a13-295b956b894b", "KW", "Kuwait"],
                ["06b34d69-9359-41e2-a7ea-982942d9426b", "KY", "Ilhas Caimão"],
                ["17ddfa73-e2c9-4a4a-929f-2241569163d9", "KZ", "Cazaquistão"],
                ["97339f9f-1c9a-44b9-b8c4-e3adb5e4c477", "LA", "República Democrática Popular do Laos"],
                ["49e43aaf-4205-44d9-8460-a32140da0aaf", "LB", "Líbano"],
                ["c8681e73-3dd2-4054-b10c-ce0c00141501", "LC", "Santa Lúcia"],
                ["cb937a9e-23a9-4c15-a6b8-adfbba8b8518", "LI", "Liechtenstein"],
                ["23998b4c-b2a3-4d33-9231-1e6ae2289534", "LK", "Sri Lanka"],
                ["5e80815b-a62f-4d7c-b122-1d0d094abf93", "LR", "Libéria"],
                ["7814def8-366c-4b30-aa1d-7ccc54b5fe35", "LS", "Lesoto"],
                ["d87fc09c-b964-4061-9203-bc9025f4e67e", "LT", "Lituânia"],
                ["ebd485de-0fc4-4b7c-95d9-ab675a945f40", "LU", "Luxemburgo"],
                ["602ab141-d715-4037-b312-ecf805132de0", "LV", "Letónia"],
                ["2e8bd988-8e4d-4e4b-afc0-e69971aa5bdb", "LY", "Líbia"],
                ["695caeec-5c62-4588-a2a5-150685bcd87c", "MA", "Marrocos"],
                ["e9ef85e1-178c-4544-be24-b2a8ce3f5684", "MC", "Mónaco"],
                ["6c86e359-a85f-4daa-a3df-d379c20ffe1a", "MD", "Moldávia, República da"],
                ["782ec024-d364-4033-b814-236296dccaa1", "ME", "Montenegro"],
                ["99d66eb9-d559-45c8-93e1-2f2fab2245de", "MF", "São Martin (Território Francês)"],
                ["48ff60b9-b9aa-41ac-acdf-85eba9adbdbd", "MG", "Madagáscar"],
                ["94c2faab-2f2a-4383-8a35-4a66c9071071", "MH", "Ilhas Marshall"],
                ["04e5dc8f-154a-4a1c-a211-a0ab3d97f8d5", "MK", "Macedónia do Norte"],
                ["99c8704c-47e5-4465-b05c-75e4972e1c0d", "ML", "Mali"],
                ["5b0cf1d5-2d12-48a6-93d3-86fb23237c43", "MM", "Birmânia"],
                ["dc47103e-e5bf-40ef-90e1-66f644565513", "MN", "Mongólia"],
                ["94c0b4d0-ec4e-4f3e-a002-06f9edc1ab1f", "MO", "Macau"],
                ["65d8094d-f189-4830-b717-d0b98e480c56", "MP", "Ilhas Marianas do Norte"],
                ["f48ff9f9-fd99-48bb-91ef-30591373a34a", "MQ", "Martinica"],
                ["93386194-7c18-444f-8651-8eb74eb2334b", "MR", "Mauritânia"],
                ["2bcfd56d-605b-4dd8-b877-d57b96665925", "MS", "Monserrate"],
                ["713bab7b-8fa8-4117-b0b2-b8abc1285c65", "MT", "Malta"],
                ["0c14fdf9-b931-4db7-ac9d-51a2ae847def", "MU", "Maurícia"],
                ["90b48503-0076-4e6f-b4f9-a802cda36827", "MV", "Maldivas"],
                ["6b4e94ba-fd90-450f-abdb-9cad4dd323c8", "MW", "Malawi"],
                ["d26d576c-3522-4285-b4ba-55bb4be8a2d9", "MX", "México"],
                ["5495ef06-13c9-4568-b563-937d58e1a7d3", "MY", "Malásia"],
                ["fa144e03-43f9-48f4-82de-bcb98fc02a82", "MZ", "Moçambique"],
                ["26c1f119-4416-4cf4-ae0c-ee0d469b2778", "NA", "Namíbia"],
                ["39497eb3-4a79-4698-a555-9104204b859b", "NC", "Nova Caledónia"],
                ["6f677b03-0c49-4d61-84e0-f229a426b11c", "NE", "Níger"],
                ["7f43b995-b325-4001-810d-2708bd4b26e9", "NF", "Ilha Norfolk"],
                ["5207b900-bcca-4427-b9c5-fbbb28b0ecf8", "NG", "Nigéria"],
                ["4bccfec0-b83c-4290-8edf-720fea0b1423", "NI", "Nicarágua"],
                ["784b584f-70ed-494e-9e92-b8d6bb907b12", "NL", "Países Baixos"],
                ["0571bda9-b1c5-4f45-ac48-d22493a4f384", "NO", "Noruega"],
                ["47577eae-b4b1-4fc1-81ed-e490fc9b53db", "NP", "Nepal"],
                ["4c99762e-35b1-4f04-bd70-9e114d450812", "NR", "Nauru"],
                ["28af0669-da24-4ed5-9e41-35ff7ea1c1ff", "NU", "Niue"],
                ["8580cf48-84a1-4fd9-b0f3-19c27e253dbb", "NZ", "Nova Zelândia"],
                ["9f0353f1-a148-4857-a97d-5ad9045357d2", "OM", "Omã"],
                ["db15c5d6-dd72-4570-bff3-36bfa0edffbd", "PA", "Panamá"],
                ["7e032146-817d-4341-9e68-122f09a140b2", "PE", "Peru"],
                ["289bb609-42ed-4e65-9bbe-74bddead4515", "PF", "Polinésia Francesa"],
                ["2e61fd47-fcfa-4891-b864-a8bdbf56ee2b", "PG", "Papua Nova Guiné"],
                ["8e1ed207-cd10-4473-bf53-67b5b4a4f616", "PH", "Filipinas"],
                ["ac06ecbf-3bd0-47a0-b323-97669ae03e54", "PK", "Paquistão"],
                ["5ffaa4c4-fddc-4bef-ade0-becf7ab68b90", "PL", "Polónia"],
                ["1a3d56dd-08ab-4ef9-a750-46adaebecf52", "PM", "Saint Pierre e Miquelon"],
                ["597f4988-9587-418b-9840-2b22737883dd", "PN", "Pitcairn"],
                ["c3b36e89-d0a0-4896-a14a-636407952cef", "PR", "Porto Rico"],
                ["1a85d738-0baa-425a-937d-7aaa3a4f533d", "PS", "Palestina, Estado da"],
                ["debc6fe6-d622-419c-b3de-15248a52c0ab", "PT", "Portugal"],
                ["deb8efbe-a427-41ac-83c3-45798ab97574", "PW", "Palau"],
                ["8a35d1b7-2972-41fa-8dfc-01e520111c06", "PY", "Paraguai"],
                ["9cb4ad50-95bf-44db-b4a8-0954c3e344b5", "QA", "Catar"],
                ["d27b1558-91bc-4e53-bf57-bec9ae6adf7d", "RE", "Ilha Reunião"],
                ["d73d3d07-a56e-4237-b759-37a792f0e1d6", "RO", "Roménia"],
                ["2c2c9e3a-33bb-444a-b8f4-8404930245ee", "RS", "Sérvia"],
                ["a2c6dfbd-13c2-42d1-a368-77b4569111c0", "RU", "Federação Russa"],
                ["77029c67-049c-4772-8dbb-5e87d1ab2167", "RW", "Ruanda"],
                ["bed2ded3-efb0-47e5-8ddb-b0c763afe887", "SA", "Arábia Saudita"],
                ["783a49d7-ced6-4c28-ad93-3424563403a3", "SB", "Ilhas Salomão"],
                ["e7bbc421-3bd5-44ce-966b-51d577e75da1", "SC", "Seychelles"],
                ["f279b08b-9224-438e-9e22-eaca8281e17d", "SD", "Sudão"],
                ["9eda318b-20cc-4cba-adfb-7af568d974dd", "SE", "Suécia"],
                ["db89b62c-61a4-45fc-946b-ff7d4647bcb6", "SG", "Singapura"],
                ["ba3ec6df-37ee-481f-8f17-654e9a71fc6d", "SH", "Santa Helena, Ascensão e Tristão da Cunha"],
                ["d549965e-dffc-48a0-8d0d-963d750cc692", "SI", "Eslovénia"],
                ["ffbb8369-ab33-4b37-a58c-bf37677a10dd", "SJ", "Svalbard e Jan Mayen"],
                ["6d3daf4d-c2ee-4df2-b944-cb642b86a651", "SK", "Eslováquia"],
                ["4136e00b-4691-483c-9071-0785e8ca844f", "SL", "Serra Leoa"],
                ["8445fd7e-3886-4d47-a44e-feab09d9e71d", "SM", "San Marino"],
                ["e3245fe8-cafd-425b-b54f-5ff0232a73e5", "SN", "Senegal"],
                ["28969b0d-1ede-4b14-92fb-ab83ce22c9a7", "SO", "Somália"],
                ["d1d9abf4-a2e1-4e7f-b3a2-b327ded8973e", "SR", "Suriname"],
                ["ba04e924-c7ca-40a5-9c8d-9f92679cebd9", "SS", "Sudão do Sul"],
                ["d86e88e9-a3df-45df-97d0-df333ea419d7", "ST", "São Tomé e Príncipe"],
                ["51751ec0-1a6d-4633-8ff9-db6d79410c57", "SV", "El Salvador"],
                ["6a0f1b0f-c803-4b2d-baf8-490119b17b02", "SX", "São Martinho (Países Baixos)"],
                ["7af0d7be-7f6b-4fb6-9943-6f874a791e2f", "SY", "República Árabe Síria"],
                ["34848199-1f23-4dc5-9e99-624b1a83d1b6", "SZ", "Suazilândia"],
                ["39b90976-df1d-4611-b10a-57cbcd972ee7", "TC", "Ilhas Turcas e Caicos"],
                ["d1d8dbec-48c2-4ffa-b449-2417afa03fbc", "TD", "Chade"],
                ["0a0578d0-df6e-4140-8fc4-3bbaa807e7f0", "TF", "Territórios Franceses do Sul"],
                ["03cd6c2e-7e08-4d94-beb8-63d007d0ce7f", "TG", "Togo"],
                ["6965fe9b-588e-46c2-bd80-c039a396d86a", "TH", "Tailândia"],
                ["da963f61-afa6-47d5-bef5-928cd8645af8", "TJ", "Tajiquistão"],
                ["b2d0602e-ae95-4662-b8e3-c404da465e8a", "TK", "Tokelau"],
                ["a14afb44-dd5f-4c68-8c45-a7de222c5432", "TL", "Timor-Leste"],
                ["5669e63b-36ba-416a-b6e2-b37f2d44e86d", "TM", "Turquemenistão"],
                ["4e574410-9659-49da-b9d4-c8d38ad8ec53", "TN", "Tunísia"],
                ["dd739d18-fdb2-42e9-9318-dd9346f51116", "TO", "Tonga"],
                ["6cfc7fb9-dd42-4401-bbea-2fa6d99e122f", "TR", "Turquia"],
                ["77ece9ac-50e0-4078-bbd0-47cb3168eff1", "TT", "Trindade e Tobago"],
                ["53a261fa-037a-409a-bb12-062449db310a", "TV", "Tuvalu"],
                ["cf7ce3bf-d8ec-4455-bba9-673b6544aa73", "TW", "Taiwan, Província da China"],
                ["cf3dd8f1-ad2f-4ff8-aa20-181895ff35ff", "TZ", "Tanzânia, República Unida da"],
                ["f080ea83-0452-4dde-beac-74d196ac8ee6", "UA", "Ucrânia"],
                ["b78b6e94-077a-4635-979d-e7d102a4c1cf", "UG", "Uganda"],
                ["bb10a2ce-3562-43ad-a63a-59bba7d60a21", "UM", "Ilhas Menores Distantes dos Estados Unidos"],
                ["2e1f4172-c01f-4912-8834-709d2667b127", "US", "Estados Unidos"],
                ["66b57a64-dcfe-4bc9-a9f3-f12da37fe6bc", "UY", "Uruguai"],
                ["1451df5a-5c95-4797-be39-ebec45693ce2", "UZ", "Uzbequistão"],
                ["bf5b72ae-bb8c-4b3f-bf69-aa3143be65bc", "VA", "Santa Sé (Estado da Cidade do Vaticano)"],
                ["704031b8-7f9b-470f-97f7-87d498228741", "VC", "São Vicente e Granadinas"],
                ["098fcec9-91ce-4673-baa9-a1f71cf0522f", "VE", "Venezuela, República Bolivariana da"],
                ["3e04a04a-7816-4189-a15a-432c046fbfa2", "VG", "Ilhas Virgens, Britânicas"],
                ["69313f91-ab01-47df-914f-c81bf736751d", "VI", "Ilhas Virgens, Estados Unidos"],
                ["0e9f8111-b601-4bf0-b0ac-38e2dac34490", "VN", "Vietname"],
                ["979e3c8d-1a34-4d0f-9088-f746547d4e84", "VU", "Vanuatu"],
                ["7c3294a5-9911-45e9-bb90-7f44e25d9901", "WF", "Wallis e Futuna"],
                ["769dd2f9-bce4-47c7-98b0-c0dc3744fcce", "WS", "Samoa"],
                ["c160f7be-66bb-44d9-9287-6abde6fbd351", "YE", "Iémen"],
                ["5d857238-d473-4f7f-9b0b-0d37a9230a99", "YT", "Mayotte"],
                ["94a9836f-fe89-4cd6-8ec3-12af3b992bad", "ZA", "África do Sul"],
                ["912643aa-7213-409a-955e-ca0670313c6b", "ZM", "Zâmbia"],
                ["f13fa716-aeae-43ff-b56e-dca8edd5b684", "ZW", "Zimbábue"]);
        }

        /// <summary>
        /// Down removes every row of each seeded table, not just the Ids written by Up, so rows
        /// added to these tables after seeding are deleted as well.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The tables run in exactly the reverse order of Up. Rows that point at other rows,
            // such as the mappings and Locations, are deleted before DocumentStatuses,
            // DocumentTypes and LocationTypes. Each name is wrapped in double quotes, so it must
            // match the table name exactly, including AtivityStatuses.
            foreach (var table in new[] { "Countries", "HandlingUnitTypes", "UOM", "EggProductionSystems", "EggSizes", "EggGrades", "LotTypes", "ProductTypes", "StockTrackingTypes", "TerminalScreens", "TerminalTypes", "Locations", "LocationTypes", "ProductionRunSupplyStatuses", "ProductionRunStatuses", "ProductionStates", "DocumentTypeDocumentStatusMappings", "DocumentStatuses", "DocumentTypes", "AtivityStatuses" })
                migrationBuilder.Sql($"DELETE FROM \"{table}\"");
        }

        /// <summary>
        /// Inserts rows whose first value is the Id; created/updated at DateTime.MinValue, not deleted.
        /// </summary>
        private static void Insert(MigrationBuilder migrationBuilder, string table, string[] columns, params object[][] rows)
        {
            // The array has one row per seed row and four more columns than were listed. For
            // example, the 28 mapping rows with 12 listed columns give a 28 by 16 array. Each seed
            // row must hold at least columns.Length + 1 values; a shorter row makes the indexing
            // below throw IndexOutOfRangeException.
            var values = new object[rows.Length, columns.Length + BaseColumns.Length];
            // Each seed row is copied into the array in its original order, so the insert order
            // within a table follows the order in Up.
            for (int r = 0; r < rows.Length; r++)
            {
                // The leading value must be a string holding a GUID. A value of another type
                // throws InvalidCastException, and malformed text throws FormatException, which
                // stops the migration.
                values[r, 0] = Guid.Parse((string)rows[r][0]);
                // CreatedAt and UpdatedAt both get DateTime.MinValue, so every seeded row carries
                // the same placeholder timestamps instead of the time the migration ran.
                values[r, 1] = DateTime.MinValue;
                values[r, 2] = DateTime.MinValue;
                // IsDeleted is false for every seeded row. Because this is a bool in the first
                // row, the column gets the INTEGER store type.
                values[r, 3] = false;
                // Listed column c reads seed value c + 1, skipping the Id, and lands at array
                // column c + 4, after the shared columns. For example, Locations TypeId is c = 2:
                // it reads rows[r][3] and writes values[r, 6], parsed to a Guid because the name
                // ends in "Id". Non-string values, including null, are copied unchanged.
                for (int c = 0; c < columns.Length; c++)
                    values[r, c + BaseColumns.Length] = rows[r][c + 1] is string s && columns[c].EndsWith("Id") ? Guid.Parse(s) : rows[r][c + 1];
            }
            // This migration carries no target model, so each column's SQLite store type comes from
            // its values: INTEGER for bool and int, TEXT for the rest.
            var columnTypes = Enumerable.Range(0, values.GetLength(1))
                .Select(c => values[0, c] is bool or int ? "INTEGER" : "TEXT").ToArray();
            // Store types come only from row 0. A column that is null or decimal in the first row
            // becomes TEXT even if later rows hold an int or a bool. Calling Insert with no rows
            // throws when values[0, c] is read. The column list puts BaseColumns first so that it
            // lines up with both the values array and columnTypes.
            migrationBuilder.InsertData(table, [.. BaseColumns, .. columns], columnTypes, values);
        }
    }
}
