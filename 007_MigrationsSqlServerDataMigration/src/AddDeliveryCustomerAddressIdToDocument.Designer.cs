using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20251002162851_AddDeliveryCustomerAddressIdToDocument")]
    public partial class AddDeliveryCustomerAddressIdToDocument : Migration
    {
    }
}
