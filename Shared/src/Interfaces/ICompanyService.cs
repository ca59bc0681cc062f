using Shared.Data.Entities;

namespace Shared.Interfaces
{
    public interface ICompanyService
    {
        /// <summary>
        /// Returns the only company item.
        /// </summary>
        /// <returns></returns>
        public Task<Company> GetAsync();

        /// <summary>
        /// Updates the company.
        /// </summary>
        /// <param name="company"></param>
        /// <returns></returns>
        public Task<Company> UpdateAsync(Company company);

    }
}
