/*
 * Gives this EF Core migration class a public parameterless constructor whose body is empty.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    public partial class InsertEggsReceiptIntoTerminalScreen : Migration
    {
        /// <summary>
        /// Nothing runs here, so all construction comes from the base Migration class.
        /// </summary>
        public InsertEggsReceiptIntoTerminalScreen()
        {
        }
    }
}
