using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    /// <summary>
    /// RemoveAddressFieldsFromCustomer
    /// </summary>
    [DbContext(typeof(AppDbContext))]
    [Migration("20251002113429_RemoveAddressFieldsFromCustomer")]
    public partial class RemoveAddressFieldsFromCustomer : Migration
    {
    }
}
