using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    public partial class AddMinWeightAndMaxWeightToEggSize : Migration
    {
        public AddMinWeightAndMaxWeightToEggSize() { }
    }
}
