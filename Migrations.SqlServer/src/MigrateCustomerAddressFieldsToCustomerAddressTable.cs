/*
 * Moves customer address data between the Customers and CustomerAddresses tables through SqlKata
 * queries rather than through migrationBuilder. Up copies each customer's address columns into a
 * new CustomerAddresses row coded "fiscal". Down copies one fiscal address per customer back onto
 * the Customers row. Both directions run every query with the transaction obtained from
 * SqlKataManager.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;
using Shared.Data.Managers;
using SqlKata;
using SqlKata.Execution;
using System;
using System.Linq;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20251002113153_MigrateCustomerAddressFieldsToCustomerAddressTable")]
    public partial class MigrateCustomerAddressFieldsToCustomerAddressTable : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            var qf = SqlKataManager.GetQueryFactory();
            // Every read and insert below passes this transaction, so they all run inside it.
            var transaction = SqlKataManager.GetTransaction();

            var customers = qf.Query("Customers").Get(transaction: transaction);

            foreach (var customer in customers)
            {
                // Each customer gets exactly one new row with a fresh Guid. Its CreatedAt,
                // UpdatedAt and IsDeleted values are copied from the customer rather than set
                // anew.
                var customerAddress = new
                {
                    Id = Guid.NewGuid(),
                    CustomerId = customer.Id,
                    CustomerAddressTypeCode = "fiscal",
                    customer.Address,
                    customer.Address2,
                    customer.City,
                    customer.PostalCode,
                    customer.CountryId,
                    customer.CreatedAt,
                    customer.UpdatedAt,
                    customer.IsDeleted
                };

                qf.Query("CustomerAddresses").Insert(customerAddress, transaction: transaction);
            }
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            var qf = SqlKataManager.GetQueryFactory();
            var transaction = SqlKataManager.GetTransaction();

            var customers = qf.Query("Customers").Get(transaction: transaction);

            foreach (var customer in customers)
            {
                // The two conditions are grouped into one nested clause, so a row must match both
                // the customer and the "fiscal" code.
                var customerAddresses = qf.Query("CustomerAddresses")
                    .Where(q => q.Where("CustomerId", customer.Id).Where("CustomerAddressTypeCode", "fiscal"))
                    .Get(transaction: transaction);

                // A customer with no fiscal address is logged by name and its Customers row is
                // left as it is.
                if (customerAddresses.Count() <= 0)
                {
                    Console.WriteLine(string.Format("Customer {0} doesnt have fiscal addresses", customer.Name));
                    continue;
                }

                // When a customer has several fiscal rows, the one with the latest UpdatedAt is
                // chosen. Only its five address columns are written back.
                var customerAddress = customerAddresses.OrderByDescending(a => a.UpdatedAt).First();

                ((Query)qf.Query("Customers").Where("Id", customer.Id))
                    .Update(new
                    {
                        customerAddress.Address,
                        customerAddress.Address2,
                        customerAddress.City,
                        customerAddress.PostalCode,
                        customerAddress.CountryId
                    }, transaction: transaction);
            }
        }
    }
}
