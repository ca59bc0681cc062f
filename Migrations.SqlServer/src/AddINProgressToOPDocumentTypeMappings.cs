#pragma warning disable CS8981, IDE1006

namespace Migrations.SqlServer.Data.Migrations
{
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Microsoft.EntityFrameworkCore.Metadata;
    using Microsoft.EntityFrameworkCore.Migrations;
    using Microsoft.EntityFrameworkCore.Storage;
    using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
    using Shared.Data.DbContexts;

    [DbContext(typeof(AppDbContext))]
    [Migration("20250805143753_AddINProgressToOPDocumentTypeMappings")]
    public partial class AddINProgressToOPDocumentTypeMappings : Migration
    {
    }
}
