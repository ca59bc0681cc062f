/*
 * Configures the Entity Framework model for every table and stamps audit timestamps on each save.
 * OnModelCreating first sets per-entity table names and relationships. It then loops over all
 * BaseDBEntity types to add the key, indexes, soft-delete filter, concurrency token, decimal
 * precision, value converters and delete behavior, so a new entity gets all of these just by
 * deriving from BaseDBEntity and having a DbSet. Both SaveChanges overrides call StampEntities
 * before handing the batch to EF, so CreatedAt and UpdatedAt are set before any SQL is sent.
 */
using System.Linq.Expressions;
using Data.Entities.Interfaces;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Shared.Data.Entities;

namespace Shared.Data.DbContexts
{
    /// <summary>
    /// The application's database (SQLite or SQL Server, chosen by the caller's options).
    /// Every table derives from BaseDBEntity: soft-deleted rows are hidden by a query filter
    /// (IgnoreQueryFilters shows them) and the timestamps are stamped on save.
    /// </summary>
    public class AppDbContext : DbContext
    {
        /// <summary>
        /// The options decide the provider, and OnModelCreating asks Database.IsSqlite() to choose
        /// converters, so the options must name the provider before the model is built.
        /// </summary>
        public AppDbContext(DbContextOptions<AppDbContext> options) : base(options)
        {
        }

