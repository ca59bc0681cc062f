using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Shared.Data.DbContexts;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations;

public partial class RenameCustomerShippingAddressToCustomerAddress : Migration
{
}
