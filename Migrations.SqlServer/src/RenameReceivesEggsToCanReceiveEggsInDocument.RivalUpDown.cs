namespace Migrations.SqlServer.Data.Migrations {
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Microsoft.EntityFrameworkCore.Migrations;
    using Shared.Data.DbContexts;

    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20250729163312_RenameReceivesEggsToCanReceiveEggsInDocument")]
    public class RenameReceivesEggsToCanReceiveEggsInDocument : Migration {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder) {
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder) {
        }
    }
}
