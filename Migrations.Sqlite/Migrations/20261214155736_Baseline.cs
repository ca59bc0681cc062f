/*
 * Builds the whole SQLite schema from empty in one step: Up creates every table and then every
 * index, and Down drops the tables again. Tables are created in dependency order. Lookup tables
 * with no foreign keys come first, then the tables that reference them, so each ForeignKey names a
 * table that already exists; Down drops dependents before their principals. Every table has a TEXT
 * Guid primary key named Id plus the same audit columns CreatedAt, CreatedByUserId, UpdatedAt,
 * UpdatedByUserId and IsDeleted, and every table gets one index on IsDeleted and one on UpdatedAt.
 * SQLite has no native Guid, DateTime, bool or decimal type, so Guids, dates and decimals are
 * stored as TEXT and bools as INTEGER 0 or 1.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Migrations.Sqlite.Migrations
{
    /// <inheritdoc />
    public partial class Baseline : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // This is a lookup table referenced through ActivityStatusId by Products and BOMs.
            // Both of those foreign keys, and the IX_AtivityStatuses_* indexes, name the table
            // AtivityStatuses exactly, so renaming it means changing all of them together. Code
            // and Description are NOT NULL, so an insert must supply both.
            migrationBuilder.CreateTable(
                name: "AtivityStatuses",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Code = table.Column<string>(type: "TEXT", nullable: false),
                    Description = table.Column<string>(type: "TEXT", nullable: false),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    // Id is TEXT with nullable false. SQLite would otherwise accept NULL in a
                    // primary key that is not an INTEGER, so the NOT NULL is what keeps every row
                    // addressable by Id.
                    table.PrimaryKey("PK_AtivityStatuses", x => x.Id);
                });

            // Countries is the most widely referenced lookup table. Addresses, Carriers (through
            // two columns), Company, Customers, Suppliers, Locations and CustomerAddresses all
            // point at it, so a country in use cannot be deleted while foreign keys are enforced.
            // Iso2 is nullable, so a country may exist without that code.
            migrationBuilder.CreateTable(
                name: "Countries",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    Iso2 = table.Column<string>(type: "TEXT", nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Countries", x => x.Id);
                });

            // Holds a DocumentId with an old and a new status Id, a ChangedAt time and a
            // ChangedByUserId. None of these Ids has a foreign key or an index, so the database
            // does not check that they name existing rows. All are nullable, so
            // OldDocumentStatusId can stay empty for a first status.
            migrationBuilder.CreateTable(
                name: "DocumentStatusChanges",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    DocumentId = table.Column<Guid>(type: "TEXT", nullable: true),
                    OldDocumentStatusId = table.Column<Guid>(type: "TEXT", nullable: true),
                    NewDocumentStatusId = table.Column<Guid>(type: "TEXT", nullable: true),
                    ChangedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    ChangedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_DocumentStatusChanges", x => x.Id);
                });

            // Color is NOT NULL like Code and Description, so every status must carry a colour
            // value. The column is plain TEXT, so its format is not checked here.
            // Documents.DocumentStatusId is the only foreign key to this table.
            migrationBuilder.CreateTable(
                name: "DocumentStatuses",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Code = table.Column<string>(type: "TEXT", nullable: false),
                    Description = table.Column<string>(type: "TEXT", nullable: false),
                    Color = table.Column<string>(type: "TEXT", nullable: false),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_DocumentStatuses", x => x.Id);
                });

            // Pairs a DocumentTypeId with a DocumentStatusId and attaches a SortOrder and ten NOT
            // NULL flags to the pair. Neither Id has a foreign key or a unique index, so the
            // database neither checks them nor stops the same pair from being stored twice. Each
            // flag is INTEGER 0 or 1 and must be given on insert.
            migrationBuilder.CreateTable(
                name: "DocumentTypeDocumentStatusMappings",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    DocumentTypeId = table.Column<Guid>(type: "TEXT", nullable: true),
                    DocumentStatusId = table.Column<Guid>(type: "TEXT", nullable: true),
                    SortOrder = table.Column<int>(type: "INTEGER", nullable: false),
                    IsInitial = table.Column<bool>(type: "INTEGER", nullable: false),
                    AllowEdit = table.Column<bool>(type: "INTEGER", nullable: false),
                    CanBeSelected = table.Column<bool>(type: "INTEGER", nullable: false),
                    MovesStockIn = table.Column<bool>(type: "INTEGER", nullable: false),
                    MovesStockOut = table.Column<bool>(type: "INTEGER", nullable: false),
                    MovesIncoming = table.Column<bool>(type: "INTEGER", nullable: false),
                    MovesOutgoing = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsFinal = table.Column<bool>(type: "INTEGER", nullable: false),
                    CanBeCanceled = table.Column<bool>(type: "INTEGER", nullable: false),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_DocumentTypeDocumentStatusMappings", x => x.Id);
                });

            // OperationTypeCode is free TEXT, not a foreign key, so its allowed values are not
            // enforced by the schema. AffectsStock is a NOT NULL INTEGER flag. Documents
            // references this table by DocumentTypeId and also keeps its own DocumentTypeCode and
            // DocumentTypeDescription copies.
            migrationBuilder.CreateTable(
                name: "DocumentTypes",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Code = table.Column<string>(type: "TEXT", nullable: false),
                    Description = table.Column<string>(type: "TEXT", nullable: false),
                    OperationTypeCode = table.Column<string>(type: "TEXT", nullable: false),
                    AffectsStock = table.Column<bool>(type: "INTEGER", nullable: false),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_DocumentTypes", x => x.Id);
                });

            // Has only Id and the audit columns, so each row is known by its Guid alone.
            // Products.EggDefectId is the one reference to it.
            migrationBuilder.CreateTable(
                name: "EggDefects",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_EggDefects", x => x.Id);
                });

            // The table name is singular. Like EggDefects it has no descriptive columns, and
            // EggGraders.EggGraderTypeId references it.
            migrationBuilder.CreateTable(
                name: "EggGraderType",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_EggGraderType", x => x.Id);
                });

            // Code and Name are both required. Products.EggGradeId is the only foreign key that
            // reaches this table.
            migrationBuilder.CreateTable(
                name: "EggGrades",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Code = table.Column<string>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_EggGrades", x => x.Id);
                });

            // Referenced from Products, Lots, ProductionRuns, ProductionBatches,
            // ProductionRunSupplies and EggGraderProductionSystemMappings. Down therefore removes
            // it only near the end, after all of those.
            migrationBuilder.CreateTable(
                name: "EggProductionSystems",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Code = table.Column<string>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_EggProductionSystems", x => x.Id);
                });

            // MinWeight is required and MaxWeight is nullable, so a size class can have a lower
            // bound and no upper one. Both are decimals declared TEXT: SQLite keeps the exact
            // digits as text rather than a binary float, and precision 18 with scale 6 lives in
            // the migration model. A raw SQL comparison on these columns is a text comparison, so
            // '9' sorts after '53'.
            migrationBuilder.CreateTable(
                name: "EggSizes",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Code = table.Column<string>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    MinWeight = table.Column<decimal>(type: "TEXT", precision: 18, scale: 6, nullable: false),
                    MaxWeight = table.Column<decimal>(type: "TEXT", precision: 18, scale: 6, nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    // Products.EggSizeId and ProductEggSizeMappings.EggSizeId both point at this
                    // key, so a size in use by either cannot be deleted while foreign keys are
                    // enforced.
                    table.PrimaryKey("PK_EggSizes", x => x.Id);
                });

            // Active is a NOT NULL INTEGER flag. PackSpecs and ProductHandlingUnitTypeMapping
            // reference this table through foreign keys, while HandlingUnits.HandlingUnitTypeId
            // holds the same kind of Id with no foreign key.
            migrationBuilder.CreateTable(
                name: "HandlingUnitTypes",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Code = table.Column<string>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    Active = table.Column<bool>(type: "INTEGER", nullable: false),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_HandlingUnitTypes", x => x.Id);
                });

            // HasStock, IsRoot, ProducesEggs and IsSystem are NOT NULL flags stored as INTEGER 0
            // or 1. Locations.TypeId references this table, which is why Down drops LocationTypes
            // as its very last step.
            migrationBuilder.CreateTable(
                name: "LocationTypes",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Code = table.Column<string>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    HasStock = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsRoot = table.Column<bool>(type: "INTEGER", nullable: false),
                    ProducesEggs = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsSystem = table.Column<bool>(type: "INTEGER", nullable: false),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_LocationTypes", x => x.Id);
                });

            // Keeps a NextNumber and a Version per ProductionDate, PackingCenterLocationId and
            // SeriesId. Neither Id column has a foreign key, so the location and series are not
            // checked here. The filtered unique index created further down is what stops two live
            // counters for the same combination.
            migrationBuilder.CreateTable(
                name: "LotSequenceCounters",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    ProductionDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    PackingCenterLocationId = table.Column<Guid>(type: "TEXT", nullable: true),
                    SeriesId = table.Column<Guid>(type: "TEXT", nullable: true),
                    NextNumber = table.Column<int>(type: "INTEGER", nullable: false),
                    Version = table.Column<int>(type: "INTEGER", nullable: false),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    // The Guid Id is the row key, but the three-column unique index defined later
                    // is the business key. Lookups by date, location and series go through that
                    // index, not this one.
                    table.PrimaryKey("PK_LotSequenceCounters", x => x.Id);
                });

            // Code is the only required descriptive column. Lots.LotTypeId is the single reference
            // to this table.
            migrationBuilder.CreateTable(
                name: "LotTypes",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Code = table.Column<string>(type: "TEXT", nullable: false),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_LotTypes", x => x.Id);
                });

            // Like DocumentStatuses it carries a required Color next to Code and Name.
            // ProductionRuns.ProductionRunStatusId is its only reference.
            migrationBuilder.CreateTable(
                name: "ProductionRunStatuses",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Code = table.Column<string>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    Color = table.Column<string>(type: "TEXT", nullable: false),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ProductionRunStatuses", x => x.Id);
                });

            // Has no Color column, unlike the other status tables here.
            // ProductionRunSupplies.ProductionRunSupplyStatusId is the only foreign key to it.
            migrationBuilder.CreateTable(
                name: "ProductionRunSupplyStatuses",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Code = table.Column<string>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ProductionRunSupplyStatuses", x => x.Id);
                });

            // Code, Name and Color are required. ProductionRunProducts.ProductionStateId is the
            // only foreign key that points here.
            migrationBuilder.CreateTable(
                name: "ProductionStates",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Code = table.Column<string>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    Color = table.Column<string>(type: "TEXT", nullable: false),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ProductionStates", x => x.Id);
                });

            // Referenced by both Products.ProductTypeId and SupplierProductTypes.ProductTypeId, so
            // Down drops it only after both of those tables.
            migrationBuilder.CreateTable(
                name: "ProductTypes",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Code = table.Column<string>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ProductTypes", x => x.Id);
                });

            // Code and Name are nullable here, unlike most lookup tables, so a series row can
            // exist with neither. HandlingUnits, Lots, Terminals, Documents and ProductionBatches
            // reference Series by Id. HandlingUnits and Documents also keep a required SeriesCode
            // text of their own.
            migrationBuilder.CreateTable(
                name: "Series",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Code = table.Column<string>(type: "TEXT", nullable: true),
                    Name = table.Column<string>(type: "TEXT", nullable: true),
                    Active = table.Column<bool>(type: "INTEGER", nullable: false),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Series", x => x.Id);
                });

            // Code is the only descriptive column. Products.StockTrackingTypeId is the one
            // reference.
            migrationBuilder.CreateTable(
                name: "StockTrackingTypes",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Code = table.Column<string>(type: "TEXT", nullable: false),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_StockTrackingTypes", x => x.Id);
                });

            // TerminalId is nullable and has no foreign key to Terminals, so the database accepts
            // any Guid or NULL there. Name is required.
            migrationBuilder.CreateTable(
                name: "TerminalPrinters",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    TerminalId = table.Column<Guid>(type: "TEXT", nullable: true),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TerminalPrinters", x => x.Id);
                });

            // The flag here is named IsActive, while most tables use Active.
            // TerminalTemplateScreens links these screens to templates.
            migrationBuilder.CreateTable(
                name: "TerminalScreens",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Code = table.Column<string>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TerminalScreens", x => x.Id);
                });

            // Holds only Id and the audit columns. No foreign key in this migration points at it,
            // so its place in the create and drop order is free.
            migrationBuilder.CreateTable(
                name: "TerminalStates",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TerminalStates", x => x.Id);
                });

            // Name is required. TerminalTemplateScreens and Terminals.TerminalTemplateId both
            // reference templates.
            migrationBuilder.CreateTable(
                name: "TerminalTemplates",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TerminalTemplates", x => x.Id);
                });

            // Code and Name are required. The filtered unique index on Code created later keeps
            // Code unique among rows whose IsDeleted is 0.
            migrationBuilder.CreateTable(
                name: "TerminalTypes",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Code = table.Column<string>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TerminalTypes", x => x.Id);
                });

            // Code, ProductionDate and EggProducerTypeCode are all required. Lots.TradeLotId
            // references this table by Id, while ProductionBatches keeps a TradeLotCode string
            // with no foreign key.
            migrationBuilder.CreateTable(
                name: "TradeLots",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Code = table.Column<string>(type: "TEXT", nullable: false),
                    ProductionDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    EggProducerTypeCode = table.Column<string>(type: "TEXT", nullable: false),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TradeLots", x => x.Id);
                });

            // Factor is an exact decimal stored as TEXT with precision 18 and scale 6, so 0.001
            // keeps those exact digits instead of a nearby binary value. Products (three columns),
            // PackSpecProducts and PackSpecMaterials (two each), ProductHandlingUnitTypeMapping,
            // BOMLines, ProductPackagingLines, DocumentLines and both allocation tables reference
            // UOM, so it is one of the last tables dropped.
            migrationBuilder.CreateTable(
                name: "UOM",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    Abbreviation = table.Column<string>(type: "TEXT", nullable: false),
                    Factor = table.Column<decimal>(type: "TEXT", precision: 18, scale: 6, nullable: false),
                    IsSystemBaseUnit = table.Column<bool>(type: "INTEGER", nullable: false),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_UOM", x => x.Id);
                });

            // No table in this migration references UOMCategory, and it has no foreign keys of its
            // own, so it could sit anywhere in the create and drop order.
            migrationBuilder.CreateTable(
                name: "UOMCategory",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_UOMCategory", x => x.Id);
                });

            // Username, Name, Email and PinCode are required text, and Password is nullable, so a
            // user row can exist without one. Employees.UserId is the only foreign key to Users.
            // The CreatedByUserId and UpdatedByUserId columns on every table hold user Ids without
            // a foreign key.
            migrationBuilder.CreateTable(
                name: "Users",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Username = table.Column<string>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    Email = table.Column<string>(type: "TEXT", nullable: false),
                    PinCode = table.Column<string>(type: "TEXT", nullable: false),
                    Password = table.Column<string>(type: "TEXT", nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Users", x => x.Id);
                });

            // Model and LicensePlate are required. Drivers.VehicleId and Documents.VehicleId
            // reference vehicles, and Documents also stores its own VehicleModel and
            // VehicleLicensePlate text.
            migrationBuilder.CreateTable(
                name: "Vehicles",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Model = table.Column<string>(type: "TEXT", nullable: false),
                    LicensePlate = table.Column<string>(type: "TEXT", nullable: false),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Vehicles", x => x.Id);
                });

            // The first table with a foreign key, created after Countries so its principal already
            // exists. Street, City and PostalCode are required, and Street2 and CountryId are
            // optional. Nothing references Addresses, which lets Down drop it first.
            migrationBuilder.CreateTable(
                name: "Addresses",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Street = table.Column<string>(type: "TEXT", nullable: false),
                    Street2 = table.Column<string>(type: "TEXT", nullable: true),
                    City = table.Column<string>(type: "TEXT", nullable: false),
                    PostalCode = table.Column<string>(type: "TEXT", nullable: false),
                    CountryId = table.Column<Guid>(type: "TEXT", nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Addresses", x => x.Id);
                    // No onDelete is given, so the default no-action rule applies. A Countries row
                    // that an address still uses cannot be deleted while SQLite enforces foreign
                    // keys, and a NULL CountryId is never checked.
                    table.ForeignKey(
                        name: "FK_Addresses_Countries_CountryId",
                        column: x => x.CountryId,
                        principalTable: "Countries",
                        principalColumn: "Id");
                });

            // Has two separate country references, AddressCountryId and CountryId, each with its
            // own foreign key and index. CarrierTypeCode is the only required descriptive column;
            // Code, Name and the address parts are nullable. Documents references carriers and
            // also copies CarrierName and CarrierGln.
            migrationBuilder.CreateTable(
                name: "Carriers",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Code = table.Column<string>(type: "TEXT", nullable: true),
                    Name = table.Column<string>(type: "TEXT", nullable: true),
                    VatNumber = table.Column<string>(type: "TEXT", nullable: true),
                    CarrierTypeCode = table.Column<string>(type: "TEXT", nullable: false),
                    Address = table.Column<string>(type: "TEXT", nullable: true),
                    Address2 = table.Column<string>(type: "TEXT", nullable: true),
                    City = table.Column<string>(type: "TEXT", nullable: true),
                    PostalCode = table.Column<string>(type: "TEXT", nullable: true),
                    AddressCountryId = table.Column<Guid>(type: "TEXT", nullable: true),
                    CountryId = table.Column<Guid>(type: "TEXT", nullable: true),
                    Phone = table.Column<string>(type: "TEXT", nullable: true),
                    Email = table.Column<string>(type: "TEXT", nullable: true),
                    Active = table.Column<bool>(type: "INTEGER", nullable: false),
                    Gln = table.Column<string>(type: "TEXT", nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Carriers", x => x.Id);
                    // AddressCountryId is independent of CountryId, so a carrier may name two
                    // different countries. Each reference is checked only when it is not NULL.
                    table.ForeignKey(
                        name: "FK_Carriers_Countries_AddressCountryId",
                        column: x => x.AddressCountryId,
                        principalTable: "Countries",
                        principalColumn: "Id");
                    // Both country keys use the default no-action rule. Deleting a country used by
                    // either column of any carrier fails while foreign keys are enforced.
                    table.ForeignKey(
                        name: "FK_Carriers_Countries_CountryId",
                        column: x => x.CountryId,
                        principalTable: "Countries",
                        principalColumn: "Id");
                });

            // Every descriptive column here, including GS1Prefix and Gln, is required, unlike
            // Carriers where most are nullable. CountryId alone is optional. No other table
            // references Company.
            migrationBuilder.CreateTable(
                name: "Company",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    VatNumber = table.Column<string>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    Address = table.Column<string>(type: "TEXT", nullable: false),
                    City = table.Column<string>(type: "TEXT", nullable: false),
                    PostalCode = table.Column<string>(type: "TEXT", nullable: false),
                    CountryId = table.Column<Guid>(type: "TEXT", nullable: true),
                    Phone = table.Column<string>(type: "TEXT", nullable: false),
                    GS1Prefix = table.Column<string>(type: "TEXT", nullable: false),
                    Gln = table.Column<string>(type: "TEXT", nullable: false),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Company", x => x.Id);
                    // The same no-action country reference as Addresses. IX_Company_CountryId
                    // turns the check on a country delete into an index lookup.
                    table.ForeignKey(
                        name: "FK_Company_Countries_CountryId",
                        column: x => x.CountryId,
                        principalTable: "Countries",
                        principalColumn: "Id");
                });

            // Gln has maxLength 13, but the column type is plain TEXT, and SQLite does not enforce
            // a length on TEXT; the limit exists only in the model. VatNumber, Phone, Mobile,
            // Email and CAE are required, so an empty string, not NULL, has to stand for a missing
            // value.
            migrationBuilder.CreateTable(
                name: "Customers",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Code = table.Column<string>(type: "TEXT", nullable: false),
                    VatNumber = table.Column<string>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    CountryId = table.Column<Guid>(type: "TEXT", nullable: true),
                    Phone = table.Column<string>(type: "TEXT", nullable: false),
                    Mobile = table.Column<string>(type: "TEXT", nullable: false),
                    Email = table.Column<string>(type: "TEXT", nullable: false),
                    CAE = table.Column<string>(type: "TEXT", nullable: false),
                    Active = table.Column<bool>(type: "INTEGER", nullable: false),
                    Gln = table.Column<string>(type: "TEXT", maxLength: 13, nullable: false),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Customers", x => x.Id);
                    // A customer's CountryId is optional, and when set it must name an existing
                    // country while foreign keys are enforced.
                    table.ForeignKey(
                        name: "FK_Customers_Countries_CountryId",
                        column: x => x.CountryId,
                        principalTable: "Countries",
                        principalColumn: "Id");
                });

            // Has the same contact columns as Customers plus address fields. Address2 is required
            // here, as in CustomerAddresses, but optional in Carriers. SupplierLayingHouses,
            // SupplierProductTypes, ProductSuppliers, ProductionRunSupplies and Documents all
            // reference suppliers.
            migrationBuilder.CreateTable(
                name: "Suppliers",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Code = table.Column<string>(type: "TEXT", nullable: false),
                    VatNumber = table.Column<string>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    Address = table.Column<string>(type: "TEXT", nullable: false),
                    Address2 = table.Column<string>(type: "TEXT", nullable: false),
                    City = table.Column<string>(type: "TEXT", nullable: false),
                    PostalCode = table.Column<string>(type: "TEXT", nullable: false),
                    CountryId = table.Column<Guid>(type: "TEXT", nullable: true),
                    Phone = table.Column<string>(type: "TEXT", nullable: false),
                    Mobile = table.Column<string>(type: "TEXT", nullable: false),
                    Email = table.Column<string>(type: "TEXT", nullable: false),
                    CAE = table.Column<string>(type: "TEXT", nullable: false),
                    Active = table.Column<bool>(type: "INTEGER", nullable: false),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Suppliers", x => x.Id);
                    // A supplier may have no country, since CountryId is nullable. Deleting a
                    // country that a supplier uses is refused while foreign keys are enforced.
                    table.ForeignKey(
                        name: "FK_Suppliers_Countries_CountryId",
                        column: x => x.CountryId,
                        principalTable: "Countries",
                        principalColumn: "Id");
                });

            // Created after HandlingUnitTypes, its one principal. PackSpecLevels,
            // PackSpecOperationTypes and PackSpecProducts reference PackSpecId without cascade, so
            // a pack spec with children cannot be deleted while foreign keys are enforced.
            migrationBuilder.CreateTable(
                name: "PackSpecs",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Code = table.Column<string>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    Active = table.Column<bool>(type: "INTEGER", nullable: false),
                    HandlingUnitTypeId = table.Column<Guid>(type: "TEXT", nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PackSpecs", x => x.Id);
                    // HandlingUnitTypeId is optional. When set, it ties the pack spec to an
                    // existing handling unit type and blocks deleting that type.
                    table.ForeignKey(
                        name: "FK_PackSpecs_HandlingUnitTypes_HandlingUnitTypeId",
                        column: x => x.HandlingUnitTypeId,
                        principalTable: "HandlingUnitTypes",
                        principalColumn: "Id");
                });

            // Holds a tree of locations through ParentId, which points back at Locations itself.
            // PackingCentreCode is required, while EggProducerCode, the address fields and Gln are
            // optional. EggGraders, Lots, ProductionRuns, ProductionBatches, Terminals, Documents,
            // both allocation tables, ProductionRunSupplies and EggGraderLayingHouses reference
            // it, so Down drops it near the end.
            migrationBuilder.CreateTable(
                name: "Locations",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Code = table.Column<string>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    ParentId = table.Column<Guid>(type: "TEXT", nullable: true),
                    TypeId = table.Column<Guid>(type: "TEXT", nullable: true),
                    Active = table.Column<bool>(type: "INTEGER", nullable: false),
                    CanReceiveEggs = table.Column<bool>(type: "INTEGER", nullable: false),
                    CanStoreFinishedProducts = table.Column<bool>(type: "INTEGER", nullable: false),
                    CanSupplyProductionComponents = table.Column<bool>(type: "INTEGER", nullable: false),
                    EggProducerCode = table.Column<string>(type: "TEXT", nullable: true),
                    PackingCentreCode = table.Column<string>(type: "TEXT", nullable: false),
                    Address = table.Column<string>(type: "TEXT", nullable: true),
                    City = table.Column<string>(type: "TEXT", nullable: true),
                    PostalCode = table.Column<string>(type: "TEXT", nullable: true),
                    CountryId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsVirtual = table.Column<bool>(type: "INTEGER", nullable: false),
                    Gln = table.Column<string>(type: "TEXT", nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Locations", x => x.Id);
                    // CountryId uses the default no-action rule, as in the other address-bearing
                    // tables.
                    table.ForeignKey(
                        name: "FK_Locations_Countries_CountryId",
                        column: x => x.CountryId,
                        principalTable: "Countries",
                        principalColumn: "Id");
                    // TypeId ties a location to a LocationTypes row. Both the column and the key
                    // are optional, so a location may have no type.
                    table.ForeignKey(
                        name: "FK_Locations_LocationTypes_TypeId",
                        column: x => x.TypeId,
                        principalTable: "LocationTypes",
                        principalColumn: "Id");
                    // This is a self-reference: ParentId names another Locations row, and a root
                    // row has ParentId NULL. With no cascade, a parent that still has children
                    // cannot be deleted while foreign keys are enforced, so a subtree must be
                    // removed from the leaves up. The schema itself does not stop A pointing at B
                    // and B pointing back at A.
                    table.ForeignKey(
                        name: "FK_Locations_Locations_ParentId",
                        column: x => x.ParentId,
                        principalTable: "Locations",
                        principalColumn: "Id");
                });

            // SeriesCode, LocationCode, Date, Counter and LabelCode are all required. Only
            // SeriesId has a foreign key; HandlingUnitTypeId and LocationCode are not checked
            // against any table. Both allocation tables reference handling units as origin and
            // destination.
            migrationBuilder.CreateTable(
                name: "HandlingUnits",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    HandlingUnitTypeId = table.Column<Guid>(type: "TEXT", nullable: true),
                    SeriesId = table.Column<Guid>(type: "TEXT", nullable: true),
                    SeriesCode = table.Column<string>(type: "TEXT", nullable: false),
                    LocationCode = table.Column<string>(type: "TEXT", nullable: false),
                    Date = table.Column<DateTime>(type: "TEXT", nullable: false),
                    Counter = table.Column<int>(type: "INTEGER", nullable: false),
                    LabelCode = table.Column<string>(type: "TEXT", nullable: false),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_HandlingUnits", x => x.Id);
                    // SeriesId is optional, and when set it blocks deleting that series while the
                    // handling unit exists and foreign keys are enforced.
                    table.ForeignKey(
                        name: "FK_HandlingUnits_Series_SeriesId",
                        column: x => x.SeriesId,
                        principalTable: "Series",
                        principalColumn: "Id");
                });

            // A join table between TerminalTemplates and TerminalScreens. Both Ids are nullable
            // and the pair has no unique index, so the same screen can be linked to a template
            // twice.
            migrationBuilder.CreateTable(
                name: "TerminalTemplateScreens",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    TerminalTemplateId = table.Column<Guid>(type: "TEXT", nullable: true),
                    TerminalScreenId = table.Column<Guid>(type: "TEXT", nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TerminalTemplateScreens", x => x.Id);
                    // A screen linked to any template cannot be deleted while foreign keys are
                    // enforced; the link row must go first.
                    table.ForeignKey(
                        name: "FK_TerminalTemplateScreens_TerminalScreens_TerminalScreenId",
                        column: x => x.TerminalScreenId,
                        principalTable: "TerminalScreens",
                        principalColumn: "Id");
                    // The template side uses the same no-action rule, so a template must lose its
                    // screen links before it can be deleted.
                    table.ForeignKey(
                        name: "FK_TerminalTemplateScreens_TerminalTemplates_TerminalTemplateId",
                        column: x => x.TerminalTemplateId,
                        principalTable: "TerminalTemplates",
                        principalColumn: "Id");
                });

            // The central table, with ten foreign keys to lookup tables. All of them are nullable,
            // so a product can be stored before its classification is known. Reference,
            // AltReference, Name, GTIN and Barcode are required text, and ExpirationDays is a
            // required integer. Most later tables reference Products, so Down drops it only after
            // BOMs, Lots and the allocation tables.
            migrationBuilder.CreateTable(
                name: "Products",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Reference = table.Column<string>(type: "TEXT", nullable: false),
                    AltReference = table.Column<string>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    GTIN = table.Column<string>(type: "TEXT", nullable: false),
                    ExpirationDays = table.Column<int>(type: "INTEGER", nullable: false),
                    Barcode = table.Column<string>(type: "TEXT", nullable: false),
                    ProductTypeId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UOMId = table.Column<Guid>(type: "TEXT", nullable: true),
                    DefaultPurchaseUOMId = table.Column<Guid>(type: "TEXT", nullable: true),
                    DefaultSalesUOMId = table.Column<Guid>(type: "TEXT", nullable: true),
                    EggGradeId = table.Column<Guid>(type: "TEXT", nullable: true),
                    EggProductionSystemId = table.Column<Guid>(type: "TEXT", nullable: true),
                    EggSizeId = table.Column<Guid>(type: "TEXT", nullable: true),
                    EggDefectId = table.Column<Guid>(type: "TEXT", nullable: true),
                    StockTrackingTypeId = table.Column<Guid>(type: "TEXT", nullable: true),
                    ActivityStatusId = table.Column<Guid>(type: "TEXT", nullable: true),
                    HasQualityControl = table.Column<bool>(type: "INTEGER", nullable: false),
                    CanBePurchased = table.Column<bool>(type: "INTEGER", nullable: false),
                    CanBeSold = table.Column<bool>(type: "INTEGER", nullable: false),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Products", x => x.Id);
                    // The column is ActivityStatusId and the principal table is AtivityStatuses.
                    // The constraint name spells both exactly as they are.
                    table.ForeignKey(
                        name: "FK_Products_AtivityStatuses_ActivityStatusId",
                        column: x => x.ActivityStatusId,
                        principalTable: "AtivityStatuses",
                        principalColumn: "Id");
                    // EggDefectId is optional. A defect row referenced by any product cannot be
                    // deleted while foreign keys are enforced.
                    table.ForeignKey(
                        name: "FK_Products_EggDefects_EggDefectId",
                        column: x => x.EggDefectId,
                        principalTable: "EggDefects",
                        principalColumn: "Id");
                    // EggGradeId is optional. Its index, IX_Products_EggGradeId, serves both joins
                    // and the check when a grade is deleted.
                    table.ForeignKey(
                        name: "FK_Products_EggGrades_EggGradeId",
                        column: x => x.EggGradeId,
                        principalTable: "EggGrades",
                        principalColumn: "Id");
                    // Products is one of six tables pointing at EggProductionSystems, and each of
                    // them must be cleared before a production system can go.
                    table.ForeignKey(
                        name: "FK_Products_EggProductionSystems_EggProductionSystemId",
                        column: x => x.EggProductionSystemId,
                        principalTable: "EggProductionSystems",
                        principalColumn: "Id");
                    // A product has one EggSizeId here, and ProductEggSizeMappings can link
                    // further sizes. Both references block deleting a size in use.
                    table.ForeignKey(
                        name: "FK_Products_EggSizes_EggSizeId",
                        column: x => x.EggSizeId,
                        principalTable: "EggSizes",
                        principalColumn: "Id");
                    // ProductTypeId is optional. SupplierProductTypes also references
                    // ProductTypes, so a type can be held in place by either table.
                    table.ForeignKey(
                        name: "FK_Products_ProductTypes_ProductTypeId",
                        column: x => x.ProductTypeId,
                        principalTable: "ProductTypes",
                        principalColumn: "Id");
                    // StockTrackingTypeId is the only reference to StockTrackingTypes. Deleting a
                    // tracking type that a product uses is refused while foreign keys are
                    // enforced.
                    table.ForeignKey(
                        name: "FK_Products_StockTrackingTypes_StockTrackingTypeId",
                        column: x => x.StockTrackingTypeId,
                        principalTable: "StockTrackingTypes",
                        principalColumn: "Id");
                    // This is the first of three separate UOM references on a product.
                    // DefaultPurchaseUOMId may differ from UOMId and DefaultSalesUOMId, and each
                    // is checked on its own.
                    table.ForeignKey(
                        name: "FK_Products_UOM_DefaultPurchaseUOMId",
                        column: x => x.DefaultPurchaseUOMId,
                        principalTable: "UOM",
                        principalColumn: "Id");
                    // DefaultSalesUOMId is independent of the purchase and base units. NULL leaves
                    // the product without a default sales unit.
                    table.ForeignKey(
                        name: "FK_Products_UOM_DefaultSalesUOMId",
                        column: x => x.DefaultSalesUOMId,
                        principalTable: "UOM",
                        principalColumn: "Id");
                    // UOMId is the third UOM key on Products. A unit used in any of the three
                    // columns cannot be deleted while foreign keys are enforced.
                    table.ForeignKey(
                        name: "FK_Products_UOM_UOMId",
                        column: x => x.UOMId,
                        principalTable: "UOM",
                        principalColumn: "Id");
                });

            // Code and WorkEmail are optional and Name is required. UserId links an employee to a
            // Users row and is nullable, so an employee need not have a user. Drivers.EmployeeId
            // references employees.
            migrationBuilder.CreateTable(
                name: "Employees",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Code = table.Column<string>(type: "TEXT", nullable: true),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    WorkEmail = table.Column<string>(type: "TEXT", nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    UserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Employees", x => x.Id);
                    // A user tied to an employee cannot be deleted while foreign keys are
                    // enforced; the employee's UserId must be cleared first.
                    table.ForeignKey(
                        name: "FK_Employees_Users_UserId",
                        column: x => x.UserId,
                        principalTable: "Users",
                        principalColumn: "Id");
                });

            // CustomerAddressTypeCode is free text with no foreign key. Gln is capped at 13 in the
            // model only, as in Customers. Documents.DeliveryCustomerAddressId references these
            // rows.
            migrationBuilder.CreateTable(
                name: "CustomerAddresses",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    CustomerId = table.Column<Guid>(type: "TEXT", nullable: true),
                    CustomerAddressTypeCode = table.Column<string>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    Address = table.Column<string>(type: "TEXT", nullable: false),
                    Address2 = table.Column<string>(type: "TEXT", nullable: false),
                    City = table.Column<string>(type: "TEXT", nullable: false),
                    PostalCode = table.Column<string>(type: "TEXT", nullable: false),
                    CountryId = table.Column<Guid>(type: "TEXT", nullable: true),
                    Gln = table.Column<string>(type: "TEXT", maxLength: 13, nullable: false),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_CustomerAddresses", x => x.Id);
                    // The address has its own optional CountryId, separate from the parent
                    // customer's CountryId. The two may differ.
                    table.ForeignKey(
                        name: "FK_CustomerAddresses_Countries_CountryId",
                        column: x => x.CountryId,
                        principalTable: "Countries",
                        principalColumn: "Id");
                    // This is the one cascading reference on the customer side: deleting a
                    // Customers row deletes its addresses too. If a Documents row names one of
                    // those addresses in DeliveryCustomerAddressId, that key has no cascade, so
                    // the whole customer delete fails while foreign keys are enforced.
                    table.ForeignKey(
                        name: "FK_CustomerAddresses_Customers_CustomerId",
                        column: x => x.CustomerId,
                        principalTable: "Customers",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Links a supplier to an EggProducerCode string. The code is not a foreign key, so
            // nothing ties it to Locations.EggProducerCode.
            migrationBuilder.CreateTable(
                name: "SupplierLayingHouses",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    SupplierId = table.Column<Guid>(type: "TEXT", nullable: true),
                    EggProducerCode = table.Column<string>(type: "TEXT", nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_SupplierLayingHouses", x => x.Id);
                    // SupplierId is nullable and does not cascade, so laying-house rows must be
                    // removed before their supplier.
                    table.ForeignKey(
                        name: "FK_SupplierLayingHouses_Suppliers_SupplierId",
                        column: x => x.SupplierId,
                        principalTable: "Suppliers",
                        principalColumn: "Id");
                });

            // A join table between Suppliers and ProductTypes. Both sides are nullable and the
            // pair has no unique index, so the schema allows the same pair more than once.
            migrationBuilder.CreateTable(
                name: "SupplierProductTypes",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    SupplierId = table.Column<Guid>(type: "TEXT", nullable: true),
                    ProductTypeId = table.Column<Guid>(type: "TEXT", nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_SupplierProductTypes", x => x.Id);
                    // The product-type side of the join. A product type linked to any supplier
                    // cannot be deleted while foreign keys are enforced.
                    table.ForeignKey(
                        name: "FK_SupplierProductTypes_ProductTypes_ProductTypeId",
                        column: x => x.ProductTypeId,
                        principalTable: "ProductTypes",
                        principalColumn: "Id");
                    // The supplier side uses the no-action rule too, so deleting a supplier
                    // requires removing these links first.
                    table.ForeignKey(
                        name: "FK_SupplierProductTypes_Suppliers_SupplierId",
                        column: x => x.SupplierId,
                        principalTable: "Suppliers",
                        principalColumn: "Id");
                });

            // LevelNumber is a required integer with no unique index per PackSpecId, so two levels
            // of the same spec may share a number. PackSpecMaterials references levels through
            // PackSpecLevelId.
            migrationBuilder.CreateTable(
                name: "PackSpecLevels",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    PackSpecId = table.Column<Guid>(type: "TEXT", nullable: true),
                    LevelNumber = table.Column<int>(type: "INTEGER", nullable: false),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PackSpecLevels", x => x.Id);
                    // Levels do not cascade from PackSpecs. Deleting a pack spec means deleting
                    // its levels, and before them their materials, first.
                    table.ForeignKey(
                        name: "FK_PackSpecLevels_PackSpecs_PackSpecId",
                        column: x => x.PackSpecId,
                        principalTable: "PackSpecs",
                        principalColumn: "Id");
                });

            // Holds only a PackSpecId besides the audit columns. No other table references it.
            migrationBuilder.CreateTable(
                name: "PackSpecOperationTypes",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    PackSpecId = table.Column<Guid>(type: "TEXT", nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PackSpecOperationTypes", x => x.Id);
                    // PackSpecId is optional, and when set it blocks deleting the pack spec while
                    // this row exists.
                    table.ForeignKey(
                        name: "FK_PackSpecOperationTypes_PackSpecs_PackSpecId",
                        column: x => x.PackSpecId,
                        principalTable: "PackSpecs",
                        principalColumn: "Id");
                });

            // MachineNumber is a long, which SQLite's INTEGER stores as a 64-bit value.
            // ImportPath, ExportPath and TrackGroupLaneMappingStr are required text that this
            // schema does not check, and nothing ties NumTracks or NumLanes to that string.
            // EggGraderLayingHouses, EggGraderProductionSystemMappings, EggGraderProducts,
            // EggGraderProductMappings, ProductionRuns, Terminals and Documents all reference
            // graders.
            migrationBuilder.CreateTable(
                name: "EggGraders",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Code = table.Column<string>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    MachineNumber = table.Column<long>(type: "INTEGER", nullable: false),
                    ImportPath = table.Column<string>(type: "TEXT", nullable: false),
                    ExportPath = table.Column<string>(type: "TEXT", nullable: false),
                    HasAccumulator = table.Column<bool>(type: "INTEGER", nullable: false),
                    NumTracks = table.Column<int>(type: "INTEGER", nullable: false),
                    NumLanes = table.Column<int>(type: "INTEGER", nullable: false),
                    TrackGroupLaneMappingStr = table.Column<string>(type: "TEXT", nullable: false),
                    EggGraderTypeId = table.Column<Guid>(type: "TEXT", nullable: true),
                    PackingCenterLocationId = table.Column<Guid>(type: "TEXT", nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_EggGraders", x => x.Id);
                    // EggGraderTypeId is optional. The type table has only an Id, so this key is
                    // the only thing that ties a grader to a type.
                    table.ForeignKey(
                        name: "FK_EggGraders_EggGraderType_EggGraderTypeId",
                        column: x => x.EggGraderTypeId,
                        principalTable: "EggGraderType",
                        principalColumn: "Id");
                    // PackingCenterLocationId points into Locations. A location used as any
                    // grader's packing centre cannot be deleted while foreign keys are enforced.
                    table.ForeignKey(
                        name: "FK_EggGraders_Locations_PackingCenterLocationId",
                        column: x => x.PackingCenterLocationId,
                        principalTable: "Locations",
                        principalColumn: "Id");
                });

            // FreshEggQuantity and BaseQuantity are integers, not decimals, so they hold whole
            // counts only. ProductId and ActivityStatusId are optional. BOMLines, Documents and
            // ProductionRunProducts reference BOMs.
            migrationBuilder.CreateTable(
                name: "BOMs",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    FreshEggQuantity = table.Column<int>(type: "INTEGER", nullable: false),
                    BaseQuantity = table.Column<int>(type: "INTEGER", nullable: false),
                    ActivityStatusId = table.Column<Guid>(type: "TEXT", nullable: true),
                    ProductId = table.Column<Guid>(type: "TEXT", nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_BOMs", x => x.Id);
                    // BOMs share AtivityStatuses with Products. A status is held in place while
                    // either table uses it.
                    table.ForeignKey(
                        name: "FK_BOMs_AtivityStatuses_ActivityStatusId",
                        column: x => x.ActivityStatusId,
                        principalTable: "AtivityStatuses",
                        principalColumn: "Id");
                    // ProductId is optional, so a BOM can be saved before its product is set. Once
                    // set, it blocks deleting that product.
                    table.ForeignKey(
                        name: "FK_BOMs_Products_ProductId",
                        column: x => x.ProductId,
                        principalTable: "Products",
                        principalColumn: "Id");
                });

            // Has six foreign keys, all nullable. SequenceNumber is a required integer and
            // SupplierLotCode a required string; ProductionDate, LayDate and BestBeforeDate are
            // optional TEXT dates. Documents.ProductionLotId, ProductionRunSupplies and both
            // allocation tables reference lots.
            migrationBuilder.CreateTable(
                name: "Lots",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Code = table.Column<string>(type: "TEXT", nullable: false),
                    LotTypeId = table.Column<Guid>(type: "TEXT", nullable: true),
                    ProductId = table.Column<Guid>(type: "TEXT", nullable: true),
                    SeriesId = table.Column<Guid>(type: "TEXT", nullable: true),
                    SequenceNumber = table.Column<int>(type: "INTEGER", nullable: false),
                    ProductionDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    LayDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    BestBeforeDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    EggProducerCode = table.Column<string>(type: "TEXT", nullable: true),
                    EggProductionSystemId = table.Column<Guid>(type: "TEXT", nullable: true),
                    PackingCenterLocationId = table.Column<Guid>(type: "TEXT", nullable: true),
                    SupplierLotCode = table.Column<string>(type: "TEXT", nullable: false),
                    TradeLotId = table.Column<Guid>(type: "TEXT", nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Lots", x => x.Id);
                    // Lots carry their own EggProductionSystemId, apart from the one on Products.
                    // The schema does not check that the two agree.
                    table.ForeignKey(
                        name: "FK_Lots_EggProductionSystems_EggProductionSystemId",
                        column: x => x.EggProductionSystemId,
                        principalTable: "EggProductionSystems",
                        principalColumn: "Id");
                    // PackingCenterLocationId is a Locations reference. The same location may also
                    // appear as a packing centre on graders, runs and batches.
                    table.ForeignKey(
                        name: "FK_Lots_Locations_PackingCenterLocationId",
                        column: x => x.PackingCenterLocationId,
                        principalTable: "Locations",
                        principalColumn: "Id");
                    // LotTypeId is the only reference to LotTypes, so Down can drop LotTypes as
                    // soon as Lots is gone.
                    table.ForeignKey(
                        name: "FK_Lots_LotTypes_LotTypeId",
                        column: x => x.LotTypeId,
                        principalTable: "LotTypes",
                        principalColumn: "Id");
                    // ProductId ties a lot to a product, and a product with lots cannot be deleted
                    // while foreign keys are enforced.
                    table.ForeignKey(
                        name: "FK_Lots_Products_ProductId",
                        column: x => x.ProductId,
                        principalTable: "Products",
                        principalColumn: "Id");
                    // SeriesId uses the same no-action rule as every other Series reference in
                    // this migration.
                    table.ForeignKey(
                        name: "FK_Lots_Series_SeriesId",
                        column: x => x.SeriesId,
                        principalTable: "Series",
                        principalColumn: "Id");
                    // TradeLotId is optional. A trade lot referenced by any lot cannot be deleted
                    // while foreign keys are enforced.
                    table.ForeignKey(
                        name: "FK_Lots_TradeLots_TradeLotId",
                        column: x => x.TradeLotId,
                        principalTable: "TradeLots",
                        principalColumn: "Id");
                });

            // Quantity and TotalQuantity each have their own UOM key, QuantityUOMId and
            // TotalQuantityUOMId, so the two amounts may be in different units. The schema stores
            // both exact decimals without checking how they relate.
            migrationBuilder.CreateTable(
                name: "PackSpecProducts",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    PackSpecId = table.Column<Guid>(type: "TEXT", nullable: true),
                    ProductId = table.Column<Guid>(type: "TEXT", nullable: true),
                    Quantity = table.Column<decimal>(type: "TEXT", precision: 18, scale: 6, nullable: false),
                    QuantityUOMId = table.Column<Guid>(type: "TEXT", nullable: true),
                    TotalQuantity = table.Column<decimal>(type: "TEXT", precision: 18, scale: 6, nullable: false),
                    TotalQuantityUOMId = table.Column<Guid>(type: "TEXT", nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PackSpecProducts", x => x.Id);
                    // PackSpecId is nullable and has no cascade, so product rows must be deleted
                    // before their pack spec.
                    table.ForeignKey(
                        name: "FK_PackSpecProducts_PackSpecs_PackSpecId",
                        column: x => x.PackSpecId,
                        principalTable: "PackSpecs",
                        principalColumn: "Id");
                    // ProductId references Products in the usual no-action way.
                    table.ForeignKey(
                        name: "FK_PackSpecProducts_Products_ProductId",
                        column: x => x.ProductId,
                        principalTable: "Products",
                        principalColumn: "Id");
                    // QuantityUOMId sets the unit for Quantity. It is checked independently of
                    // TotalQuantityUOMId.
                    table.ForeignKey(
                        name: "FK_PackSpecProducts_UOM_QuantityUOMId",
                        column: x => x.QuantityUOMId,
                        principalTable: "UOM",
                        principalColumn: "Id");
                    // TotalQuantityUOMId is the second UOM key on this table. A unit used by
                    // either column cannot be deleted while foreign keys are enforced.
                    table.ForeignKey(
                        name: "FK_PackSpecProducts_UOM_TotalQuantityUOMId",
                        column: x => x.TotalQuantityUOMId,
                        principalTable: "UOM",
                        principalColumn: "Id");
                });

            // A join table between Products and EggSizes, on top of the single Products.EggSizeId
            // column. The pair has no unique index, so the same pair can be stored twice.
            migrationBuilder.CreateTable(
                name: "ProductEggSizeMappings",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    ProductId = table.Column<Guid>(type: "TEXT", nullable: true),
                    EggSizeId = table.Column<Guid>(type: "TEXT", nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ProductEggSizeMappings", x => x.Id);
                    // The size side of the mapping. A size cannot be deleted while any mapping row
                    // names it.
                    table.ForeignKey(
                        name: "FK_ProductEggSizeMappings_EggSizes_EggSizeId",
                        column: x => x.EggSizeId,
                        principalTable: "EggSizes",
                        principalColumn: "Id");
                    // The product side of the mapping. Mappings must be removed before their
                    // product.
                    table.ForeignKey(
                        name: "FK_ProductEggSizeMappings_Products_ProductId",
                        column: x => x.ProductId,
                        principalTable: "Products",
                        principalColumn: "Id");
                });

            // The table name is singular, and every constraint and index name below repeats it
            // exactly. Quantity is an exact TEXT decimal paired with its own UOMId.
            migrationBuilder.CreateTable(
                name: "ProductHandlingUnitTypeMapping",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    ProductId = table.Column<Guid>(type: "TEXT", nullable: true),
                    HandlingUnitTypeId = table.Column<Guid>(type: "TEXT", nullable: true),
                    Quantity = table.Column<decimal>(type: "TEXT", precision: 18, scale: 6, nullable: false),
                    UOMId = table.Column<Guid>(type: "TEXT", nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ProductHandlingUnitTypeMapping", x => x.Id);
                    // HandlingUnitTypeId is one of two foreign keys into HandlingUnitTypes, the
                    // other being on PackSpecs.
                    table.ForeignKey(
                        name: "FK_ProductHandlingUnitTypeMapping_HandlingUnitTypes_HandlingUnitTypeId",
                        column: x => x.HandlingUnitTypeId,
                        principalTable: "HandlingUnitTypes",
                        principalColumn: "Id");
                    // ProductId is optional. With no cascade, the mapping rows must be deleted
                    // before their product.
                    table.ForeignKey(
                        name: "FK_ProductHandlingUnitTypeMapping_Products_ProductId",
                        column: x => x.ProductId,
                        principalTable: "Products",
                        principalColumn: "Id");
                    // UOMId gives the unit for Quantity and uses the no-action rule like every
                    // other UOM reference.
                    table.ForeignKey(
                        name: "FK_ProductHandlingUnitTypeMapping_UOM_UOMId",
                        column: x => x.UOMId,
                        principalTable: "UOM",
                        principalColumn: "Id");
                });

            // Name and GTIN are optional and AltReference is required. Quantity is an exact
            // decimal. ProductPackagingLines, Documents, DocumentLines, DocumentLineAllocations
            // and ProductionRunProducts reference packagings.
            migrationBuilder.CreateTable(
                name: "ProductPackagings",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    ProductId = table.Column<Guid>(type: "TEXT", nullable: true),
                    Name = table.Column<string>(type: "TEXT", nullable: true),
                    Quantity = table.Column<decimal>(type: "TEXT", precision: 18, scale: 6, nullable: false),
                    GTIN = table.Column<string>(type: "TEXT", nullable: true),
                    AltReference = table.Column<string>(type: "TEXT", nullable: false),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ProductPackagings", x => x.Id);
                    // ProductId ties the packaging to a product, and a product with packagings
                    // cannot be deleted while foreign keys are enforced.
                    table.ForeignKey(
                        name: "FK_ProductPackagings_Products_ProductId",
                        column: x => x.ProductId,
                        principalTable: "Products",
                        principalColumn: "Id");
                });

            // Stores an optional SupplierReference and GTIN for each product and supplier. The
            // pair has no unique index.
            migrationBuilder.CreateTable(
                name: "ProductSuppliers",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    ProductId = table.Column<Guid>(type: "TEXT", nullable: true),
                    SupplierId = table.Column<Guid>(type: "TEXT", nullable: true),
                    SupplierReference = table.Column<string>(type: "TEXT", nullable: true),
                    GTIN = table.Column<string>(type: "TEXT", nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ProductSuppliers", x => x.Id);
                    // The product side of this link uses the default no-action rule.
                    table.ForeignKey(
                        name: "FK_ProductSuppliers_Products_ProductId",
                        column: x => x.ProductId,
                        principalTable: "Products",
                        principalColumn: "Id");
                    // The supplier side does as well, so links must be removed before either
                    // principal.
                    table.ForeignKey(
                        name: "FK_ProductSuppliers_Suppliers_SupplierId",
                        column: x => x.SupplierId,
                        principalTable: "Suppliers",
                        principalColumn: "Id");
                });

            // A driver can point at an Employee and at a Vehicle, both optional. Name is stored on
            // the driver itself and is required.
            migrationBuilder.CreateTable(
                name: "Drivers",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    Active = table.Column<bool>(type: "INTEGER", nullable: false),
                    EmployeeId = table.Column<Guid>(type: "TEXT", nullable: true),
                    VehicleId = table.Column<Guid>(type: "TEXT", nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Drivers", x => x.Id);
                    // EmployeeId is optional. An employee with a driver row cannot be deleted
                    // while foreign keys are enforced.
                    table.ForeignKey(
                        name: "FK_Drivers_Employees_EmployeeId",
                        column: x => x.EmployeeId,
                        principalTable: "Employees",
                        principalColumn: "Id");
                    // VehicleId is optional. Documents also references Vehicles directly, so a
                    // vehicle can be held in place by either table.
                    table.ForeignKey(
                        name: "FK_Drivers_Vehicles_VehicleId",
                        column: x => x.VehicleId,
                        principalTable: "Vehicles",
                        principalColumn: "Id");
                });

            // Holds two product references on one row: ProductId for the material and
            // SeparatorProductId for the separator, each with its own quantity and UOM. All three
            // quantities are required decimals, so a row with no separator still stores a
            // SeparatorQuantityPerLayer such as 0.
            migrationBuilder.CreateTable(
                name: "PackSpecMaterials",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    PackSpecLevelId = table.Column<Guid>(type: "TEXT", nullable: true),
                    ProductId = table.Column<Guid>(type: "TEXT", nullable: true),
                    Quantity = table.Column<decimal>(type: "TEXT", precision: 18, scale: 6, nullable: false),
                    QuantityPerLayer = table.Column<decimal>(type: "TEXT", precision: 18, scale: 6, nullable: false),
                    UOMId = table.Column<Guid>(type: "TEXT", nullable: true),
                    SeparatorProductId = table.Column<Guid>(type: "TEXT", nullable: true),
                    SeparatorQuantityPerLayer = table.Column<decimal>(type: "TEXT", precision: 18, scale: 6, nullable: false),
                    SeparatorUOMId = table.Column<Guid>(type: "TEXT", nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PackSpecMaterials", x => x.Id);
                    // PackSpecLevelId ties materials to a level. Materials must be deleted before
                    // their level, and levels before their pack spec.
                    table.ForeignKey(
                        name: "FK_PackSpecMaterials_PackSpecLevels_PackSpecLevelId",
                        column: x => x.PackSpecLevelId,
                        principalTable: "PackSpecLevels",
                        principalColumn: "Id");
                    // ProductId is the material product. It is checked independently of
                    // SeparatorProductId.
                    table.ForeignKey(
                        name: "FK_PackSpecMaterials_Products_ProductId",
                        column: x => x.ProductId,
                        principalTable: "Products",
                        principalColumn: "Id");
                    // This is a second reference into Products from the same row. A product used
                    // as a separator anywhere cannot be deleted while foreign keys are enforced.
                    table.ForeignKey(
                        name: "FK_PackSpecMaterials_Products_SeparatorProductId",
                        column: x => x.SeparatorProductId,
                        principalTable: "Products",
                        principalColumn: "Id");
                    // SeparatorUOMId gives the unit for SeparatorQuantityPerLayer, separately from
                    // UOMId.
                    table.ForeignKey(
                        name: "FK_PackSpecMaterials_UOM_SeparatorUOMId",
                        column: x => x.SeparatorUOMId,
                        principalTable: "UOM",
                        principalColumn: "Id");
                    // UOMId gives the unit for the material quantities. It is one of two UOM
                    // references on this table.
                    table.ForeignKey(
                        name: "FK_PackSpecMaterials_UOM_UOMId",
                        column: x => x.UOMId,
                        principalTable: "UOM",
                        principalColumn: "Id");
                });

            // Links an egg grader to a Locations row. Both Ids are nullable and the pair has no
            // unique index.
            migrationBuilder.CreateTable(
                name: "EggGraderLayingHouses",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    EggGraderId = table.Column<Guid>(type: "TEXT", nullable: true),
                    LocationId = table.Column<Guid>(type: "TEXT", nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_EggGraderLayingHouses", x => x.Id);
                    // Grader links do not cascade here. Only EggGraderProductMappings cascades
                    // from EggGraders.
                    table.ForeignKey(
                        name: "FK_EggGraderLayingHouses_EggGraders_EggGraderId",
                        column: x => x.EggGraderId,
                        principalTable: "EggGraders",
                        principalColumn: "Id");
                    // LocationId is another no-action Locations reference, adding to what must be
                    // cleared before a location can go.
                    table.ForeignKey(
                        name: "FK_EggGraderLayingHouses_Locations_LocationId",
                        column: x => x.LocationId,
                        principalTable: "Locations",
                        principalColumn: "Id");
                });

            // A join table between EggGraders and EggProductionSystems. Both sides are nullable
            // and duplicates are not blocked.
            migrationBuilder.CreateTable(
                name: "EggGraderProductionSystemMappings",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    EggGraderId = table.Column<Guid>(type: "TEXT", nullable: true),
                    EggProductionSystemId = table.Column<Guid>(type: "TEXT", nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_EggGraderProductionSystemMappings", x => x.Id);
                    // The grader side of the join. These rows must be removed before the grader.
                    table.ForeignKey(
                        name: "FK_EggGraderProductionSystemMappings_EggGraders_EggGraderId",
                        column: x => x.EggGraderId,
                        principalTable: "EggGraders",
                        principalColumn: "Id");
                    // The production-system side. A system in any grader mapping cannot be deleted
                    // while foreign keys are enforced.
                    table.ForeignKey(
                        name: "FK_EggGraderProductionSystemMappings_EggProductionSystems_EggProductionSystemId",
                        column: x => x.EggProductionSystemId,
                        principalTable: "EggProductionSystems",
                        principalColumn: "Id");
                });

            // Holds only EggGraderId besides the audit columns. EggGraderProductMappings
            // references these rows through EggGraderProductId.
            migrationBuilder.CreateTable(
                name: "EggGraderProducts",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    EggGraderId = table.Column<Guid>(type: "TEXT", nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_EggGraderProducts", x => x.Id);
                    // EggGraderId does not cascade, so deleting a grader requires removing its
                    // grader products first.
                    table.ForeignKey(
                        name: "FK_EggGraderProducts_EggGraders_EggGraderId",
                        column: x => x.EggGraderId,
                        principalTable: "EggGraders",
                        principalColumn: "Id");
                });

            // Date, StartDateTime and EndDateTime are all required, so a run must carry an end
            // time from its first insert; LayDate is optional. Three separate Locations
            // references, PackingCenterLocationId, OriginLocationId and DestinationLocationId,
            // each have their own key and index.
            migrationBuilder.CreateTable(
                name: "ProductionRuns",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Date = table.Column<DateTime>(type: "TEXT", nullable: false),
                    StartDateTime = table.Column<DateTime>(type: "TEXT", nullable: false),
                    EndDateTime = table.Column<DateTime>(type: "TEXT", nullable: false),
                    EggGraderId = table.Column<Guid>(type: "TEXT", nullable: true),
                    PackingCenterLocationId = table.Column<Guid>(type: "TEXT", nullable: true),
                    LayDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    EggProductionSystemId = table.Column<Guid>(type: "TEXT", nullable: true),
                    OriginLocationId = table.Column<Guid>(type: "TEXT", nullable: true),
                    DestinationLocationId = table.Column<Guid>(type: "TEXT", nullable: true),
                    ProductionRunStatusId = table.Column<Guid>(type: "TEXT", nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ProductionRuns", x => x.Id);
                    // EggGraderId is optional. A grader with runs cannot be deleted while foreign
                    // keys are enforced.
                    table.ForeignKey(
                        name: "FK_ProductionRuns_EggGraders_EggGraderId",
                        column: x => x.EggGraderId,
                        principalTable: "EggGraders",
                        principalColumn: "Id");
                    // The run's EggProductionSystemId is independent of those on its batches and
                    // supplies. The schema does not make them agree.
                    table.ForeignKey(
                        name: "FK_ProductionRuns_EggProductionSystems_EggProductionSystemId",
                        column: x => x.EggProductionSystemId,
                        principalTable: "EggProductionSystems",
                        principalColumn: "Id");
                    // DestinationLocationId may name the same location as OriginLocationId.
                    // Nothing here forbids it.
                    table.ForeignKey(
                        name: "FK_ProductionRuns_Locations_DestinationLocationId",
                        column: x => x.DestinationLocationId,
                        principalTable: "Locations",
                        principalColumn: "Id");
                    // OriginLocationId is checked on its own and blocks deleting that location
                    // while the run exists.
                    table.ForeignKey(
                        name: "FK_ProductionRuns_Locations_OriginLocationId",
                        column: x => x.OriginLocationId,
                        principalTable: "Locations",
                        principalColumn: "Id");
                    // PackingCenterLocationId is the third Locations key on a run. All three use
                    // the default no-action rule.
                    table.ForeignKey(
                        name: "FK_ProductionRuns_Locations_PackingCenterLocationId",
                        column: x => x.PackingCenterLocationId,
                        principalTable: "Locations",
                        principalColumn: "Id");
                    // ProductionRunStatusId is optional, so a run can exist with no status row
                    // linked.
                    table.ForeignKey(
                        name: "FK_ProductionRuns_ProductionRunStatuses_ProductionRunStatusId",
                        column: x => x.ProductionRunStatusId,
                        principalTable: "ProductionRunStatuses",
                        principalColumn: "Id");
                });

            // Three printer blocks, for document, pallet label and packaging label, each hold a
            // printer name, an optional Terminals Id, a report name and a copy count. The names
            // and reports are required text and the counts required integers, so values of 0 or
            // below are accepted.
            migrationBuilder.CreateTable(
                name: "Terminals",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    Code = table.Column<string>(type: "TEXT", nullable: false),
                    DocumentPrinter = table.Column<string>(type: "TEXT", nullable: false),
                    DocumentPrinterTerminalId = table.Column<Guid>(type: "TEXT", nullable: true),
                    DocumentReport = table.Column<string>(type: "TEXT", nullable: false),
                    DocumentNumCopies = table.Column<int>(type: "INTEGER", nullable: false),
                    PalletLabelPrinter = table.Column<string>(type: "TEXT", nullable: false),
                    PalletLabelPrinterTerminalId = table.Column<Guid>(type: "TEXT", nullable: true),
                    PalletLabelReport = table.Column<string>(type: "TEXT", nullable: false),
                    PalletLabelNumCopies = table.Column<int>(type: "INTEGER", nullable: false),
                    PackagingLabelPrinter = table.Column<string>(type: "TEXT", nullable: false),
                    PackagingLabelPrinterTerminalId = table.Column<Guid>(type: "TEXT", nullable: true),
                    PackagingLabelReport = table.Column<string>(type: "TEXT", nullable: false),
                    PackagingLabelNumCopies = table.Column<int>(type: "INTEGER", nullable: false),
                    LocationId = table.Column<Guid>(type: "TEXT", nullable: true),
                    SeriesId = table.Column<Guid>(type: "TEXT", nullable: true),
                    EggGraderId = table.Column<Guid>(type: "TEXT", nullable: true),
                    ComponentLocationId = table.Column<Guid>(type: "TEXT", nullable: true),
                    FinishedProductLocationId = table.Column<Guid>(type: "TEXT", nullable: true),
                    TerminalTemplateId = table.Column<Guid>(type: "TEXT", nullable: true),
                    TerminalTypeId = table.Column<Guid>(type: "TEXT", nullable: true),
                    Active = table.Column<bool>(type: "INTEGER", nullable: false),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    // Id is the target of three foreign keys on this same table, so the primary
                    // key must exist before those constraints can resolve. That is why they are
                    // declared together in this block.
                    table.PrimaryKey("PK_Terminals", x => x.Id);
                    // EggGraderId is optional. A grader used by any terminal cannot be deleted
                    // while foreign keys are enforced.
                    table.ForeignKey(
                        name: "FK_Terminals_EggGraders_EggGraderId",
                        column: x => x.EggGraderId,
                        principalTable: "EggGraders",
                        principalColumn: "Id");
                    // ComponentLocationId is one of three Locations references on a terminal, each
                    // checked separately.
                    table.ForeignKey(
                        name: "FK_Terminals_Locations_ComponentLocationId",
                        column: x => x.ComponentLocationId,
                        principalTable: "Locations",
                        principalColumn: "Id");
                    // FinishedProductLocationId may name the same location as ComponentLocationId
                    // or LocationId. The schema allows it.
                    table.ForeignKey(
                        name: "FK_Terminals_Locations_FinishedProductLocationId",
                        column: x => x.FinishedProductLocationId,
                        principalTable: "Locations",
                        principalColumn: "Id");
                    // LocationId is the terminal's own location, and a location that any terminal
                    // uses cannot be deleted while foreign keys are enforced.
                    table.ForeignKey(
                        name: "FK_Terminals_Locations_LocationId",
                        column: x => x.LocationId,
                        principalTable: "Locations",
                        principalColumn: "Id");
                    // SeriesId uses the no-action rule, like every Series reference here.
                    table.ForeignKey(
                        name: "FK_Terminals_Series_SeriesId",
                        column: x => x.SeriesId,
                        principalTable: "Series",
                        principalColumn: "Id");
                    // TerminalTemplateId is optional, so a terminal may run with no template
                    // linked.
                    table.ForeignKey(
                        name: "FK_Terminals_TerminalTemplates_TerminalTemplateId",
                        column: x => x.TerminalTemplateId,
                        principalTable: "TerminalTemplates",
                        principalColumn: "Id");
                    // TerminalTypeId is optional. TerminalTypes.Code is kept unique among live
                    // rows by its filtered index.
                    table.ForeignKey(
                        name: "FK_Terminals_TerminalTypes_TerminalTypeId",
                        column: x => x.TerminalTypeId,
                        principalTable: "TerminalTypes",
                        principalColumn: "Id");
                    // A self-reference: DocumentPrinterTerminalId names another terminal, or even
                    // the same row, since nothing forbids a terminal naming its own Id. A terminal
                    // that others print through cannot be deleted while foreign keys are enforced.
                    table.ForeignKey(
                        name: "FK_Terminals_Terminals_DocumentPrinterTerminalId",
                        column: x => x.DocumentPrinterTerminalId,
                        principalTable: "Terminals",
                        principalColumn: "Id");
                    // The packaging-label printer terminal is the second self-reference, checked
                    // independently of the other two.
                    table.ForeignKey(
                        name: "FK_Terminals_Terminals_PackagingLabelPrinterTerminalId",
                        column: x => x.PackagingLabelPrinterTerminalId,
                        principalTable: "Terminals",
                        principalColumn: "Id");
                    // The pallet-label printer terminal is the third self-reference. Dropping the
                    // whole table in Down removes all three at once.
                    table.ForeignKey(
                        name: "FK_Terminals_Terminals_PalletLabelPrinterTerminalId",
                        column: x => x.PalletLabelPrinterTerminalId,
                        principalTable: "Terminals",
                        principalColumn: "Id");
                });

            // LineNumber is a required integer with no unique index per BOMId, so the schema does
            // not enforce line numbering. ProductQuantity is an exact decimal in the line's UOMId.
            migrationBuilder.CreateTable(
                name: "BOMLines",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    BOMId = table.Column<Guid>(type: "TEXT", nullable: true),
                    LineNumber = table.Column<int>(type: "INTEGER", nullable: false),
                    ProductId = table.Column<Guid>(type: "TEXT", nullable: true),
                    ProductQuantity = table.Column<decimal>(type: "TEXT", precision: 18, scale: 6, nullable: false),
                    UOMId = table.Column<Guid>(type: "TEXT", nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_BOMLines", x => x.Id);
                    // BOMId is nullable and has no cascade, so lines must be deleted before their
                    // BOM.
                    table.ForeignKey(
                        name: "FK_BOMLines_BOMs_BOMId",
                        column: x => x.BOMId,
                        principalTable: "BOMs",
                        principalColumn: "Id");
                    // ProductId names the component product. A product used on any BOM line cannot
                    // be deleted while foreign keys are enforced.
                    table.ForeignKey(
                        name: "FK_BOMLines_Products_ProductId",
                        column: x => x.ProductId,
                        principalTable: "Products",
                        principalColumn: "Id");
                    // UOMId sets the unit of ProductQuantity.
                    table.ForeignKey(
                        name: "FK_BOMLines_UOM_UOMId",
                        column: x => x.UOMId,
                        principalTable: "UOM",
                        principalColumn: "Id");
                });

            // Has the same line shape as BOMLines, placed under ProductPackagings instead of BOMs.
            migrationBuilder.CreateTable(
                name: "ProductPackagingLines",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    ProductPackagingId = table.Column<Guid>(type: "TEXT", nullable: true),
                    LineNumber = table.Column<int>(type: "INTEGER", nullable: false),
                    ProductId = table.Column<Guid>(type: "TEXT", nullable: true),
                    Quantity = table.Column<decimal>(type: "TEXT", precision: 18, scale: 6, nullable: false),
                    UOMId = table.Column<Guid>(type: "TEXT", nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ProductPackagingLines", x => x.Id);
                    // ProductPackagingId does not cascade, so lines go before their packaging.
                    table.ForeignKey(
                        name: "FK_ProductPackagingLines_ProductPackagings_ProductPackagingId",
                        column: x => x.ProductPackagingId,
                        principalTable: "ProductPackagings",
                        principalColumn: "Id");
                    // ProductId names the product on the line, which may differ from the
                    // packaging's own ProductId.
                    table.ForeignKey(
                        name: "FK_ProductPackagingLines_Products_ProductId",
                        column: x => x.ProductId,
                        principalTable: "Products",
                        principalColumn: "Id");
                    // UOMId gives the unit for the line Quantity.
                    table.ForeignKey(
                        name: "FK_ProductPackagingLines_UOM_UOMId",
                        column: x => x.UOMId,
                        principalTable: "UOM",
                        principalColumn: "Id");
                });

            // The widest table. Next to each foreign key it keeps text copies such as
            // DocumentTypeCode, SeriesCode, OriginLocationName, CustomerName and DriverName. These
            // copies are plain columns, so editing the referenced row later does not change them.
            // Number is a required integer with no unique index on SeriesId and Number, so
            // duplicate numbers are not stopped here. QuantityPlanned and QuantityProduced are
            // exact decimals.
            migrationBuilder.CreateTable(
                name: "Documents",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    DocumentTypeId = table.Column<Guid>(type: "TEXT", nullable: true),
                    DocumentTypeCode = table.Column<string>(type: "TEXT", nullable: false),
                    DocumentTypeDescription = table.Column<string>(type: "TEXT", nullable: false),
                    SeriesId = table.Column<Guid>(type: "TEXT", nullable: true),
                    SeriesCode = table.Column<string>(type: "TEXT", nullable: false),
                    Number = table.Column<int>(type: "INTEGER", nullable: false),
                    DocumentStatusId = table.Column<Guid>(type: "TEXT", nullable: true),
                    Barcode = table.Column<string>(type: "TEXT", nullable: true),
                    Date = table.Column<DateTime>(type: "TEXT", nullable: false),
                    PlannedProductionDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    RelatedDocumentId = table.Column<Guid>(type: "TEXT", nullable: true),
                    OriginLocationId = table.Column<Guid>(type: "TEXT", nullable: true),
                    OriginLocationName = table.Column<string>(type: "TEXT", nullable: false),
                    OriginLocationAddress = table.Column<string>(type: "TEXT", nullable: false),
                    OriginLocationCity = table.Column<string>(type: "TEXT", nullable: false),
                    OriginLocationPostalCode = table.Column<string>(type: "TEXT", nullable: false),
                    OriginLocationCountryName = table.Column<string>(type: "TEXT", nullable: false),
                    CustomerId = table.Column<Guid>(type: "TEXT", nullable: true),
                    CustomerName = table.Column<string>(type: "TEXT", nullable: false),
                    DeliveryCustomerAddressId = table.Column<Guid>(type: "TEXT", nullable: true),
                    SupplierId = table.Column<Guid>(type: "TEXT", nullable: true),
                    SupplierName = table.Column<string>(type: "TEXT", nullable: true),
                    SupplierDocumentReference = table.Column<string>(type: "TEXT", nullable: true),
                    DestinationLocationId = table.Column<Guid>(type: "TEXT", nullable: true),
                    DestinationLocationName = table.Column<string>(type: "TEXT", nullable: false),
                    DestinationLocationAddress = table.Column<string>(type: "TEXT", nullable: false),
                    DestinationLocationCity = table.Column<string>(type: "TEXT", nullable: false),
                    DestinationLocationPostalCode = table.Column<string>(type: "TEXT", nullable: false),
                    DestinationLocationCountryName = table.Column<string>(type: "TEXT", nullable: false),
                    ProductId = table.Column<Guid>(type: "TEXT", nullable: true),
                    BOMId = table.Column<Guid>(type: "TEXT", nullable: true),
                    ProductPackagingId = table.Column<Guid>(type: "TEXT", nullable: true),
                    EggGraderId = table.Column<Guid>(type: "TEXT", nullable: true),
                    CarrierId = table.Column<Guid>(type: "TEXT", nullable: true),
                    CarrierName = table.Column<string>(type: "TEXT", nullable: true),
                    CarrierGln = table.Column<string>(type: "TEXT", nullable: true),
                    LicensePlate = table.Column<string>(type: "TEXT", nullable: false),
                    DriverId = table.Column<Guid>(type: "TEXT", nullable: true),
                    DriverName = table.Column<string>(type: "TEXT", nullable: false),
                    VehicleId = table.Column<Guid>(type: "TEXT", nullable: true),
                    VehicleModel = table.Column<string>(type: "TEXT", nullable: false),
                    VehicleLicensePlate = table.Column<string>(type: "TEXT", nullable: false),
                    LayDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    ProductionDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    DispatchDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    EstimatedArrivalDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    ShipmentDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    PromisedDeliveryDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    QuantityPlanned = table.Column<decimal>(type: "TEXT", precision: 18, scale: 6, nullable: false),
                    QuantityProduced = table.Column<decimal>(type: "TEXT", precision: 18, scale: 6, nullable: false),
                    CreatedByEmployeeId = table.Column<Guid>(type: "TEXT", nullable: true),
                    CreatedByEmployeeName = table.Column<string>(type: "TEXT", nullable: true),
                    UpdatedByEmployeeId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedByEmployeeName = table.Column<string>(type: "TEXT", nullable: true),
                    ProductionLotId = table.Column<Guid>(type: "TEXT", nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Documents", x => x.Id);
                    // BOMId is optional. A BOM referenced by a document cannot be deleted while
                    // foreign keys are enforced.
                    table.ForeignKey(
                        name: "FK_Documents_BOMs_BOMId",
                        column: x => x.BOMId,
                        principalTable: "BOMs",
                        principalColumn: "Id");
                    // CarrierId sits beside the CarrierName and CarrierGln copies. Deleting the
                    // carrier is blocked, but those copies would not follow an edit to it.
                    table.ForeignKey(
                        name: "FK_Documents_Carriers_CarrierId",
                        column: x => x.CarrierId,
                        principalTable: "Carriers",
                        principalColumn: "Id");
                    // DeliveryCustomerAddressId has no cascade. This is the key that makes
                    // deleting a customer fail when one of its cascaded addresses is still used by
                    // a document.
                    table.ForeignKey(
                        name: "FK_Documents_CustomerAddresses_DeliveryCustomerAddressId",
                        column: x => x.DeliveryCustomerAddressId,
                        principalTable: "CustomerAddresses",
                        principalColumn: "Id");
                    // CustomerId is optional, and CustomerName is a required copy, so a document
                    // without a customer still needs a name value such as an empty string.
                    table.ForeignKey(
                        name: "FK_Documents_Customers_CustomerId",
                        column: x => x.CustomerId,
                        principalTable: "Customers",
                        principalColumn: "Id");
                    // DocumentStatusId is optional. Status history lives in DocumentStatusChanges,
                    // which has no foreign keys.
                    table.ForeignKey(
                        name: "FK_Documents_DocumentStatuses_DocumentStatusId",
                        column: x => x.DocumentStatusId,
                        principalTable: "DocumentStatuses",
                        principalColumn: "Id");
                    // DocumentTypeId is optional, while DocumentTypeCode and
                    // DocumentTypeDescription are required copies.
                    table.ForeignKey(
                        name: "FK_Documents_DocumentTypes_DocumentTypeId",
                        column: x => x.DocumentTypeId,
                        principalTable: "DocumentTypes",
                        principalColumn: "Id");
                    // A self-reference: RelatedDocumentId names another document. If A points at
                    // B, B cannot be deleted while A exists and foreign keys are enforced, so A
                    // must be removed first.
                    table.ForeignKey(
                        name: "FK_Documents_Documents_RelatedDocumentId",
                        column: x => x.RelatedDocumentId,
                        principalTable: "Documents",
                        principalColumn: "Id");
                    // DriverId is optional. DriverName is a required copy kept on the document
                    // itself.
                    table.ForeignKey(
                        name: "FK_Documents_Drivers_DriverId",
                        column: x => x.DriverId,
                        principalTable: "Drivers",
                        principalColumn: "Id");
                    // EggGraderId is optional. A grader named by any document cannot be deleted
                    // while foreign keys are enforced.
                    table.ForeignKey(
                        name: "FK_Documents_EggGraders_EggGraderId",
                        column: x => x.EggGraderId,
                        principalTable: "EggGraders",
                        principalColumn: "Id");
                    // DestinationLocationId is paired with five required destination text copies
                    // filled on the document row.
                    table.ForeignKey(
                        name: "FK_Documents_Locations_DestinationLocationId",
                        column: x => x.DestinationLocationId,
                        principalTable: "Locations",
                        principalColumn: "Id");
                    // OriginLocationId likewise has five required text copies beside it. Both
                    // location keys are checked separately.
                    table.ForeignKey(
                        name: "FK_Documents_Locations_OriginLocationId",
                        column: x => x.OriginLocationId,
                        principalTable: "Locations",
                        principalColumn: "Id");
                    // ProductionLotId points into Lots. Lots cannot be deleted while any document
                    // names them.
                    table.ForeignKey(
                        name: "FK_Documents_Lots_ProductionLotId",
                        column: x => x.ProductionLotId,
                        principalTable: "Lots",
                        principalColumn: "Id");
                    // ProductPackagingId is optional and sits beside ProductId. The schema does
                    // not check that the packaging belongs to that product.
                    table.ForeignKey(
                        name: "FK_Documents_ProductPackagings_ProductPackagingId",
                        column: x => x.ProductPackagingId,
                        principalTable: "ProductPackagings",
                        principalColumn: "Id");
                    // ProductId is optional. It is indexed for joins and for the check when a
                    // product is deleted.
                    table.ForeignKey(
                        name: "FK_Documents_Products_ProductId",
                        column: x => x.ProductId,
                        principalTable: "Products",
                        principalColumn: "Id");
                    // SeriesId is stored with a required SeriesCode copy. Deleting a series in use
                    // is refused while foreign keys are enforced.
                    table.ForeignKey(
                        name: "FK_Documents_Series_SeriesId",
                        column: x => x.SeriesId,
                        principalTable: "Series",
                        principalColumn: "Id");
                    // SupplierId sits beside an optional SupplierName copy, unlike the required
                    // CustomerName.
                    table.ForeignKey(
                        name: "FK_Documents_Suppliers_SupplierId",
                        column: x => x.SupplierId,
                        principalTable: "Suppliers",
                        principalColumn: "Id");
                    // VehicleId is optional, and VehicleModel and VehicleLicensePlate are required
                    // copies next to it.
                    table.ForeignKey(
                        name: "FK_Documents_Vehicles_VehicleId",
                        column: x => x.VehicleId,
                        principalTable: "Vehicles",
                        principalColumn: "Id");
                });

            // Maps an EggGraderProductId and a ProductId for a grader. All three Ids are nullable
            // and no unique index covers them.
            migrationBuilder.CreateTable(
                name: "EggGraderProductMappings",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    EggGraderId = table.Column<Guid>(type: "TEXT", nullable: true),
                    EggGraderProductId = table.Column<Guid>(type: "TEXT", nullable: true),
                    ProductId = table.Column<Guid>(type: "TEXT", nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_EggGraderProductMappings", x => x.Id);
                    // EggGraderProductId has no cascade, so a grader product must lose its
                    // mappings before it can be deleted.
                    table.ForeignKey(
                        name: "FK_EggGraderProductMappings_EggGraderProducts_EggGraderProductId",
                        column: x => x.EggGraderProductId,
                        principalTable: "EggGraderProducts",
                        principalColumn: "Id");
                    // The only cascading key from EggGraders: deleting a grader removes its
                    // mappings here. The delete still fails if EggGraderProducts,
                    // EggGraderLayingHouses, ProductionRuns, Terminals, Documents or the
                    // production-system mappings hold references, since those keys have no
                    // cascade.
                    table.ForeignKey(
                        name: "FK_EggGraderProductMappings_EggGraders_EggGraderId",
                        column: x => x.EggGraderId,
                        principalTable: "EggGraders",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // ProductId blocks deleting a product that any grader mapping names.
                    table.ForeignKey(
                        name: "FK_EggGraderProductMappings_Products_ProductId",
                        column: x => x.ProductId,
                        principalTable: "Products",
                        principalColumn: "Id");
                });

            // BatchCode and TradeLotCode are required strings, and TradeLotCode is not a foreign
            // key to TradeLots. LotSequenceNumber is a required integer. StartDateTime is required
            // while EndDateTime is optional, so a batch can be stored before it has an end time.
            migrationBuilder.CreateTable(
                name: "ProductionBatches",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    SeriesId = table.Column<Guid>(type: "TEXT", nullable: true),
                    ProductionRunId = table.Column<Guid>(type: "TEXT", nullable: true),
                    ProductionDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    LotSequenceNumber = table.Column<int>(type: "INTEGER", nullable: false),
                    BatchCode = table.Column<string>(type: "TEXT", nullable: false),
                    TradeLotCode = table.Column<string>(type: "TEXT", nullable: false),
                    StartDateTime = table.Column<DateTime>(type: "TEXT", nullable: false),
                    EndDateTime = table.Column<DateTime>(type: "TEXT", nullable: true),
                    PackingCenterLocationId = table.Column<Guid>(type: "TEXT", nullable: true),
                    EggProductionSystemId = table.Column<Guid>(type: "TEXT", nullable: true),
                    EggProducerCode = table.Column<string>(type: "TEXT", nullable: true),
                    LayDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    BestBeforeDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ProductionBatches", x => x.Id);
                    // EggProductionSystemId is optional and independent of the run's own system
                    // Id.
                    table.ForeignKey(
                        name: "FK_ProductionBatches_EggProductionSystems_EggProductionSystemId",
                        column: x => x.EggProductionSystemId,
                        principalTable: "EggProductionSystems",
                        principalColumn: "Id");
                    // PackingCenterLocationId is another no-action Locations reference.
                    table.ForeignKey(
                        name: "FK_ProductionBatches_Locations_PackingCenterLocationId",
                        column: x => x.PackingCenterLocationId,
                        principalTable: "Locations",
                        principalColumn: "Id");
                    // ProductionRunId does not cascade, unlike the key from ProductionRunSupplies.
                    // Batches must be deleted before their run.
                    table.ForeignKey(
                        name: "FK_ProductionBatches_ProductionRuns_ProductionRunId",
                        column: x => x.ProductionRunId,
                        principalTable: "ProductionRuns",
                        principalColumn: "Id");
                    // SeriesId ties a batch to a series. LotSequenceCounters also holds a
                    // SeriesId, but without a foreign key.
                    table.ForeignKey(
                        name: "FK_ProductionBatches_Series_SeriesId",
                        column: x => x.SeriesId,
                        principalTable: "Series",
                        principalColumn: "Id");
                });

            // TelvorixId is a required integer with no foreign key. EggProducerCode and ZonesStr
            // are required text, and EggProducerTypeCode and InfeedTypeCode are optional. IsNext
            // and SortOrder are required, and the schema allows any number of rows of a run to
            // have IsNext set.
            migrationBuilder.CreateTable(
                name: "ProductionRunSupplies",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    ProductionRunId = table.Column<Guid>(type: "TEXT", nullable: true),
                    TelvorixId = table.Column<int>(type: "INTEGER", nullable: false),
                    EggProducerTypeCode = table.Column<string>(type: "TEXT", nullable: true),
                    LayDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    InfeedTypeCode = table.Column<string>(type: "TEXT", nullable: true),
                    EggProductionSystemId = table.Column<Guid>(type: "TEXT", nullable: true),
                    PavillionId = table.Column<Guid>(type: "TEXT", nullable: true),
                    SupplierId = table.Column<Guid>(type: "TEXT", nullable: true),
                    LotId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsNext = table.Column<bool>(type: "INTEGER", nullable: false),
                    SortOrder = table.Column<int>(type: "INTEGER", nullable: false),
                    EggProducerCode = table.Column<string>(type: "TEXT", nullable: false),
                    ZonesStr = table.Column<string>(type: "TEXT", nullable: false),
                    ProductionRunSupplyStatusId = table.Column<Guid>(type: "TEXT", nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ProductionRunSupplies", x => x.Id);
                    // EggProductionSystemId on a supply is checked on its own. It need not match
                    // the run's value.
                    table.ForeignKey(
                        name: "FK_ProductionRunSupplies_EggProductionSystems_EggProductionSystemId",
                        column: x => x.EggProductionSystemId,
                        principalTable: "EggProductionSystems",
                        principalColumn: "Id");
                    // PavillionId is a Locations reference. A location used this way cannot be
                    // deleted while foreign keys are enforced.
                    table.ForeignKey(
                        name: "FK_ProductionRunSupplies_Locations_PavillionId",
                        column: x => x.PavillionId,
                        principalTable: "Locations",
                        principalColumn: "Id");
                    // LotId ties a supply to a lot and blocks deleting that lot.
                    table.ForeignKey(
                        name: "FK_ProductionRunSupplies_Lots_LotId",
                        column: x => x.LotId,
                        principalTable: "Lots",
                        principalColumn: "Id");
                    // ProductionRunSupplyStatusId is the only reference to that status table.
                    table.ForeignKey(
                        name: "FK_ProductionRunSupplies_ProductionRunSupplyStatuses_ProductionRunSupplyStatusId",
                        column: x => x.ProductionRunSupplyStatusId,
                        principalTable: "ProductionRunSupplyStatuses",
                        principalColumn: "Id");
                    // Unlike ProductionRunProducts and ProductionBatches, this key cascades:
                    // deleting a run removes its supplies. The delete is still refused while
                    // products or batches of that run exist.
                    table.ForeignKey(
                        name: "FK_ProductionRunSupplies_ProductionRuns_ProductionRunId",
                        column: x => x.ProductionRunId,
                        principalTable: "ProductionRuns",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // SupplierId uses the no-action rule, so a supplier with supply rows cannot be
                    // deleted.
                    table.ForeignKey(
                        name: "FK_ProductionRunSupplies_Suppliers_SupplierId",
                        column: x => x.SupplierId,
                        principalTable: "Suppliers",
                        principalColumn: "Id");
                });

            // DocumentLineType is required free text. OrderedQuantity, OrderedBaseQuantity,
            // Quantity, BaseQuantity and UOMFactor are exact decimals stored as TEXT, each stored
            // independently, so nothing here checks that BaseQuantity equals Quantity times
            // UOMFactor. SSCC and GTIN are required strings.
            migrationBuilder.CreateTable(
                name: "DocumentLines",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    DocumentId = table.Column<Guid>(type: "TEXT", nullable: true),
                    DocumentLineType = table.Column<string>(type: "TEXT", nullable: false),
                    LineNumber = table.Column<int>(type: "INTEGER", nullable: false),
                    OriginDocumentId = table.Column<Guid>(type: "TEXT", nullable: true),
                    OriginDocumentLineNumber = table.Column<int>(type: "INTEGER", nullable: false),
                    OriginDocumentLineId = table.Column<Guid>(type: "TEXT", nullable: true),
                    ProductId = table.Column<Guid>(type: "TEXT", nullable: true),
                    ProductPackagingId = table.Column<Guid>(type: "TEXT", nullable: true),
                    ProductReference = table.Column<string>(type: "TEXT", nullable: false),
                    Description = table.Column<string>(type: "TEXT", nullable: false),
                    OrderedQuantity = table.Column<decimal>(type: "TEXT", precision: 18, scale: 6, nullable: false),
                    OrderedBaseQuantity = table.Column<decimal>(type: "TEXT", precision: 18, scale: 6, nullable: false),
                    Quantity = table.Column<decimal>(type: "TEXT", precision: 18, scale: 6, nullable: false),
                    BaseQuantity = table.Column<decimal>(type: "TEXT", precision: 18, scale: 6, nullable: false),
                    UOMFactor = table.Column<decimal>(type: "TEXT", precision: 18, scale: 6, nullable: false),
                    UOMId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UOMName = table.Column<string>(type: "TEXT", nullable: false),
                    UOMAbbreviation = table.Column<string>(type: "TEXT", nullable: false),
                    SSCC = table.Column<string>(type: "TEXT", nullable: false),
                    GTIN = table.Column<string>(type: "TEXT", nullable: false),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_DocumentLines", x => x.Id);
                    // A self-reference: OriginDocumentLineId may name a line of another document.
                    // A line that others name as their origin cannot be deleted first while
                    // foreign keys are enforced.
                    table.ForeignKey(
                        name: "FK_DocumentLines_DocumentLines_OriginDocumentLineId",
                        column: x => x.OriginDocumentLineId,
                        principalTable: "DocumentLines",
                        principalColumn: "Id");
                    // DocumentId is nullable and has no cascade, so lines must be deleted before
                    // their document.
                    table.ForeignKey(
                        name: "FK_DocumentLines_Documents_DocumentId",
                        column: x => x.DocumentId,
                        principalTable: "Documents",
                        principalColumn: "Id");
                    // OriginDocumentId is a second Documents reference on each line, checked
                    // independently of DocumentId. OriginDocumentLineNumber is a plain integer
                    // with no key.
                    table.ForeignKey(
                        name: "FK_DocumentLines_Documents_OriginDocumentId",
                        column: x => x.OriginDocumentId,
                        principalTable: "Documents",
                        principalColumn: "Id");
                    // ProductPackagingId is optional and not checked against the line's ProductId.
                    table.ForeignKey(
                        name: "FK_DocumentLines_ProductPackagings_ProductPackagingId",
                        column: x => x.ProductPackagingId,
                        principalTable: "ProductPackagings",
                        principalColumn: "Id");
                    // ProductId sits beside a required ProductReference copy that does not follow
                    // later edits to the product.
                    table.ForeignKey(
                        name: "FK_DocumentLines_Products_ProductId",
                        column: x => x.ProductId,
                        principalTable: "Products",
                        principalColumn: "Id");
                    // UOMId sits beside required UOMName and UOMAbbreviation copies.
                    table.ForeignKey(
                        name: "FK_DocumentLines_UOM_UOMId",
                        column: x => x.UOMId,
                        principalTable: "UOM",
                        principalColumn: "Id");
                });

            // StockMovementType is required free text. Origin and destination each come as a
            // handling unit and a location, all four optional and each with its own key. The
            // quantity, base quantity and factor are exact decimals stored independently.
            migrationBuilder.CreateTable(
                name: "PackagingMaterialAllocations",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    DocumentId = table.Column<Guid>(type: "TEXT", nullable: true),
                    ProductId = table.Column<Guid>(type: "TEXT", nullable: true),
                    Quantity = table.Column<decimal>(type: "TEXT", precision: 18, scale: 6, nullable: false),
                    BaseQuantity = table.Column<decimal>(type: "TEXT", precision: 18, scale: 6, nullable: false),
                    UOMFactor = table.Column<decimal>(type: "TEXT", precision: 18, scale: 6, nullable: false),
                    UOMId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UOMName = table.Column<string>(type: "TEXT", nullable: false),
                    UOMAbbreviation = table.Column<string>(type: "TEXT", nullable: false),
                    LotId = table.Column<Guid>(type: "TEXT", nullable: true),
                    OriginHandlingUnitId = table.Column<Guid>(type: "TEXT", nullable: true),
                    DestinationHandlingUnitId = table.Column<Guid>(type: "TEXT", nullable: true),
                    OriginLocationId = table.Column<Guid>(type: "TEXT", nullable: true),
                    DestinationLocationId = table.Column<Guid>(type: "TEXT", nullable: true),
                    StockMovementType = table.Column<string>(type: "TEXT", nullable: false),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PackagingMaterialAllocations", x => x.Id);
                    // DocumentId ties an allocation to a document, and the document cannot be
                    // deleted until its allocations are gone.
                    table.ForeignKey(
                        name: "FK_PackagingMaterialAllocations_Documents_DocumentId",
                        column: x => x.DocumentId,
                        principalTable: "Documents",
                        principalColumn: "Id");
                    // DestinationHandlingUnitId may equal OriginHandlingUnitId. The schema does
                    // not forbid it.
                    table.ForeignKey(
                        name: "FK_PackagingMaterialAllocations_HandlingUnits_DestinationHandlingUnitId",
                        column: x => x.DestinationHandlingUnitId,
                        principalTable: "HandlingUnits",
                        principalColumn: "Id");
                    // OriginHandlingUnitId is checked separately, and a handling unit named on
                    // either side cannot be deleted while foreign keys are enforced.
                    table.ForeignKey(
                        name: "FK_PackagingMaterialAllocations_HandlingUnits_OriginHandlingUnitId",
                        column: x => x.OriginHandlingUnitId,
                        principalTable: "HandlingUnits",
                        principalColumn: "Id");
                    // DestinationLocationId is optional and independent of
                    // DestinationHandlingUnitId.
                    table.ForeignKey(
                        name: "FK_PackagingMaterialAllocations_Locations_DestinationLocationId",
                        column: x => x.DestinationLocationId,
                        principalTable: "Locations",
                        principalColumn: "Id");
                    // OriginLocationId follows the same rule for the origin side.
                    table.ForeignKey(
                        name: "FK_PackagingMaterialAllocations_Locations_OriginLocationId",
                        column: x => x.OriginLocationId,
                        principalTable: "Locations",
                        principalColumn: "Id");
                    // LotId is optional. A lot used by any allocation cannot be deleted.
                    table.ForeignKey(
                        name: "FK_PackagingMaterialAllocations_Lots_LotId",
                        column: x => x.LotId,
                        principalTable: "Lots",
                        principalColumn: "Id");
                    // ProductId names the packaging material product.
                    table.ForeignKey(
                        name: "FK_PackagingMaterialAllocations_Products_ProductId",
                        column: x => x.ProductId,
                        principalTable: "Products",
                        principalColumn: "Id");
                    // UOMId sits beside required UOMName and UOMAbbreviation copies.
                    table.ForeignKey(
                        name: "FK_PackagingMaterialAllocations_UOM_UOMId",
                        column: x => x.UOMId,
                        principalTable: "UOM",
                        principalColumn: "Id");
                });

            // MobaId is a required integer with no foreign key. LanesStr and ZonesStr are required
            // strings. PlannedQuantity and Quantity are exact decimals.
            migrationBuilder.CreateTable(
                name: "ProductionRunProducts",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    ProductionRunId = table.Column<Guid>(type: "TEXT", nullable: true),
                    MobaId = table.Column<int>(type: "INTEGER", nullable: false),
                    StartDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    ProductionOrderDocumentId = table.Column<Guid>(type: "TEXT", nullable: true),
                    ProductId = table.Column<Guid>(type: "TEXT", nullable: true),
                    BOMId = table.Column<Guid>(type: "TEXT", nullable: true),
                    ProductPackagingId = table.Column<Guid>(type: "TEXT", nullable: true),
                    PlannedQuantity = table.Column<decimal>(type: "TEXT", precision: 18, scale: 6, nullable: false),
                    Quantity = table.Column<decimal>(type: "TEXT", precision: 18, scale: 6, nullable: false),
                    BestBeforeDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    LanesStr = table.Column<string>(type: "TEXT", nullable: false),
                    ZonesStr = table.Column<string>(type: "TEXT", nullable: false),
                    ProductionStateId = table.Column<Guid>(type: "TEXT", nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ProductionRunProducts", x => x.Id);
                    // BOMId is optional and blocks deleting a BOM used by any run product.
                    table.ForeignKey(
                        name: "FK_ProductionRunProducts_BOMs_BOMId",
                        column: x => x.BOMId,
                        principalTable: "BOMs",
                        principalColumn: "Id");
                    // Created after Documents so this key has its principal.
                    // ProductionOrderDocumentId is optional, and a document named here cannot be
                    // deleted while foreign keys are enforced.
                    table.ForeignKey(
                        name: "FK_ProductionRunProducts_Documents_ProductionOrderDocumentId",
                        column: x => x.ProductionOrderDocumentId,
                        principalTable: "Documents",
                        principalColumn: "Id");
                    // ProductPackagingId is another optional no-action reference.
                    table.ForeignKey(
                        name: "FK_ProductionRunProducts_ProductPackagings_ProductPackagingId",
                        column: x => x.ProductPackagingId,
                        principalTable: "ProductPackagings",
                        principalColumn: "Id");
                    // ProductionRunId does not cascade. This key is why deleting a run that still
                    // has products fails even though its supplies would cascade.
                    table.ForeignKey(
                        name: "FK_ProductionRunProducts_ProductionRuns_ProductionRunId",
                        column: x => x.ProductionRunId,
                        principalTable: "ProductionRuns",
                        principalColumn: "Id");
                    // ProductionStateId is the only reference to ProductionStates.
                    table.ForeignKey(
                        name: "FK_ProductionRunProducts_ProductionStates_ProductionStateId",
                        column: x => x.ProductionStateId,
                        principalTable: "ProductionStates",
                        principalColumn: "Id");
                    // ProductId names the product produced in the run.
                    table.ForeignKey(
                        name: "FK_ProductionRunProducts_Products_ProductId",
                        column: x => x.ProductId,
                        principalTable: "Products",
                        principalColumn: "Id");
                });

            // Links a document to a production batch with an exact decimal Quantity. The pair has
            // no unique index.
            migrationBuilder.CreateTable(
                name: "DocumentProductionBatches",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    DocumentId = table.Column<Guid>(type: "TEXT", nullable: true),
                    ProductionBatchId = table.Column<Guid>(type: "TEXT", nullable: true),
                    Quantity = table.Column<decimal>(type: "TEXT", precision: 18, scale: 6, nullable: false),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_DocumentProductionBatches", x => x.Id);
                    // DocumentId does not cascade, so these link rows go before their document.
                    table.ForeignKey(
                        name: "FK_DocumentProductionBatches_Documents_DocumentId",
                        column: x => x.DocumentId,
                        principalTable: "Documents",
                        principalColumn: "Id");
                    // ProductionBatchId blocks deleting a batch that any document link names.
                    table.ForeignKey(
                        name: "FK_DocumentProductionBatches_ProductionBatches_ProductionBatchId",
                        column: x => x.ProductionBatchId,
                        principalTable: "ProductionBatches",
                        principalColumn: "Id");
                });

            // Has eleven foreign keys, the most after Documents. It is created last because it
            // depends on DocumentLines and ProductionBatches, both created just before.
            migrationBuilder.CreateTable(
                name: "DocumentLineAllocations",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    DocumentId = table.Column<Guid>(type: "TEXT", nullable: true),
                    DocumentLineId = table.Column<Guid>(type: "TEXT", nullable: true),
                    ProductionBatchId = table.Column<Guid>(type: "TEXT", nullable: true),
                    ProductId = table.Column<Guid>(type: "TEXT", nullable: true),
                    ProductPackagingId = table.Column<Guid>(type: "TEXT", nullable: true),
                    Quantity = table.Column<decimal>(type: "TEXT", precision: 18, scale: 6, nullable: false),
                    BaseQuantity = table.Column<decimal>(type: "TEXT", precision: 18, scale: 6, nullable: false),
                    UOMFactor = table.Column<decimal>(type: "TEXT", precision: 18, scale: 6, nullable: false),
                    UOMName = table.Column<string>(type: "TEXT", nullable: false),
                    UOMAbbreviation = table.Column<string>(type: "TEXT", nullable: false),
                    LotId = table.Column<Guid>(type: "TEXT", nullable: true),
                    OriginHandlingUnitId = table.Column<Guid>(type: "TEXT", nullable: true),
                    DestinationHandlingUnitId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UOMId = table.Column<Guid>(type: "TEXT", nullable: true),
                    OriginLocationId = table.Column<Guid>(type: "TEXT", nullable: true),
                    DestinationLocationId = table.Column<Guid>(type: "TEXT", nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedByUserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_DocumentLineAllocations", x => x.Id);
                    // DocumentLineId ties an allocation to its line. The schema does not check
                    // that the line belongs to the same DocumentId.
                    table.ForeignKey(
                        name: "FK_DocumentLineAllocations_DocumentLines_DocumentLineId",
                        column: x => x.DocumentLineId,
                        principalTable: "DocumentLines",
                        principalColumn: "Id");
                    // DocumentId is stored beside DocumentLineId, and each is checked on its own.
                    table.ForeignKey(
                        name: "FK_DocumentLineAllocations_Documents_DocumentId",
                        column: x => x.DocumentId,
                        principalTable: "Documents",
                        principalColumn: "Id");
                    // DestinationHandlingUnitId may equal OriginHandlingUnitId.
                    table.ForeignKey(
                        name: "FK_DocumentLineAllocations_HandlingUnits_DestinationHandlingUnitId",
                        column: x => x.DestinationHandlingUnitId,
                        principalTable: "HandlingUnits",
                        principalColumn: "Id");
                    // OriginHandlingUnitId is a separate key, so a handling unit named on either
                    // side is held in place.
                    table.ForeignKey(
                        name: "FK_DocumentLineAllocations_HandlingUnits_OriginHandlingUnitId",
                        column: x => x.OriginHandlingUnitId,
                        principalTable: "HandlingUnits",
                        principalColumn: "Id");
                    // DestinationLocationId is independent of the destination handling unit.
                    table.ForeignKey(
                        name: "FK_DocumentLineAllocations_Locations_DestinationLocationId",
                        column: x => x.DestinationLocationId,
                        principalTable: "Locations",
                        principalColumn: "Id");
                    // OriginLocationId follows the same rule on the origin side.
                    table.ForeignKey(
                        name: "FK_DocumentLineAllocations_Locations_OriginLocationId",
                        column: x => x.OriginLocationId,
                        principalTable: "Locations",
                        principalColumn: "Id");
                    // LotId is optional, and a lot used by any line allocation cannot be deleted.
                    table.ForeignKey(
                        name: "FK_DocumentLineAllocations_Lots_LotId",
                        column: x => x.LotId,
                        principalTable: "Lots",
                        principalColumn: "Id");
                    // ProductPackagingId is optional and not checked against ProductId.
                    table.ForeignKey(
                        name: "FK_DocumentLineAllocations_ProductPackagings_ProductPackagingId",
                        column: x => x.ProductPackagingId,
                        principalTable: "ProductPackagings",
                        principalColumn: "Id");
                    // ProductionBatchId links the allocation to a batch. Batches must outlive
                    // every allocation that names them.
                    table.ForeignKey(
                        name: "FK_DocumentLineAllocations_ProductionBatches_ProductionBatchId",
                        column: x => x.ProductionBatchId,
                        principalTable: "ProductionBatches",
                        principalColumn: "Id");
                    // ProductId names the allocated product.
                    table.ForeignKey(
                        name: "FK_DocumentLineAllocations_Products_ProductId",
                        column: x => x.ProductId,
                        principalTable: "Products",
                        principalColumn: "Id");
                    // UOMId sits beside required UOMName and UOMAbbreviation copies.
                    table.ForeignKey(
                        name: "FK_DocumentLineAllocations_UOM_UOMId",
                        column: x => x.UOMId,
                        principalTable: "UOM",
                        principalColumn: "Id");
                });

            // Indexes are created only after all tables exist. An index on a foreign key column
            // turns the check SQLite runs when a Countries row is deleted into a lookup here
            // rather than a full scan.
            migrationBuilder.CreateIndex(
                name: "IX_Addresses_CountryId",
                table: "Addresses",
                column: "CountryId");

            // IsDeleted holds only 0 or 1, so this index splits the table in two. It narrows a
            // scan only when the wanted value is the rarer one.
            migrationBuilder.CreateIndex(
                name: "IX_Addresses_IsDeleted",
                table: "Addresses",
                column: "IsDeleted");

            // UpdatedAt is TEXT, so the index orders rows by string. That matches time order only
            // while every value is written in the same fixed-width format.
            migrationBuilder.CreateIndex(
                name: "IX_Addresses_UpdatedAt",
                table: "Addresses",
                column: "UpdatedAt");

            // Every table gets this pair of IsDeleted and UpdatedAt indexes, named
            // IX_<Table>_<Column>. Renaming a column means renaming its index too.
            migrationBuilder.CreateIndex(
                name: "IX_AtivityStatuses_IsDeleted",
                table: "AtivityStatuses",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_AtivityStatuses_UpdatedAt",
                table: "AtivityStatuses",
                column: "UpdatedAt");

            // Reading a BOM's lines by BOMId goes through this index. It is not unique, so a BOM
            // may have any number of lines.
            migrationBuilder.CreateIndex(
                name: "IX_BOMLines_BOMId",
                table: "BOMLines",
                column: "BOMId");

            migrationBuilder.CreateIndex(
                name: "IX_BOMLines_IsDeleted",
                table: "BOMLines",
                column: "IsDeleted");

            // Supports finding every BOM line that uses a product, and the check when that product
            // is deleted.
            migrationBuilder.CreateIndex(
                name: "IX_BOMLines_ProductId",
                table: "BOMLines",
                column: "ProductId");

            // Serves the foreign key check when a UOM row is deleted.
            migrationBuilder.CreateIndex(
                name: "IX_BOMLines_UOMId",
                table: "BOMLines",
                column: "UOMId");

            migrationBuilder.CreateIndex(
                name: "IX_BOMLines_UpdatedAt",
                table: "BOMLines",
                column: "UpdatedAt");

            // Lets the check for a deleted AtivityStatuses row look up BOMs by key.
            migrationBuilder.CreateIndex(
                name: "IX_BOMs_ActivityStatusId",
                table: "BOMs",
                column: "ActivityStatusId");

            migrationBuilder.CreateIndex(
                name: "IX_BOMs_IsDeleted",
                table: "BOMs",
                column: "IsDeleted");

            // Finds BOMs for a product without scanning the table.
            migrationBuilder.CreateIndex(
                name: "IX_BOMs_ProductId",
                table: "BOMs",
                column: "ProductId");

            migrationBuilder.CreateIndex(
                name: "IX_BOMs_UpdatedAt",
                table: "BOMs",
                column: "UpdatedAt");

            // Carriers has two country indexes, one per foreign key column, so both references can
            // be checked by lookup.
            migrationBuilder.CreateIndex(
                name: "IX_Carriers_AddressCountryId",
                table: "Carriers",
                column: "AddressCountryId");

            // The second carrier country index, for CountryId.
            migrationBuilder.CreateIndex(
                name: "IX_Carriers_CountryId",
                table: "Carriers",
                column: "CountryId");

            migrationBuilder.CreateIndex(
                name: "IX_Carriers_IsDeleted",
                table: "Carriers",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_Carriers_UpdatedAt",
                table: "Carriers",
                column: "UpdatedAt");

            // Company's only foreign key index.
            migrationBuilder.CreateIndex(
                name: "IX_Company_CountryId",
                table: "Company",
                column: "CountryId");

            migrationBuilder.CreateIndex(
                name: "IX_Company_IsDeleted",
                table: "Company",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_Company_UpdatedAt",
                table: "Company",
                column: "UpdatedAt");

            // Countries gets the standard pair of indexes even though the table has no foreign
            // keys of its own.
            migrationBuilder.CreateIndex(
                name: "IX_Countries_IsDeleted",
                table: "Countries",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_Countries_UpdatedAt",
                table: "Countries",
                column: "UpdatedAt");

            // CustomerAddresses has one index per foreign key, CountryId and CustomerId.
            migrationBuilder.CreateIndex(
                name: "IX_CustomerAddresses_CountryId",
                table: "CustomerAddresses",
                column: "CountryId");

            // The cascade from Customers uses this index to find the addresses to delete.
            migrationBuilder.CreateIndex(
                name: "IX_CustomerAddresses_CustomerId",
                table: "CustomerAddresses",
                column: "CustomerId");

            migrationBuilder.CreateIndex(
                name: "IX_CustomerAddresses_IsDeleted",
                table: "CustomerAddresses",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_CustomerAddresses_UpdatedAt",
                table: "CustomerAddresses",
                column: "UpdatedAt");

            // Indexes the customer's optional CountryId.
            migrationBuilder.CreateIndex(
                name: "IX_Customers_CountryId",
                table: "Customers",
                column: "CountryId");

            migrationBuilder.CreateIndex(
                name: "IX_Customers_IsDeleted",
                table: "Customers",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_Customers_UpdatedAt",
                table: "Customers",
                column: "UpdatedAt");

            // DocumentLineAllocations indexes every one of its eleven foreign key columns,
            // starting with DestinationHandlingUnitId.
            migrationBuilder.CreateIndex(
                name: "IX_DocumentLineAllocations_DestinationHandlingUnitId",
                table: "DocumentLineAllocations",
                column: "DestinationHandlingUnitId");

            migrationBuilder.CreateIndex(
                name: "IX_DocumentLineAllocations_DestinationLocationId",
                table: "DocumentLineAllocations",
                column: "DestinationLocationId");

            // Finds all allocations of a document.
            migrationBuilder.CreateIndex(
                name: "IX_DocumentLineAllocations_DocumentId",
                table: "DocumentLineAllocations",
                column: "DocumentId");

            // Finds all allocations of a line. A line's own DocumentId is indexed separately on
            // DocumentLines.
            migrationBuilder.CreateIndex(
                name: "IX_DocumentLineAllocations_DocumentLineId",
                table: "DocumentLineAllocations",
                column: "DocumentLineId");

            migrationBuilder.CreateIndex(
                name: "IX_DocumentLineAllocations_IsDeleted",
                table: "DocumentLineAllocations",
                column: "IsDeleted");

            // Finds every allocation drawn from a lot.
            migrationBuilder.CreateIndex(
                name: "IX_DocumentLineAllocations_LotId",
                table: "DocumentLineAllocations",
                column: "LotId");

            migrationBuilder.CreateIndex(
                name: "IX_DocumentLineAllocations_OriginHandlingUnitId",
                table: "DocumentLineAllocations",
                column: "OriginHandlingUnitId");

            migrationBuilder.CreateIndex(
                name: "IX_DocumentLineAllocations_OriginLocationId",
                table: "DocumentLineAllocations",
                column: "OriginLocationId");

            migrationBuilder.CreateIndex(
                name: "IX_DocumentLineAllocations_ProductId",
                table: "DocumentLineAllocations",
                column: "ProductId");

            // Finds the allocations tied to a production batch.
            migrationBuilder.CreateIndex(
                name: "IX_DocumentLineAllocations_ProductionBatchId",
                table: "DocumentLineAllocations",
                column: "ProductionBatchId");

            migrationBuilder.CreateIndex(
                name: "IX_DocumentLineAllocations_ProductPackagingId",
                table: "DocumentLineAllocations",
                column: "ProductPackagingId");

            migrationBuilder.CreateIndex(
                name: "IX_DocumentLineAllocations_UOMId",
                table: "DocumentLineAllocations",
                column: "UOMId");

            migrationBuilder.CreateIndex(
                name: "IX_DocumentLineAllocations_UpdatedAt",
                table: "DocumentLineAllocations",
                column: "UpdatedAt");

            // Finds a document's lines. There is no composite index with LineNumber, so lines in
            // order come from a sort after this lookup.
            migrationBuilder.CreateIndex(
                name: "IX_DocumentLines_DocumentId",
                table: "DocumentLines",
                column: "DocumentId");

            migrationBuilder.CreateIndex(
                name: "IX_DocumentLines_IsDeleted",
                table: "DocumentLines",
                column: "IsDeleted");

            // OriginDocumentId is indexed apart from DocumentId, since either can be used to reach
            // the lines.
            migrationBuilder.CreateIndex(
                name: "IX_DocumentLines_OriginDocumentId",
                table: "DocumentLines",
                column: "OriginDocumentId");

            // Speeds up finding lines that name a given line as their origin, which is also needed
            // when deleting that origin line.
            migrationBuilder.CreateIndex(
                name: "IX_DocumentLines_OriginDocumentLineId",
                table: "DocumentLines",
                column: "OriginDocumentLineId");

            migrationBuilder.CreateIndex(
                name: "IX_DocumentLines_ProductId",
                table: "DocumentLines",
                column: "ProductId");

            migrationBuilder.CreateIndex(
                name: "IX_DocumentLines_ProductPackagingId",
                table: "DocumentLines",
                column: "ProductPackagingId");

            migrationBuilder.CreateIndex(
                name: "IX_DocumentLines_UOMId",
                table: "DocumentLines",
                column: "UOMId");

            migrationBuilder.CreateIndex(
                name: "IX_DocumentLines_UpdatedAt",
                table: "DocumentLines",
                column: "UpdatedAt");

            // DocumentProductionBatches gets both sides of its link indexed.
            migrationBuilder.CreateIndex(
                name: "IX_DocumentProductionBatches_DocumentId",
                table: "DocumentProductionBatches",
                column: "DocumentId");

            migrationBuilder.CreateIndex(
                name: "IX_DocumentProductionBatches_IsDeleted",
                table: "DocumentProductionBatches",
                column: "IsDeleted");

            // Finds the documents linked to a batch.
            migrationBuilder.CreateIndex(
                name: "IX_DocumentProductionBatches_ProductionBatchId",
                table: "DocumentProductionBatches",
                column: "ProductionBatchId");

            migrationBuilder.CreateIndex(
                name: "IX_DocumentProductionBatches_UpdatedAt",
                table: "DocumentProductionBatches",
                column: "UpdatedAt");

            // Documents indexes each of its seventeen foreign key columns, beginning with BOMId.
            migrationBuilder.CreateIndex(
                name: "IX_Documents_BOMId",
                table: "Documents",
                column: "BOMId");

            migrationBuilder.CreateIndex(
                name: "IX_Documents_CarrierId",
                table: "Documents",
                column: "CarrierId");

            // Finds the documents of a customer by CustomerId. The CustomerName copy is not
            // indexed.
            migrationBuilder.CreateIndex(
                name: "IX_Documents_CustomerId",
                table: "Documents",
                column: "CustomerId");

            // Used when a customer address, including one removed by the customer cascade, is
            // checked for document references.
            migrationBuilder.CreateIndex(
                name: "IX_Documents_DeliveryCustomerAddressId",
                table: "Documents",
                column: "DeliveryCustomerAddressId");

            migrationBuilder.CreateIndex(
                name: "IX_Documents_DestinationLocationId",
                table: "Documents",
                column: "DestinationLocationId");

            // Finds documents in a given status.
            migrationBuilder.CreateIndex(
                name: "IX_Documents_DocumentStatusId",
                table: "Documents",
                column: "DocumentStatusId");

            // Finds documents of a type by Id. The DocumentTypeCode copy has no index.
            migrationBuilder.CreateIndex(
                name: "IX_Documents_DocumentTypeId",
                table: "Documents",
                column: "DocumentTypeId");

            migrationBuilder.CreateIndex(
                name: "IX_Documents_DriverId",
                table: "Documents",
                column: "DriverId");

            migrationBuilder.CreateIndex(
                name: "IX_Documents_EggGraderId",
                table: "Documents",
                column: "EggGraderId");

            migrationBuilder.CreateIndex(
                name: "IX_Documents_IsDeleted",
                table: "Documents",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_Documents_OriginLocationId",
                table: "Documents",
                column: "OriginLocationId");

            migrationBuilder.CreateIndex(
                name: "IX_Documents_ProductId",
                table: "Documents",
                column: "ProductId");

            // Finds documents by production lot.
            migrationBuilder.CreateIndex(
                name: "IX_Documents_ProductionLotId",
                table: "Documents",
                column: "ProductionLotId");

            migrationBuilder.CreateIndex(
                name: "IX_Documents_ProductPackagingId",
                table: "Documents",
                column: "ProductPackagingId");

            // Finds documents that relate to a given document, for the self-reference check on
            // delete.
            migrationBuilder.CreateIndex(
                name: "IX_Documents_RelatedDocumentId",
                table: "Documents",
                column: "RelatedDocumentId");

            // Indexes SeriesId alone. Number is not part of it, so a lookup by series and number
            // reads every document of the series.
            migrationBuilder.CreateIndex(
                name: "IX_Documents_SeriesId",
                table: "Documents",
                column: "SeriesId");

            migrationBuilder.CreateIndex(
                name: "IX_Documents_SupplierId",
                table: "Documents",
                column: "SupplierId");

            migrationBuilder.CreateIndex(
                name: "IX_Documents_UpdatedAt",
                table: "Documents",
                column: "UpdatedAt");

            migrationBuilder.CreateIndex(
                name: "IX_Documents_VehicleId",
                table: "Documents",
                column: "VehicleId");

            // DocumentStatusChanges has only these two standard indexes. DocumentId has no index,
            // so fetching a document's history scans the table.
            migrationBuilder.CreateIndex(
                name: "IX_DocumentStatusChanges_IsDeleted",
                table: "DocumentStatusChanges",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_DocumentStatusChanges_UpdatedAt",
                table: "DocumentStatusChanges",
                column: "UpdatedAt");

            migrationBuilder.CreateIndex(
                name: "IX_DocumentStatuses_IsDeleted",
                table: "DocumentStatuses",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_DocumentStatuses_UpdatedAt",
                table: "DocumentStatuses",
                column: "UpdatedAt");

            // DocumentTypeDocumentStatusMappings likewise has only the standard pair. Lookups by
            // DocumentTypeId or DocumentStatusId scan the table.
            migrationBuilder.CreateIndex(
                name: "IX_DocumentTypeDocumentStatusMappings_IsDeleted",
                table: "DocumentTypeDocumentStatusMappings",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_DocumentTypeDocumentStatusMappings_UpdatedAt",
                table: "DocumentTypeDocumentStatusMappings",
                column: "UpdatedAt");

            migrationBuilder.CreateIndex(
                name: "IX_DocumentTypes_IsDeleted",
                table: "DocumentTypes",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_DocumentTypes_UpdatedAt",
                table: "DocumentTypes",
                column: "UpdatedAt");

            // Drivers indexes EmployeeId and VehicleId for their foreign keys.
            migrationBuilder.CreateIndex(
                name: "IX_Drivers_EmployeeId",
                table: "Drivers",
                column: "EmployeeId");

            migrationBuilder.CreateIndex(
                name: "IX_Drivers_IsDeleted",
                table: "Drivers",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_Drivers_UpdatedAt",
                table: "Drivers",
                column: "UpdatedAt");

            migrationBuilder.CreateIndex(
                name: "IX_Drivers_VehicleId",
                table: "Drivers",
                column: "VehicleId");

            migrationBuilder.CreateIndex(
                name: "IX_EggDefects_IsDeleted",
                table: "EggDefects",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_EggDefects_UpdatedAt",
                table: "EggDefects",
                column: "UpdatedAt");

            // EggGraderLayingHouses indexes both of its foreign keys.
            migrationBuilder.CreateIndex(
                name: "IX_EggGraderLayingHouses_EggGraderId",
                table: "EggGraderLayingHouses",
                column: "EggGraderId");

            migrationBuilder.CreateIndex(
                name: "IX_EggGraderLayingHouses_IsDeleted",
                table: "EggGraderLayingHouses",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_EggGraderLayingHouses_LocationId",
                table: "EggGraderLayingHouses",
                column: "LocationId");

            migrationBuilder.CreateIndex(
                name: "IX_EggGraderLayingHouses_UpdatedAt",
                table: "EggGraderLayingHouses",
                column: "UpdatedAt");

            // Both columns of the grader-to-production-system join are indexed separately. There
            // is no index on the pair.
            migrationBuilder.CreateIndex(
                name: "IX_EggGraderProductionSystemMappings_EggGraderId",
                table: "EggGraderProductionSystemMappings",
                column: "EggGraderId");

            migrationBuilder.CreateIndex(
                name: "IX_EggGraderProductionSystemMappings_EggProductionSystemId",
                table: "EggGraderProductionSystemMappings",
                column: "EggProductionSystemId");

            migrationBuilder.CreateIndex(
                name: "IX_EggGraderProductionSystemMappings_IsDeleted",
                table: "EggGraderProductionSystemMappings",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_EggGraderProductionSystemMappings_UpdatedAt",
                table: "EggGraderProductionSystemMappings",
                column: "UpdatedAt");

            // Used by the cascade from EggGraders to find the mappings to delete.
            migrationBuilder.CreateIndex(
                name: "IX_EggGraderProductMappings_EggGraderId",
                table: "EggGraderProductMappings",
                column: "EggGraderId");

            // Finds mappings by grader product.
            migrationBuilder.CreateIndex(
                name: "IX_EggGraderProductMappings_EggGraderProductId",
                table: "EggGraderProductMappings",
                column: "EggGraderProductId");

            migrationBuilder.CreateIndex(
                name: "IX_EggGraderProductMappings_IsDeleted",
                table: "EggGraderProductMappings",
                column: "IsDeleted");

            // Finds mappings by product.
            migrationBuilder.CreateIndex(
                name: "IX_EggGraderProductMappings_ProductId",
                table: "EggGraderProductMappings",
                column: "ProductId");

            migrationBuilder.CreateIndex(
                name: "IX_EggGraderProductMappings_UpdatedAt",
                table: "EggGraderProductMappings",
                column: "UpdatedAt");

            // Finds the grader products of a grader.
            migrationBuilder.CreateIndex(
                name: "IX_EggGraderProducts_EggGraderId",
                table: "EggGraderProducts",
                column: "EggGraderId");

            migrationBuilder.CreateIndex(
                name: "IX_EggGraderProducts_IsDeleted",
                table: "EggGraderProducts",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_EggGraderProducts_UpdatedAt",
                table: "EggGraderProducts",
                column: "UpdatedAt");

            // EggGraders indexes its type and its packing-centre location.
            migrationBuilder.CreateIndex(
                name: "IX_EggGraders_EggGraderTypeId",
                table: "EggGraders",
                column: "EggGraderTypeId");

            migrationBuilder.CreateIndex(
                name: "IX_EggGraders_IsDeleted",
                table: "EggGraders",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_EggGraders_PackingCenterLocationId",
                table: "EggGraders",
                column: "PackingCenterLocationId");

            migrationBuilder.CreateIndex(
                name: "IX_EggGraders_UpdatedAt",
                table: "EggGraders",
                column: "UpdatedAt");

            migrationBuilder.CreateIndex(
                name: "IX_EggGraderType_IsDeleted",
                table: "EggGraderType",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_EggGraderType_UpdatedAt",
                table: "EggGraderType",
                column: "UpdatedAt");

            migrationBuilder.CreateIndex(
                name: "IX_EggGrades_IsDeleted",
                table: "EggGrades",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_EggGrades_UpdatedAt",
                table: "EggGrades",
                column: "UpdatedAt");

            migrationBuilder.CreateIndex(
                name: "IX_EggProductionSystems_IsDeleted",
                table: "EggProductionSystems",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_EggProductionSystems_UpdatedAt",
                table: "EggProductionSystems",
                column: "UpdatedAt");

            // EggSizes has no index on MinWeight or MaxWeight. Lookups by weight read the whole
            // table, which here holds text decimals.
            migrationBuilder.CreateIndex(
                name: "IX_EggSizes_IsDeleted",
                table: "EggSizes",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_EggSizes_UpdatedAt",
                table: "EggSizes",
                column: "UpdatedAt");

            migrationBuilder.CreateIndex(
                name: "IX_Employees_IsDeleted",
                table: "Employees",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_Employees_UpdatedAt",
                table: "Employees",
                column: "UpdatedAt");

            // Finds the employee row of a user.
            migrationBuilder.CreateIndex(
                name: "IX_Employees_UserId",
                table: "Employees",
                column: "UserId");

            migrationBuilder.CreateIndex(
                name: "IX_HandlingUnits_IsDeleted",
                table: "HandlingUnits",
                column: "IsDeleted");

            // HandlingUnits indexes only SeriesId for keys. LabelCode has no index, so a lookup by
            // label scans the table.
            migrationBuilder.CreateIndex(
                name: "IX_HandlingUnits_SeriesId",
                table: "HandlingUnits",
                column: "SeriesId");

            migrationBuilder.CreateIndex(
                name: "IX_HandlingUnits_UpdatedAt",
                table: "HandlingUnits",
                column: "UpdatedAt");

            migrationBuilder.CreateIndex(
                name: "IX_HandlingUnitTypes_IsDeleted",
                table: "HandlingUnitTypes",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_HandlingUnitTypes_UpdatedAt",
                table: "HandlingUnitTypes",
                column: "UpdatedAt");

            // Locations indexes CountryId, ParentId and TypeId.
            migrationBuilder.CreateIndex(
                name: "IX_Locations_CountryId",
                table: "Locations",
                column: "CountryId");

            migrationBuilder.CreateIndex(
                name: "IX_Locations_IsDeleted",
                table: "Locations",
                column: "IsDeleted");

            // Finds the children of a location in the ParentId tree. It is also used when deleting
            // a parent, to check for children.
            migrationBuilder.CreateIndex(
                name: "IX_Locations_ParentId",
                table: "Locations",
                column: "ParentId");

            migrationBuilder.CreateIndex(
                name: "IX_Locations_TypeId",
                table: "Locations",
                column: "TypeId");

            migrationBuilder.CreateIndex(
                name: "IX_Locations_UpdatedAt",
                table: "Locations",
                column: "UpdatedAt");

            migrationBuilder.CreateIndex(
                name: "IX_LocationTypes_IsDeleted",
                table: "LocationTypes",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_LocationTypes_UpdatedAt",
                table: "LocationTypes",
                column: "UpdatedAt");

            // Lots indexes all six foreign key columns. Code has no index.
            migrationBuilder.CreateIndex(
                name: "IX_Lots_EggProductionSystemId",
                table: "Lots",
                column: "EggProductionSystemId");

            migrationBuilder.CreateIndex(
                name: "IX_Lots_IsDeleted",
                table: "Lots",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_Lots_LotTypeId",
                table: "Lots",
                column: "LotTypeId");

            migrationBuilder.CreateIndex(
                name: "IX_Lots_PackingCenterLocationId",
                table: "Lots",
                column: "PackingCenterLocationId");

            // Finds the lots of a product.
            migrationBuilder.CreateIndex(
                name: "IX_Lots_ProductId",
                table: "Lots",
                column: "ProductId");

            migrationBuilder.CreateIndex(
                name: "IX_Lots_SeriesId",
                table: "Lots",
                column: "SeriesId");

            migrationBuilder.CreateIndex(
                name: "IX_Lots_TradeLotId",
                table: "Lots",
                column: "TradeLotId");

            migrationBuilder.CreateIndex(
                name: "IX_Lots_UpdatedAt",
                table: "Lots",
                column: "UpdatedAt");

            migrationBuilder.CreateIndex(
                name: "IX_LotSequenceCounters_IsDeleted",
                table: "LotSequenceCounters",
                column: "IsDeleted");

            // Unique only among rows with IsDeleted = 0, so a soft-deleted counter does not block
            // a new live one for the same day, location and series. SQLite treats NULLs as
            // distinct here, so two live rows with the same date and series and a NULL
            // PackingCenterLocationId are both accepted. SQLite uses this partial index only for
            // queries whose WHERE implies IsDeleted = 0.
            migrationBuilder.CreateIndex(
                name: "IX_LotSequenceCounters_ProductionDate_PackingCenterLocationId_SeriesId",
                table: "LotSequenceCounters",
                columns: new[] { "ProductionDate", "PackingCenterLocationId", "SeriesId" },
                unique: true,
                filter: "IsDeleted = 0");

            // The standard UpdatedAt index for LotSequenceCounters. Its IsDeleted index was
            // created just before the unique one.
            migrationBuilder.CreateIndex(
                name: "IX_LotSequenceCounters_UpdatedAt",
                table: "LotSequenceCounters",
                column: "UpdatedAt");

            migrationBuilder.CreateIndex(
                name: "IX_LotTypes_IsDeleted",
                table: "LotTypes",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_LotTypes_UpdatedAt",
                table: "LotTypes",
                column: "UpdatedAt");

            // PackagingMaterialAllocations indexes each of its eight foreign keys, starting with
            // DestinationHandlingUnitId.
            migrationBuilder.CreateIndex(
                name: "IX_PackagingMaterialAllocations_DestinationHandlingUnitId",
                table: "PackagingMaterialAllocations",
                column: "DestinationHandlingUnitId");

            migrationBuilder.CreateIndex(
                name: "IX_PackagingMaterialAllocations_DestinationLocationId",
                table: "PackagingMaterialAllocations",
                column: "DestinationLocationId");

            // Finds the packaging allocations of a document.
            migrationBuilder.CreateIndex(
                name: "IX_PackagingMaterialAllocations_DocumentId",
                table: "PackagingMaterialAllocations",
                column: "DocumentId");

            migrationBuilder.CreateIndex(
                name: "IX_PackagingMaterialAllocations_IsDeleted",
                table: "PackagingMaterialAllocations",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_PackagingMaterialAllocations_LotId",
                table: "PackagingMaterialAllocations",
                column: "LotId");

            migrationBuilder.CreateIndex(
                name: "IX_PackagingMaterialAllocations_OriginHandlingUnitId",
                table: "PackagingMaterialAllocations",
                column: "OriginHandlingUnitId");

            migrationBuilder.CreateIndex(
                name: "IX_PackagingMaterialAllocations_OriginLocationId",
                table: "PackagingMaterialAllocations",
                column: "OriginLocationId");

            migrationBuilder.CreateIndex(
                name: "IX_PackagingMaterialAllocations_ProductId",
                table: "PackagingMaterialAllocations",
                column: "ProductId");

            migrationBuilder.CreateIndex(
                name: "IX_PackagingMaterialAllocations_UOMId",
                table: "PackagingMaterialAllocations",
                column: "UOMId");

            migrationBuilder.CreateIndex(
                name: "IX_PackagingMaterialAllocations_UpdatedAt",
                table: "PackagingMaterialAllocations",
                column: "UpdatedAt");

            migrationBuilder.CreateIndex(
                name: "IX_PackSpecLevels_IsDeleted",
                table: "PackSpecLevels",
                column: "IsDeleted");

            // Finds the levels of a pack spec. LevelNumber is not indexed.
            migrationBuilder.CreateIndex(
                name: "IX_PackSpecLevels_PackSpecId",
                table: "PackSpecLevels",
                column: "PackSpecId");

            migrationBuilder.CreateIndex(
                name: "IX_PackSpecLevels_UpdatedAt",
                table: "PackSpecLevels",
                column: "UpdatedAt");

            migrationBuilder.CreateIndex(
                name: "IX_PackSpecMaterials_IsDeleted",
                table: "PackSpecMaterials",
                column: "IsDeleted");

            // Finds the materials of a level.
            migrationBuilder.CreateIndex(
                name: "IX_PackSpecMaterials_PackSpecLevelId",
                table: "PackSpecMaterials",
                column: "PackSpecLevelId");

            migrationBuilder.CreateIndex(
                name: "IX_PackSpecMaterials_ProductId",
                table: "PackSpecMaterials",
                column: "ProductId");

            // SeparatorProductId has its own index apart from ProductId.
            migrationBuilder.CreateIndex(
                name: "IX_PackSpecMaterials_SeparatorProductId",
                table: "PackSpecMaterials",
                column: "SeparatorProductId");

            // SeparatorUOMId has its own index apart from UOMId.
            migrationBuilder.CreateIndex(
                name: "IX_PackSpecMaterials_SeparatorUOMId",
                table: "PackSpecMaterials",
                column: "SeparatorUOMId");

            migrationBuilder.CreateIndex(
                name: "IX_PackSpecMaterials_UOMId",
                table: "PackSpecMaterials",
                column: "UOMId");

            migrationBuilder.CreateIndex(
                name: "IX_PackSpecMaterials_UpdatedAt",
                table: "PackSpecMaterials",
                column: "UpdatedAt");

            migrationBuilder.CreateIndex(
                name: "IX_PackSpecOperationTypes_IsDeleted",
                table: "PackSpecOperationTypes",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_PackSpecOperationTypes_PackSpecId",
                table: "PackSpecOperationTypes",
                column: "PackSpecId");

            migrationBuilder.CreateIndex(
                name: "IX_PackSpecOperationTypes_UpdatedAt",
                table: "PackSpecOperationTypes",
                column: "UpdatedAt");

            migrationBuilder.CreateIndex(
                name: "IX_PackSpecProducts_IsDeleted",
                table: "PackSpecProducts",
                column: "IsDeleted");

            // Finds the products of a pack spec.
            migrationBuilder.CreateIndex(
                name: "IX_PackSpecProducts_PackSpecId",
                table: "PackSpecProducts",
                column: "PackSpecId");

            migrationBuilder.CreateIndex(
                name: "IX_PackSpecProducts_ProductId",
                table: "PackSpecProducts",
                column: "ProductId");

            // QuantityUOMId and TotalQuantityUOMId each get their own index.
            migrationBuilder.CreateIndex(
                name: "IX_PackSpecProducts_QuantityUOMId",
                table: "PackSpecProducts",
                column: "QuantityUOMId");

            migrationBuilder.CreateIndex(
                name: "IX_PackSpecProducts_TotalQuantityUOMId",
                table: "PackSpecProducts",
                column: "TotalQuantityUOMId");

            migrationBuilder.CreateIndex(
                name: "IX_PackSpecProducts_UpdatedAt",
                table: "PackSpecProducts",
                column: "UpdatedAt");

            // Finds the pack specs of a handling unit type.
            migrationBuilder.CreateIndex(
                name: "IX_PackSpecs_HandlingUnitTypeId",
                table: "PackSpecs",
                column: "HandlingUnitTypeId");

            migrationBuilder.CreateIndex(
                name: "IX_PackSpecs_IsDeleted",
                table: "PackSpecs",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_PackSpecs_UpdatedAt",
                table: "PackSpecs",
                column: "UpdatedAt");

            // Finds products by size through the mapping table. Products.EggSizeId has its own
            // index further down.
            migrationBuilder.CreateIndex(
                name: "IX_ProductEggSizeMappings_EggSizeId",
                table: "ProductEggSizeMappings",
                column: "EggSizeId");

            migrationBuilder.CreateIndex(
                name: "IX_ProductEggSizeMappings_IsDeleted",
                table: "ProductEggSizeMappings",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_ProductEggSizeMappings_ProductId",
                table: "ProductEggSizeMappings",
                column: "ProductId");

            migrationBuilder.CreateIndex(
                name: "IX_ProductEggSizeMappings_UpdatedAt",
                table: "ProductEggSizeMappings",
                column: "UpdatedAt");

            // ProductHandlingUnitTypeMapping indexes its three foreign keys separately.
            migrationBuilder.CreateIndex(
                name: "IX_ProductHandlingUnitTypeMapping_HandlingUnitTypeId",
                table: "ProductHandlingUnitTypeMapping",
                column: "HandlingUnitTypeId");

            migrationBuilder.CreateIndex(
                name: "IX_ProductHandlingUnitTypeMapping_IsDeleted",
                table: "ProductHandlingUnitTypeMapping",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_ProductHandlingUnitTypeMapping_ProductId",
                table: "ProductHandlingUnitTypeMapping",
                column: "ProductId");

            migrationBuilder.CreateIndex(
                name: "IX_ProductHandlingUnitTypeMapping_UOMId",
                table: "ProductHandlingUnitTypeMapping",
                column: "UOMId");

            migrationBuilder.CreateIndex(
                name: "IX_ProductHandlingUnitTypeMapping_UpdatedAt",
                table: "ProductHandlingUnitTypeMapping",
                column: "UpdatedAt");

            // ProductionBatches indexes its four foreign keys. BatchCode is not indexed.
            migrationBuilder.CreateIndex(
                name: "IX_ProductionBatches_EggProductionSystemId",
                table: "ProductionBatches",
                column: "EggProductionSystemId");

            migrationBuilder.CreateIndex(
                name: "IX_ProductionBatches_IsDeleted",
                table: "ProductionBatches",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_ProductionBatches_PackingCenterLocationId",
                table: "ProductionBatches",
                column: "PackingCenterLocationId");

            // Finds the batches of a run. It is also used when a run is deleted, to see that
            // batches still block it.
            migrationBuilder.CreateIndex(
                name: "IX_ProductionBatches_ProductionRunId",
                table: "ProductionBatches",
                column: "ProductionRunId");

            migrationBuilder.CreateIndex(
                name: "IX_ProductionBatches_SeriesId",
                table: "ProductionBatches",
                column: "SeriesId");

            migrationBuilder.CreateIndex(
                name: "IX_ProductionBatches_UpdatedAt",
                table: "ProductionBatches",
                column: "UpdatedAt");

            // ProductionRunProducts indexes all six foreign keys.
            migrationBuilder.CreateIndex(
                name: "IX_ProductionRunProducts_BOMId",
                table: "ProductionRunProducts",
                column: "BOMId");

            migrationBuilder.CreateIndex(
                name: "IX_ProductionRunProducts_IsDeleted",
                table: "ProductionRunProducts",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_ProductionRunProducts_ProductId",
                table: "ProductionRunProducts",
                column: "ProductId");

            // Finds run products linked to a production order document.
            migrationBuilder.CreateIndex(
                name: "IX_ProductionRunProducts_ProductionOrderDocumentId",
                table: "ProductionRunProducts",
                column: "ProductionOrderDocumentId");

            // Finds the products of a run.
            migrationBuilder.CreateIndex(
                name: "IX_ProductionRunProducts_ProductionRunId",
                table: "ProductionRunProducts",
                column: "ProductionRunId");

            migrationBuilder.CreateIndex(
                name: "IX_ProductionRunProducts_ProductionStateId",
                table: "ProductionRunProducts",
                column: "ProductionStateId");

            migrationBuilder.CreateIndex(
                name: "IX_ProductionRunProducts_ProductPackagingId",
                table: "ProductionRunProducts",
                column: "ProductPackagingId");

            migrationBuilder.CreateIndex(
                name: "IX_ProductionRunProducts_UpdatedAt",
                table: "ProductionRunProducts",
                column: "UpdatedAt");

            // ProductionRuns indexes all six foreign keys, including three separate location
            // indexes.
            migrationBuilder.CreateIndex(
                name: "IX_ProductionRuns_DestinationLocationId",
                table: "ProductionRuns",
                column: "DestinationLocationId");

            // Finds the runs of a grader.
            migrationBuilder.CreateIndex(
                name: "IX_ProductionRuns_EggGraderId",
                table: "ProductionRuns",
                column: "EggGraderId");

            migrationBuilder.CreateIndex(
                name: "IX_ProductionRuns_EggProductionSystemId",
                table: "ProductionRuns",
                column: "EggProductionSystemId");

            migrationBuilder.CreateIndex(
                name: "IX_ProductionRuns_IsDeleted",
                table: "ProductionRuns",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_ProductionRuns_OriginLocationId",
                table: "ProductionRuns",
                column: "OriginLocationId");

            migrationBuilder.CreateIndex(
                name: "IX_ProductionRuns_PackingCenterLocationId",
                table: "ProductionRuns",
                column: "PackingCenterLocationId");

            migrationBuilder.CreateIndex(
                name: "IX_ProductionRuns_ProductionRunStatusId",
                table: "ProductionRuns",
                column: "ProductionRunStatusId");

            migrationBuilder.CreateIndex(
                name: "IX_ProductionRuns_UpdatedAt",
                table: "ProductionRuns",
                column: "UpdatedAt");

            migrationBuilder.CreateIndex(
                name: "IX_ProductionRunStatuses_IsDeleted",
                table: "ProductionRunStatuses",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_ProductionRunStatuses_UpdatedAt",
                table: "ProductionRunStatuses",
                column: "UpdatedAt");

            // ProductionRunSupplies indexes its six foreign keys. SortOrder and IsNext are not
            // indexed.
            migrationBuilder.CreateIndex(
                name: "IX_ProductionRunSupplies_EggProductionSystemId",
                table: "ProductionRunSupplies",
                column: "EggProductionSystemId");

            migrationBuilder.CreateIndex(
                name: "IX_ProductionRunSupplies_IsDeleted",
                table: "ProductionRunSupplies",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_ProductionRunSupplies_LotId",
                table: "ProductionRunSupplies",
                column: "LotId");

            migrationBuilder.CreateIndex(
                name: "IX_ProductionRunSupplies_PavillionId",
                table: "ProductionRunSupplies",
                column: "PavillionId");

            // The cascade from ProductionRuns uses this index to find the supplies to delete.
            migrationBuilder.CreateIndex(
                name: "IX_ProductionRunSupplies_ProductionRunId",
                table: "ProductionRunSupplies",
                column: "ProductionRunId");

            migrationBuilder.CreateIndex(
                name: "IX_ProductionRunSupplies_ProductionRunSupplyStatusId",
                table: "ProductionRunSupplies",
                column: "ProductionRunSupplyStatusId");

            migrationBuilder.CreateIndex(
                name: "IX_ProductionRunSupplies_SupplierId",
                table: "ProductionRunSupplies",
                column: "SupplierId");

            migrationBuilder.CreateIndex(
                name: "IX_ProductionRunSupplies_UpdatedAt",
                table: "ProductionRunSupplies",
                column: "UpdatedAt");

            migrationBuilder.CreateIndex(
                name: "IX_ProductionRunSupplyStatuses_IsDeleted",
                table: "ProductionRunSupplyStatuses",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_ProductionRunSupplyStatuses_UpdatedAt",
                table: "ProductionRunSupplyStatuses",
                column: "UpdatedAt");

            migrationBuilder.CreateIndex(
                name: "IX_ProductionStates_IsDeleted",
                table: "ProductionStates",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_ProductionStates_UpdatedAt",
                table: "ProductionStates",
                column: "UpdatedAt");

            // ProductPackagingLines indexes its three foreign keys.
            migrationBuilder.CreateIndex(
                name: "IX_ProductPackagingLines_IsDeleted",
                table: "ProductPackagingLines",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_ProductPackagingLines_ProductId",
                table: "ProductPackagingLines",
                column: "ProductId");

            // Finds the lines of a packaging.
            migrationBuilder.CreateIndex(
                name: "IX_ProductPackagingLines_ProductPackagingId",
                table: "ProductPackagingLines",
                column: "ProductPackagingId");

            migrationBuilder.CreateIndex(
                name: "IX_ProductPackagingLines_UOMId",
                table: "ProductPackagingLines",
                column: "UOMId");

            migrationBuilder.CreateIndex(
                name: "IX_ProductPackagingLines_UpdatedAt",
                table: "ProductPackagingLines",
                column: "UpdatedAt");

            migrationBuilder.CreateIndex(
                name: "IX_ProductPackagings_IsDeleted",
                table: "ProductPackagings",
                column: "IsDeleted");

            // Finds the packagings of a product.
            migrationBuilder.CreateIndex(
                name: "IX_ProductPackagings_ProductId",
                table: "ProductPackagings",
                column: "ProductId");

            migrationBuilder.CreateIndex(
                name: "IX_ProductPackagings_UpdatedAt",
                table: "ProductPackagings",
                column: "UpdatedAt");

            // Products indexes all ten of its foreign keys. Reference, GTIN and Barcode are not
            // indexed, so lookups by them scan the table.
            migrationBuilder.CreateIndex(
                name: "IX_Products_ActivityStatusId",
                table: "Products",
                column: "ActivityStatusId");

            // Each of the three UOM columns on Products has its own index, so the check when a UOM
            // is deleted is a lookup on each.
            migrationBuilder.CreateIndex(
                name: "IX_Products_DefaultPurchaseUOMId",
                table: "Products",
                column: "DefaultPurchaseUOMId");

            migrationBuilder.CreateIndex(
                name: "IX_Products_DefaultSalesUOMId",
                table: "Products",
                column: "DefaultSalesUOMId");

            migrationBuilder.CreateIndex(
                name: "IX_Products_EggDefectId",
                table: "Products",
                column: "EggDefectId");

            migrationBuilder.CreateIndex(
                name: "IX_Products_EggGradeId",
                table: "Products",
                column: "EggGradeId");

            migrationBuilder.CreateIndex(
                name: "IX_Products_EggProductionSystemId",
                table: "Products",
                column: "EggProductionSystemId");

            migrationBuilder.CreateIndex(
                name: "IX_Products_EggSizeId",
                table: "Products",
                column: "EggSizeId");

            migrationBuilder.CreateIndex(
                name: "IX_Products_IsDeleted",
                table: "Products",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_Products_ProductTypeId",
                table: "Products",
                column: "ProductTypeId");

            migrationBuilder.CreateIndex(
                name: "IX_Products_StockTrackingTypeId",
                table: "Products",
                column: "StockTrackingTypeId");

            migrationBuilder.CreateIndex(
                name: "IX_Products_UOMId",
                table: "Products",
                column: "UOMId");

            migrationBuilder.CreateIndex(
                name: "IX_Products_UpdatedAt",
                table: "Products",
                column: "UpdatedAt");

            migrationBuilder.CreateIndex(
                name: "IX_ProductSuppliers_IsDeleted",
                table: "ProductSuppliers",
                column: "IsDeleted");

            // ProductSuppliers indexes both sides of its link.
            migrationBuilder.CreateIndex(
                name: "IX_ProductSuppliers_ProductId",
                table: "ProductSuppliers",
                column: "ProductId");

            migrationBuilder.CreateIndex(
                name: "IX_ProductSuppliers_SupplierId",
                table: "ProductSuppliers",
                column: "SupplierId");

            migrationBuilder.CreateIndex(
                name: "IX_ProductSuppliers_UpdatedAt",
                table: "ProductSuppliers",
                column: "UpdatedAt");

            migrationBuilder.CreateIndex(
                name: "IX_ProductTypes_IsDeleted",
                table: "ProductTypes",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_ProductTypes_UpdatedAt",
                table: "ProductTypes",
                column: "UpdatedAt");

            // Series has only the standard pair. Code is neither indexed nor unique.
            migrationBuilder.CreateIndex(
                name: "IX_Series_IsDeleted",
                table: "Series",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_Series_UpdatedAt",
                table: "Series",
                column: "UpdatedAt");

            migrationBuilder.CreateIndex(
                name: "IX_StockTrackingTypes_IsDeleted",
                table: "StockTrackingTypes",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_StockTrackingTypes_UpdatedAt",
                table: "StockTrackingTypes",
                column: "UpdatedAt");

            migrationBuilder.CreateIndex(
                name: "IX_SupplierLayingHouses_IsDeleted",
                table: "SupplierLayingHouses",
                column: "IsDeleted");

            // Finds the laying houses of a supplier.
            migrationBuilder.CreateIndex(
                name: "IX_SupplierLayingHouses_SupplierId",
                table: "SupplierLayingHouses",
                column: "SupplierId");

            migrationBuilder.CreateIndex(
                name: "IX_SupplierLayingHouses_UpdatedAt",
                table: "SupplierLayingHouses",
                column: "UpdatedAt");

            migrationBuilder.CreateIndex(
                name: "IX_SupplierProductTypes_IsDeleted",
                table: "SupplierProductTypes",
                column: "IsDeleted");

            // Both sides of SupplierProductTypes are indexed separately.
            migrationBuilder.CreateIndex(
                name: "IX_SupplierProductTypes_ProductTypeId",
                table: "SupplierProductTypes",
                column: "ProductTypeId");

            migrationBuilder.CreateIndex(
                name: "IX_SupplierProductTypes_SupplierId",
                table: "SupplierProductTypes",
                column: "SupplierId");

            migrationBuilder.CreateIndex(
                name: "IX_SupplierProductTypes_UpdatedAt",
                table: "SupplierProductTypes",
                column: "UpdatedAt");

            // Suppliers indexes its optional CountryId.
            migrationBuilder.CreateIndex(
                name: "IX_Suppliers_CountryId",
                table: "Suppliers",
                column: "CountryId");

            migrationBuilder.CreateIndex(
                name: "IX_Suppliers_IsDeleted",
                table: "Suppliers",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_Suppliers_UpdatedAt",
                table: "Suppliers",
                column: "UpdatedAt");

            // TerminalPrinters has only the standard pair. TerminalId has no index and no foreign
            // key.
            migrationBuilder.CreateIndex(
                name: "IX_TerminalPrinters_IsDeleted",
                table: "TerminalPrinters",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_TerminalPrinters_UpdatedAt",
                table: "TerminalPrinters",
                column: "UpdatedAt");

            // Terminals indexes all ten of its foreign keys, including the three self-references.
            migrationBuilder.CreateIndex(
                name: "IX_Terminals_ComponentLocationId",
                table: "Terminals",
                column: "ComponentLocationId");

            // Used to find terminals that print documents through a given terminal, for the
            // self-reference check when that terminal is deleted.
            migrationBuilder.CreateIndex(
                name: "IX_Terminals_DocumentPrinterTerminalId",
                table: "Terminals",
                column: "DocumentPrinterTerminalId");

            migrationBuilder.CreateIndex(
                name: "IX_Terminals_EggGraderId",
                table: "Terminals",
                column: "EggGraderId");

            migrationBuilder.CreateIndex(
                name: "IX_Terminals_FinishedProductLocationId",
                table: "Terminals",
                column: "FinishedProductLocationId");

            migrationBuilder.CreateIndex(
                name: "IX_Terminals_IsDeleted",
                table: "Terminals",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_Terminals_LocationId",
                table: "Terminals",
                column: "LocationId");

            // Index for the packaging-label printer self-reference.
            migrationBuilder.CreateIndex(
                name: "IX_Terminals_PackagingLabelPrinterTerminalId",
                table: "Terminals",
                column: "PackagingLabelPrinterTerminalId");

            // Index for the pallet-label printer self-reference.
            migrationBuilder.CreateIndex(
                name: "IX_Terminals_PalletLabelPrinterTerminalId",
                table: "Terminals",
                column: "PalletLabelPrinterTerminalId");

            migrationBuilder.CreateIndex(
                name: "IX_Terminals_SeriesId",
                table: "Terminals",
                column: "SeriesId");

            migrationBuilder.CreateIndex(
                name: "IX_Terminals_TerminalTemplateId",
                table: "Terminals",
                column: "TerminalTemplateId");

            migrationBuilder.CreateIndex(
                name: "IX_Terminals_TerminalTypeId",
                table: "Terminals",
                column: "TerminalTypeId");

            migrationBuilder.CreateIndex(
                name: "IX_Terminals_UpdatedAt",
                table: "Terminals",
                column: "UpdatedAt");

            migrationBuilder.CreateIndex(
                name: "IX_TerminalScreens_IsDeleted",
                table: "TerminalScreens",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_TerminalScreens_UpdatedAt",
                table: "TerminalScreens",
                column: "UpdatedAt");

            migrationBuilder.CreateIndex(
                name: "IX_TerminalStates_IsDeleted",
                table: "TerminalStates",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_TerminalStates_UpdatedAt",
                table: "TerminalStates",
                column: "UpdatedAt");

            migrationBuilder.CreateIndex(
                name: "IX_TerminalTemplates_IsDeleted",
                table: "TerminalTemplates",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_TerminalTemplates_UpdatedAt",
                table: "TerminalTemplates",
                column: "UpdatedAt");

            migrationBuilder.CreateIndex(
                name: "IX_TerminalTemplateScreens_IsDeleted",
                table: "TerminalTemplateScreens",
                column: "IsDeleted");

            // Both sides of TerminalTemplateScreens are indexed separately. No index covers the
            // pair.
            migrationBuilder.CreateIndex(
                name: "IX_TerminalTemplateScreens_TerminalScreenId",
                table: "TerminalTemplateScreens",
                column: "TerminalScreenId");

            migrationBuilder.CreateIndex(
                name: "IX_TerminalTemplateScreens_TerminalTemplateId",
                table: "TerminalTemplateScreens",
                column: "TerminalTemplateId");

            migrationBuilder.CreateIndex(
                name: "IX_TerminalTemplateScreens_UpdatedAt",
                table: "TerminalTemplateScreens",
                column: "UpdatedAt");

            // The same partial-unique pattern as LotSequenceCounters: Code must be unique among
            // live rows. TEXT compares with binary collation by default, so 'ABC' and 'abc' count
            // as different codes. A deleted row keeping 'ABC' does not block a new live 'ABC'.
            migrationBuilder.CreateIndex(
                name: "IX_TerminalTypes_Code",
                table: "TerminalTypes",
                column: "Code",
                unique: true,
                filter: "IsDeleted = 0");

            // A plain IsDeleted index, created beside the filtered unique one, which it does not
            // replace.
            migrationBuilder.CreateIndex(
                name: "IX_TerminalTypes_IsDeleted",
                table: "TerminalTypes",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_TerminalTypes_UpdatedAt",
                table: "TerminalTypes",
                column: "UpdatedAt");

            migrationBuilder.CreateIndex(
                name: "IX_TradeLots_IsDeleted",
                table: "TradeLots",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_TradeLots_UpdatedAt",
                table: "TradeLots",
                column: "UpdatedAt");

            // UOM has only the standard pair. Lookups by Abbreviation or Name scan the table.
            migrationBuilder.CreateIndex(
                name: "IX_UOM_IsDeleted",
                table: "UOM",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_UOM_UpdatedAt",
                table: "UOM",
                column: "UpdatedAt");

            migrationBuilder.CreateIndex(
                name: "IX_UOMCategory_IsDeleted",
                table: "UOMCategory",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_UOMCategory_UpdatedAt",
                table: "UOMCategory",
                column: "UpdatedAt");

            // Users has only the standard pair. Username has no unique index, so the schema allows
            // two users with the same name.
            migrationBuilder.CreateIndex(
                name: "IX_Users_IsDeleted",
                table: "Users",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_Users_UpdatedAt",
                table: "Users",
                column: "UpdatedAt");

            migrationBuilder.CreateIndex(
                name: "IX_Vehicles_IsDeleted",
                table: "Vehicles",
                column: "IsDeleted");

            // This is the last index of Up. Vehicles.LicensePlate is not indexed.
            migrationBuilder.CreateIndex(
                name: "IX_Vehicles_UpdatedAt",
                table: "Vehicles",
                column: "UpdatedAt");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Drops run dependents first. Addresses is referenced by nothing, so it can go while
            // Countries still exists. Each DropTable also removes that table's indexes, so Down
            // needs no DropIndex calls.
            migrationBuilder.DropTable(
                name: "Addresses");

            // BOMLines goes well before BOMs, Products and UOM, all of which it references.
            migrationBuilder.DropTable(
                name: "BOMLines");

            migrationBuilder.DropTable(
                name: "Company");

            // DocumentLineAllocations goes before DocumentLines, ProductionBatches, Lots and
            // HandlingUnits, all of which it references.
            migrationBuilder.DropTable(
                name: "DocumentLineAllocations");

            // DocumentProductionBatches goes before both Documents and ProductionBatches.
            migrationBuilder.DropTable(
                name: "DocumentProductionBatches");

            // DocumentStatusChanges has no foreign keys in either direction, so its position only
            // has to be anywhere.
            migrationBuilder.DropTable(
                name: "DocumentStatusChanges");

            migrationBuilder.DropTable(
                name: "DocumentTypeDocumentStatusMappings");

            migrationBuilder.DropTable(
                name: "EggGraderLayingHouses");

            migrationBuilder.DropTable(
                name: "EggGraderProductionSystemMappings");

            // The grader mappings go before EggGraderProducts and EggGraders. The cascade from
            // graders plays no part in Down.
            migrationBuilder.DropTable(
                name: "EggGraderProductMappings");

            // LotSequenceCounters has no foreign keys, so dropping it early has no effect on the
            // rest.
            migrationBuilder.DropTable(
                name: "LotSequenceCounters");

            // PackagingMaterialAllocations goes before Documents, HandlingUnits, Lots and
            // Locations.
            migrationBuilder.DropTable(
                name: "PackagingMaterialAllocations");

            // PackSpecMaterials goes before PackSpecLevels, which it references.
            migrationBuilder.DropTable(
                name: "PackSpecMaterials");

            migrationBuilder.DropTable(
                name: "PackSpecOperationTypes");

            migrationBuilder.DropTable(
                name: "PackSpecProducts");

            migrationBuilder.DropTable(
                name: "ProductEggSizeMappings");

            migrationBuilder.DropTable(
                name: "ProductHandlingUnitTypeMapping");

            // ProductionRunProducts goes before Documents, BOMs, ProductionRuns and
            // ProductionStates.
            migrationBuilder.DropTable(
                name: "ProductionRunProducts");

            // ProductionRunSupplies goes before ProductionRuns, Lots, Suppliers and its status
            // table.
            migrationBuilder.DropTable(
                name: "ProductionRunSupplies");

            migrationBuilder.DropTable(
                name: "ProductPackagingLines");

            migrationBuilder.DropTable(
                name: "ProductSuppliers");

            migrationBuilder.DropTable(
                name: "SupplierLayingHouses");

            migrationBuilder.DropTable(
                name: "SupplierProductTypes");

            migrationBuilder.DropTable(
                name: "TerminalPrinters");

            // Dropping Terminals removes its three self-references at once. It goes before
            // TerminalTypes, TerminalTemplates, EggGraders, Series and Locations.
            migrationBuilder.DropTable(
                name: "Terminals");

            migrationBuilder.DropTable(
                name: "TerminalStates");

            // TerminalTemplateScreens goes before both TerminalScreens and TerminalTemplates.
            migrationBuilder.DropTable(
                name: "TerminalTemplateScreens");

            // UOMCategory is unreferenced, so its drop position has no ordering constraint.
            migrationBuilder.DropTable(
                name: "UOMCategory");

            // DocumentLines goes after both allocation tables that reference it, and before
            // Documents and ProductPackagings.
            migrationBuilder.DropTable(
                name: "DocumentLines");

            // ProductionBatches goes after DocumentLineAllocations and DocumentProductionBatches,
            // and before ProductionRuns.
            migrationBuilder.DropTable(
                name: "ProductionBatches");

            // EggGraderProducts goes after the mappings that reference it, and before EggGraders.
            migrationBuilder.DropTable(
                name: "EggGraderProducts");

            // HandlingUnits goes after both allocation tables, and before Series.
            migrationBuilder.DropTable(
                name: "HandlingUnits");

            // PackSpecLevels goes after PackSpecMaterials, and before PackSpecs.
            migrationBuilder.DropTable(
                name: "PackSpecLevels");

            migrationBuilder.DropTable(
                name: "ProductionStates");

            migrationBuilder.DropTable(
                name: "ProductionRunSupplyStatuses");

            migrationBuilder.DropTable(
                name: "TerminalTypes");

            migrationBuilder.DropTable(
                name: "TerminalScreens");

            migrationBuilder.DropTable(
                name: "TerminalTemplates");

            // Documents is dropped only after every table pointing at it: DocumentLines, both
            // allocation tables, DocumentProductionBatches and ProductionRunProducts.
            migrationBuilder.DropTable(
                name: "Documents");

            // ProductionRuns goes after supplies, batches and run products, and before EggGraders
            // and Locations.
            migrationBuilder.DropTable(
                name: "ProductionRuns");

            // PackSpecs goes after its levels, operation types and products, and before
            // HandlingUnitTypes.
            migrationBuilder.DropTable(
                name: "PackSpecs");

            // BOMs goes after BOMLines, Documents and ProductionRunProducts, and before Products.
            migrationBuilder.DropTable(
                name: "BOMs");

            migrationBuilder.DropTable(
                name: "Carriers");

            // CustomerAddresses goes after Documents, which references it, and before Customers.
            migrationBuilder.DropTable(
                name: "CustomerAddresses");

            migrationBuilder.DropTable(
                name: "DocumentStatuses");

            migrationBuilder.DropTable(
                name: "DocumentTypes");

            migrationBuilder.DropTable(
                name: "Drivers");

            // Lots goes after Documents, the allocations and the supplies, and before Products,
            // Series, TradeLots and LotTypes.
            migrationBuilder.DropTable(
                name: "Lots");

            migrationBuilder.DropTable(
                name: "ProductPackagings");

            migrationBuilder.DropTable(
                name: "Suppliers");

            // EggGraders goes after every table that names a grader, and before EggGraderType and
            // Locations.
            migrationBuilder.DropTable(
                name: "EggGraders");

            migrationBuilder.DropTable(
                name: "ProductionRunStatuses");

            migrationBuilder.DropTable(
                name: "HandlingUnitTypes");

            // Customers goes after CustomerAddresses, so the cascade has nothing left to act on.
            migrationBuilder.DropTable(
                name: "Customers");

            // Employees goes after Drivers, and before Users.
            migrationBuilder.DropTable(
                name: "Employees");

            migrationBuilder.DropTable(
                name: "Vehicles");

            migrationBuilder.DropTable(
                name: "LotTypes");

            // Series goes after HandlingUnits, Lots, Terminals, Documents and ProductionBatches.
            migrationBuilder.DropTable(
                name: "Series");

            migrationBuilder.DropTable(
                name: "TradeLots");

            // Products goes after every table that references it, and before the lookup tables it
            // references.
            migrationBuilder.DropTable(
                name: "Products");

            migrationBuilder.DropTable(
                name: "EggGraderType");

            // Locations goes after every table with a location key. Its own ParentId
            // self-references are removed along with the table.
            migrationBuilder.DropTable(
                name: "Locations");

            migrationBuilder.DropTable(
                name: "Users");

            migrationBuilder.DropTable(
                name: "AtivityStatuses");

            migrationBuilder.DropTable(
                name: "EggDefects");

            migrationBuilder.DropTable(
                name: "EggGrades");

            migrationBuilder.DropTable(
                name: "EggProductionSystems");

            // EggSizes goes after Products and ProductEggSizeMappings.
            migrationBuilder.DropTable(
                name: "EggSizes");

            migrationBuilder.DropTable(
                name: "ProductTypes");

            migrationBuilder.DropTable(
                name: "StockTrackingTypes");

            // UOM goes after every table with a unit key. Only Countries and LocationTypes remain
            // after it.
            migrationBuilder.DropTable(
                name: "UOM");

            // Countries goes after every address-bearing table that references it.
            migrationBuilder.DropTable(
                name: "Countries");

            // LocationTypes is dropped last because Locations, its one dependent, is already gone.
            migrationBuilder.DropTable(
                name: "LocationTypes");
        }
    }
}
