using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    public partial class AddProductionOrderDocumentIdToProductionRunProduct : Migration
    {
        public AddProductionOrderDocumentIdToProductionRunProduct()
        {
        }
    }
}
