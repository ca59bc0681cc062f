/*
 * User service built on DBBaseEntityService. It adds lookups by username and by pin code plus a
 * pin code existence check, each delegated unchanged to the user repository that is also handed to
 * the base constructor.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.DB.Services
{
    public class DBUserService : DBBaseEntityService<User>, IUserService
    {
        private readonly IEmployeeRepository _employeeRepository;
        private readonly IUserRepository _userRepository;

        public DBUserService(
            AppDbContext dbContext,
            IEmployeeRepository employeeRepository,
            IUserRepository userRepository,
            IEntityEventStore entityEventStore
        ) : base(dbContext, userRepository, entityEventStore)
        {
            _employeeRepository = employeeRepository;
            _userRepository = userRepository;
        }

        public async Task<User> FindByUsernameAsync(string username, string[] includes = null)
        {
            return await _userRepository.FindByUsernameAsync(username, includes);
        }

        public async Task<User> FindByPinCodeAsync(string pinCode, string[] includes = null)
        {
            return await _userRepository.FindByPinCodeAsync(pinCode, includes);
        }

        /// <summary>
        /// The result, and what a null or given userId changes, come entirely from the repository;
        /// this method passes both arguments through without checks.
        /// </summary>
        public async Task<bool> PinCodeExistsAsync(string pinCode, Guid? userId)
        {
            return await _userRepository.PinCodeExistsAsync(pinCode, userId);
        }

    }
}