        // DbSet names are the table names; the irregular ones are mapped in OnModelCreating.
        public DbSet<ActivityStatus> ActivityStatuses => Set<ActivityStatus>();
        public DbSet<Address> Addresses => Set<Address>();
        public DbSet<BOM> BOMs => Set<BOM>();
        public DbSet<BOMLine> BOMLines => Set<BOMLine>();
        public DbSet<Carrier> Carriers => Set<Carrier>();
        public DbSet<Company> Companies => Set<Company>();
        public DbSet<Country> Countries => Set<Country>();
        public DbSet<Customer> Customers => Set<Customer>();
        public DbSet<CustomerAddress> CustomerAddresses => Set<CustomerAddress>();
        public DbSet<Document> Documents => Set<Document>();
        public DbSet<DocumentLine> DocumentLines => Set<DocumentLine>();
        public DbSet<DocumentLineAllocation> DocumentLineAllocations => Set<DocumentLineAllocation>();
        public DbSet<DocumentProductionBatch> DocumentProductionBatches => Set<DocumentProductionBatch>();
        public DbSet<DocumentStatus> DocumentStatuses => Set<DocumentStatus>();
        public DbSet<DocumentStatusChange> DocumentStatusChanges => Set<DocumentStatusChange>();
        public DbSet<DocumentType> DocumentTypes => Set<DocumentType>();
        public DbSet<DocumentTypeDocumentStatusMapping> DocumentTypeDocumentStatusMappings => Set<DocumentTypeDocumentStatusMapping>();
        public DbSet<Driver> Drivers => Set<Driver>();
        public DbSet<EggDefect> EggDefects => Set<EggDefect>();
        public DbSet<EggGrade> EggGrades => Set<EggGrade>();
        public DbSet<EggGrader> EggGraders => Set<EggGrader>();
        public DbSet<EggGraderLayingHouse> EggGraderLayingHouses => Set<EggGraderLayingHouse>();
        public DbSet<EggGraderProduct> EggGraderProducts => Set<EggGraderProduct>();
        public DbSet<EggGraderProductionSystemMapping> EggGraderProductionSystemMappings => Set<EggGraderProductionSystemMapping>();
        public DbSet<EggGraderProductMapping> EggGraderProductMappings => Set<EggGraderProductMapping>();
        public DbSet<EggGraderType> EggGraderTypes => Set<EggGraderType>();
        public DbSet<EggProductionSystem> EggProductionSystems => Set<EggProductionSystem>();
        public DbSet<EggSize> EggSizes => Set<EggSize>();
        public DbSet<Employee> Employees => Set<Employee>();
        public DbSet<HandlingUnit> HandlingUnits => Set<HandlingUnit>();
        public DbSet<HandlingUnitType> HandlingUnitTypes => Set<HandlingUnitType>();
        public DbSet<Location> Locations => Set<Location>();
        public DbSet<LocationType> LocationTypes => Set<LocationType>();
        public DbSet<Lot> Lots => Set<Lot>();
        public DbSet<LotSequenceCounter> LotSequenceCounters => Set<LotSequenceCounter>();
        public DbSet<LotType> LotTypes => Set<LotType>();
        public DbSet<PackagingMaterialAllocation> PackagingMaterialAllocations => Set<PackagingMaterialAllocation>();
        public DbSet<PackSpec> PackSpecs => Set<PackSpec>();
        public DbSet<PackSpecLevel> PackSpecLevels => Set<PackSpecLevel>();
        public DbSet<PackSpecMaterial> PackSpecMaterials => Set<PackSpecMaterial>();
        public DbSet<PackSpecOperationType> PackSpecOperationTypes => Set<PackSpecOperationType>();
        public DbSet<PackSpecProduct> PackSpecProducts => Set<PackSpecProduct>();
        public DbSet<Product> Products => Set<Product>();
        public DbSet<ProductEggSizeMapping> ProductEggSizeMappings => Set<ProductEggSizeMapping>();
        public DbSet<ProductHandlingUnitTypeMapping> ProductHandlingUnitTypeMappings => Set<ProductHandlingUnitTypeMapping>();
        public DbSet<ProductionBatch> ProductionBatches => Set<ProductionBatch>();
        public DbSet<ProductionRun> ProductionRuns => Set<ProductionRun>();
        public DbSet<ProductionRunProduct> ProductionRunProducts => Set<ProductionRunProduct>();
        public DbSet<ProductionRunStatus> ProductionRunStatuses => Set<ProductionRunStatus>();
        public DbSet<ProductionRunSupply> ProductionRunSupplies => Set<ProductionRunSupply>();
        public DbSet<ProductionRunSupplyStatus> ProductionRunSupplyStatuses => Set<ProductionRunSupplyStatus>();
        public DbSet<ProductionState> ProductionStates => Set<ProductionState>();
        public DbSet<ProductPackaging> ProductPackagings => Set<ProductPackaging>();
        public DbSet<ProductPackagingLine> ProductPackagingLines => Set<ProductPackagingLine>();
        public DbSet<ProductSupplier> ProductSuppliers => Set<ProductSupplier>();
        public DbSet<ProductType> ProductTypes => Set<ProductType>();
        public DbSet<Series> Series => Set<Series>();
        public DbSet<StockTrackingType> StockTrackingTypes => Set<StockTrackingType>();
        public DbSet<Supplier> Suppliers => Set<Supplier>();
        public DbSet<SupplierLayingHouse> SupplierLayingHouses => Set<SupplierLayingHouse>();
        public DbSet<SupplierProductType> SupplierProductTypes => Set<SupplierProductType>();
        public DbSet<Terminal> Terminals => Set<Terminal>();
        public DbSet<TerminalPrinter> TerminalPrinters => Set<TerminalPrinter>();
        public DbSet<TerminalScreen> TerminalScreens => Set<TerminalScreen>();
        public DbSet<TerminalState> TerminalStates => Set<TerminalState>();
        public DbSet<TerminalTemplate> TerminalTemplates => Set<TerminalTemplate>();
        public DbSet<TerminalTemplateScreen> TerminalTemplateScreens => Set<TerminalTemplateScreen>();
        public DbSet<TerminalType> TerminalTypes => Set<TerminalType>();
        public DbSet<TradeLot> TradeLots => Set<TradeLot>();
        public DbSet<UOM> UOMs => Set<UOM>();
        public DbSet<UOMCategory> UOMCategories => Set<UOMCategory>();
        public DbSet<User> Users => Set<User>();
        public DbSet<Vehicle> Vehicles => Set<Vehicle>();

        // Delete cascades in the database only along these foreign keys; every other one is
        // NO ACTION (nullable FKs set to null by EF for tracked dependents).
        private static readonly (Type Dependent, string ForeignKey)[] CascadeForeignKeys =
        [
            (typeof(CustomerAddress), nameof(CustomerAddress.CustomerId)),
            (typeof(EggGraderProductMapping), nameof(EggGraderProductMapping.EggGraderId)),
            (typeof(ProductionRunSupply), nameof(ProductionRunSupply.ProductionRunId)),
        ];

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            base.OnModelCreating(modelBuilder);

