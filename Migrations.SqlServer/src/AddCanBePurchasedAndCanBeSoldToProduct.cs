using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Shared.Data.DbContexts;

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20251009161607_AddCanBePurchasedAndCanBeSoldToProduct")]
    public partial class AddCanBePurchasedAndCanBeSoldToProduct : Migration
    {
    }
}
