#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Microsoft.EntityFrameworkCore.Migrations;
    using Shared.Data.DbContexts;

    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20250617105821_CreatePackSpecOperationType")]
    public partial class CreatePackSpecOperationType : Migration
    {
    }
}