            // Irregular table names kept from the existing database.
            modelBuilder.Entity<ActivityStatus>().ToTable("AtivityStatuses");
            modelBuilder.Entity<Company>().ToTable("Company");
            modelBuilder.Entity<EggGraderType>().ToTable("EggGraderType");
            modelBuilder.Entity<ProductHandlingUnitTypeMapping>().ToTable("ProductHandlingUnitTypeMapping");
            modelBuilder.Entity<UOM>().ToTable("UOM");
            modelBuilder.Entity<UOMCategory>().ToTable("UOMCategory");

            // Value objects computed from their codes, not columns.
            modelBuilder.Entity<DocumentType>().Ignore(e => e.OperationType);
            modelBuilder.Entity<Carrier>().Ignore(e => e.CarrierType);

            // Relationships that convention can't pair on its own.
            modelBuilder.Entity<DocumentLine>(b =>
            {
                // DocumentLine points at Document twice (Document and OriginDocument), so
                // convention can't tell which one DocumentLines belongs to. This pairs it and
                // leaves the origin links one-way, with no collection on the target.
                b.HasOne(e => e.Document).WithMany(e => e.DocumentLines).HasForeignKey(e => e.DocumentId);
                b.HasOne(e => e.OriginDocument).WithMany().HasForeignKey(e => e.OriginDocumentId);
                b.HasOne(e => e.OriginDocumentLine).WithMany().HasForeignKey(e => e.OriginDocumentLineId);
            });
            // One-way self-reference with no inverse collection, so any number of documents can
            // point at the same related document.
            modelBuilder.Entity<Document>().HasOne(e => e.RelatedDocument).WithMany().HasForeignKey(e => e.RelatedDocumentId);
            // Self-reference that builds the location tree: a null ParentId marks a root, and
            // Children holds the rows whose ParentId is this one.
            modelBuilder.Entity<Location>().HasOne(e => e.Parent).WithMany(e => e.Children).HasForeignKey(e => e.ParentId);
            modelBuilder.Entity<Terminal>(b =>
            {
                // Terminal refers to Location three times and to Terminal three times; only
                // Location has an inverse collection (Terminals), and the other five links are
                // one-way.
                b.HasOne(e => e.Location).WithMany(e => e.Terminals).HasForeignKey(e => e.LocationId);
                b.HasOne(e => e.ComponentLocation).WithMany().HasForeignKey(e => e.ComponentLocationId);
                b.HasOne(e => e.FinishedProductLocation).WithMany().HasForeignKey(e => e.FinishedProductLocationId);
                b.HasOne(e => e.DocumentPrinterTerminal).WithMany().HasForeignKey(e => e.DocumentPrinterTerminalId);
                b.HasOne(e => e.PalletLabelPrinterTerminal).WithMany().HasForeignKey(e => e.PalletLabelPrinterTerminalId);
                b.HasOne(e => e.PackagingLabelPrinterTerminal).WithMany().HasForeignKey(e => e.PackagingLabelPrinterTerminalId);
            });
            modelBuilder.Entity<Product>(b =>
            {
                // Three UOM references on one product, all one-way, so UOM has no collection of
                // products.
                b.HasOne(e => e.UOM).WithMany().HasForeignKey(e => e.UOMId);
                b.HasOne(e => e.DefaultPurchaseUOM).WithMany().HasForeignKey(e => e.DefaultPurchaseUOMId);
                b.HasOne(e => e.DefaultSalesUOM).WithMany().HasForeignKey(e => e.DefaultSalesUOMId);
            });
            // Two Product and two UOM references per material, each mapped to its own foreign key
            // and one-way.
            modelBuilder.Entity<PackSpecMaterial>(b =>
            {
                b.HasOne(e => e.Product).WithMany().HasForeignKey(e => e.ProductId);
                b.HasOne(e => e.SeparatorProduct).WithMany().HasForeignKey(e => e.SeparatorProductId);
                b.HasOne(e => e.UOM).WithMany().HasForeignKey(e => e.UOMId);
                b.HasOne(e => e.SeparatorUOM).WithMany().HasForeignKey(e => e.SeparatorUOMId);
            });
            modelBuilder.Entity<PackSpecProduct>(b =>
            {
                b.HasOne(e => e.QuantityUOM).WithMany().HasForeignKey(e => e.QuantityUOMId);
                b.HasOne(e => e.TotalQuantityUOM).WithMany().HasForeignKey(e => e.TotalQuantityUOMId);
            });

