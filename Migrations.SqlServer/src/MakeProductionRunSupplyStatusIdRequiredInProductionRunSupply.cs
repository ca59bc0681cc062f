#pragma warning disable CS1591
#pragma warning disable CA1861

namespace Migrations.SqlServer.Data.Migrations
{
   using Microsoft.EntityFrameworkCore;
   using Microsoft.EntityFrameworkCore.Infrastructure;
   using Microsoft.EntityFrameworkCore.Migrations;
   using Shared.Data.DbContexts;

   [DbContext(typeof(AppDbContext))]
   [Migration("20250717155132_MakeProductionRunSupplyStatusIdRequiredInProductionRunSupply")]
   public partial class MakeProductionRunSupplyStatusIdRequiredInProductionRunSupply : Migration
   {
   }
}
