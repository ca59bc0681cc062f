namespace Migrations.SqlServer.Data.Migrations
{
    using Microsoft.EntityFrameworkCore.Migrations;

    public partial class MakeSeriesIdNullableInProductionBatch : Migration
    {
    }
}
