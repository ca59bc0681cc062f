using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.Json;
using Migrations.SqlServer;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20251007154535_AddGlnToCustomerAndCustomerAddress")]
    public partial class AddGlnToCustomerAndCustomerAddress : Migration
    {
    }
}
