/*
 * Declares an empty public parameterless constructor for a partial Entity Framework Core migration
 * class.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    public partial class RemoveProductionQuantityFromDocument : Migration
    {
        /// <summary>
        /// The body is empty, so building an instance runs only the base Migration constructor.
        /// </summary>
        public RemoveProductionQuantityFromDocument()
        {
            
        }
    }
}