            // Unique among the rows not soft-deleted.
            modelBuilder.Entity<TerminalType>().HasIndex(e => e.Code).IsUnique().HasFilter("IsDeleted = 0");
            // One counter per production date, packing center location and series. Because the
            // filter leaves out soft-deleted rows, a counter marked IsDeleted doesn't block a new
            // one with the same three values, while a second live row with the same three values
            // fails on insert.
            modelBuilder.Entity<LotSequenceCounter>()
                .HasIndex(e => new { e.ProductionDate, e.PackingCenterLocationId, e.SeriesId })
                .IsUnique().HasFilter("IsDeleted = 0");

            // 13 characters fits a GS1 GLN; only Customer and CustomerAddress get this cap, and
            // the other Gln properties have no length set here.
            modelBuilder.Entity<Customer>().Property(e => e.Gln).HasMaxLength(13);
            modelBuilder.Entity<CustomerAddress>().Property(e => e.Gln).HasMaxLength(13);

            // Read once before the loop; the provider comes from the options passed to the
            // constructor.
            var isSqlite = Database.IsSqlite();
            // Copied to a list so the model can be changed while looping; entity types not derived
            // from BaseDBEntity are left to EF conventions.
            foreach (var entityType in modelBuilder.Model.GetEntityTypes().ToList())
            {
                var clrType = entityType.ClrType;
                if (!typeof(BaseDBEntity).IsAssignableFrom(clrType))
                    continue;

                var entity = modelBuilder.Entity(clrType);
                // Id is Guid? on the class. Making it the key makes the column required, and
                // ValueGeneratedOnAdd lets EF create the Guid when a row is added without one.
                entity.HasKey(nameof(BaseDBEntity.Id));
                entity.Property(nameof(BaseDBEntity.Id)).ValueGeneratedOnAdd();
                // Indexes IsDeleted, which every query tests through the filter below, and
                // UpdatedAt.
                entity.HasIndex(nameof(BaseDBEntity.IsDeleted));
                entity.HasIndex(nameof(BaseDBEntity.UpdatedAt));

                // e => !e.IsDeleted
                var e = Expression.Parameter(clrType, "e");
                // Built as an expression tree because the entity type is known only at run time;
                // Expression.Lambda infers the type Func<clrType, bool>, which is what
                // HasQueryFilter needs for this entity.
                entity.HasQueryFilter(Expression.Lambda(
                    Expression.Not(Expression.Property(e, nameof(BaseDBEntity.IsDeleted))), e));

                // Version is then compared in the WHERE clause of each UPDATE and DELETE. If the
                // stored value differs, no row matches and EF throws DbUpdateConcurrencyException.
                // Nothing in this context increments Version.
                if (typeof(IHasVersion).IsAssignableFrom(clrType))
                    entity.Property(nameof(IHasVersion.Version)).IsConcurrencyToken();

                // Each property is matched on its CLR type. Enums whose type name ends in Code go
                // through LowerCamelEnumConverter, and EndsWith is ordinal, so the case must
                // match: CarrierTypeCode qualifies, while a type named CarrierTypecode would be
                // stored by its plain name. A ulong on SQL Server keeps EF's default mapping.
                foreach (var property in entityType.GetProperties())
                {
                    // Unwraps Nullable<T> so that decimal?, ulong? and nullable enums get the same
                    // treatment as their plain types.
                    var type = Nullable.GetUnderlyingType(property.ClrType) ?? property.ClrType;
                    if (type == typeof(decimal))
                    {
                        // 18 digits in total with 6 after the point, which leaves 12 before it:
                        // 1234.5 fits, 1000000000000 (13 digits) does not.
                        property.SetPrecision(18);
                        property.SetScale(6);
                    }
                    else if (type == typeof(ulong) && isSqlite)
                    {
                        // SQLite has no unsigned 64-bit integer: store the bits as INTEGER.
                        property.SetValueConverter(new CastingConverter<ulong, long>());
                    }
                    else if (type.IsEnum)
                    {
                        // *Code enums are stored as lower-camel names ("incoming"), the others
                        // (StockMovementType, DocumentLineType, ...) as their names.
                        if (type.Name.EndsWith("Code", StringComparison.Ordinal))
                            property.SetValueConverter((ValueConverter)Activator.CreateInstance(
                                typeof(LowerCamelEnumConverter<>).MakeGenericType(type))!);
                        else
                            property.SetProviderClrType(typeof(string));
                    }
                }

                // Covers the foreign keys where this entity is the dependent, matched by tuple
                // value equality on the dependent type and the name of the first key property.
                // Example: CustomerAddress.CustomerId matches, so deleting a Customer row deletes
                // its addresses in the database. CustomerAddress.CountryId doesn't match, so
                // deleting a Country that is still referenced fails in the database unless EF has
                // already nulled the tracked dependents.
                foreach (var foreignKey in entityType.GetForeignKeys())
                {
                    var cascade = CascadeForeignKeys.Contains((clrType, foreignKey.Properties[0].Name));
                    foreignKey.DeleteBehavior = cascade ? DeleteBehavior.Cascade : DeleteBehavior.ClientSetNull;
                }
            }
        }

