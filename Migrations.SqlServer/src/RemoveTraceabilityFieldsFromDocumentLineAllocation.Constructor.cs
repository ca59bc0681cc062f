/*
 * Gives this partial EF Core migration class an explicit public parameterless constructor that
 * only calls Migration's base constructor.
 */
#nullable disable

using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    public partial class RemoveTraceabilityFieldsFromDocumentLineAllocation : Migration
    {
        /// <summary>
        /// Adds no state or setup beyond the base call.
        /// </summary>
        public RemoveTraceabilityFieldsFromDocumentLineAllocation()
            : base()
        {
        }
    }
}
