/*
 * Concrete hub client that adds nothing to its base and only hands the entity event store to the
 * base constructor.
 */
using Shared.Client.Hubs;
using Shared.Events.Interfaces;

namespace Server.Client.Hubs
{
    public class ApiHubClient : BaseApiHubClient
    {
        public ApiHubClient(IEntityEventStore entityEventStore) : base(entityEventStore)
        {
        }
    }
}
