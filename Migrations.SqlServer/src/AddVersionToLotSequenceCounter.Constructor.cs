/*
 * Declares a partial Entity Framework Core migration with an explicit public parameterless
 * constructor.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Metadata;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    public partial class AddVersionToLotSequenceCounter : Migration
    {
        /// <summary>
        /// The body is empty, so only the base Migration constructor runs.
        /// </summary>
        public AddVersionToLotSequenceCounter()
        {
        }
    }
}