        /// <summary>
        /// The other SaveChanges overloads in EF Core route here, so stamping happens whichever one
        /// a caller uses, and the stamped values go out in the same batch.
        /// </summary>
        public override int SaveChanges(bool acceptAllChangesOnSuccess)
        {
            StampEntities();
            return base.SaveChanges(acceptAllChangesOnSuccess);
        }

        /// <summary>
        /// Async counterpart: stamping runs synchronously, then the save task is returned without
        /// awaiting it.
        /// </summary>
        public override Task<int> SaveChangesAsync(bool acceptAllChangesOnSuccess, CancellationToken cancellationToken = default)
        {
            StampEntities();
            return base.SaveChangesAsync(acceptAllChangesOnSuccess, cancellationToken);
        }

        /// <summary>
        /// New rows get an Id and CreatedAt = UpdatedAt = now; changed rows get UpdatedAt = now
        /// and keep their stored CreatedAt. The tracked instances are updated too.
        /// </summary>
        private void StampEntities()
        {
            // One UtcNow for the whole batch, so every row saved together shares the same
            // timestamp.
            var now = DateTime.UtcNow;
            // By default Entries runs change detection first, so plain property edits on tracked
            // entities show up here as Modified. Deleted and Unchanged entries fall through the
            // switch untouched.
            foreach (var entry in ChangeTracker.Entries<BaseDBEntity>())
            {
                switch (entry.State)
                {
                    case EntityState.Added:
                        // Fills only a missing Id; an Id set by the caller, or generated by EF
                        // when the entity was added, is kept.
                        entry.Entity.Id ??= Guid.NewGuid();
                        entry.Property(e => e.CreatedAt).CurrentValue = now;
                        entry.Property(e => e.UpdatedAt).CurrentValue = now;
                        break;
                    case EntityState.Modified:
                        entry.Property(e => e.UpdatedAt).CurrentValue = now;
                        // Keeps CreatedAt out of the UPDATE; without this, an entity attached with
                        // Update() that carries a default CreatedAt would overwrite the stored
                        // time with 0001-01-01.
                        entry.Property(e => e.CreatedAt).IsModified = false;
                        break;
                }
            }
        }

        /// <summary>Enum stored as its name with a lower-case first letter; read case-insensitively.</summary>
        private sealed class LowerCamelEnumConverter<TEnum>() : ValueConverter<TEnum, string>(
            v => ToLowerCamel(v.ToString()), s => Enum.Parse<TEnum>(s, true))
            where TEnum : struct, Enum
        {
            /// <summary>
            /// Lower-cases only the first character: a member named DeliveryAddress is stored as
            /// deliveryAddress, and an empty name is returned as is so name[0] never throws.
            /// Reading uses Enum.Parse with ignoreCase, so any casing maps back, and text matching
            /// no member throws.
            /// </summary>
            private static string ToLowerCamel(string name) =>
                name.Length == 0 ? name : char.ToLowerInvariant(name[0]) + name[1..];
        }
    }
}
