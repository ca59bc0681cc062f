/*
 * Declares the partial migration class with a public constructor that takes no arguments and does
 * no work.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Migrations.SqlServer;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    public partial class AddPackingCenterLocationIdToLot : Migration
    {
        /// <summary>
        /// Sets no state, so the class can be created without supplying any dependencies.
        /// </summary>
        public AddPackingCenterLocationIdToLot()
        {
        }
    }
}
