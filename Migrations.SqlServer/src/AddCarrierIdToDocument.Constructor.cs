/*
 * Declares an empty public parameterless constructor for one part of a partial Entity Framework
 * Core migration class.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;


namespace Migrations.SqlServer.Data.Migrations
{
    public partial class AddCarrierIdToDocument : Migration
    {
        /// <summary>
        /// The body is empty, so construction runs only the base Migration constructor.
        /// </summary>
        public AddCarrierIdToDocument()
        {
        }
    }
}
