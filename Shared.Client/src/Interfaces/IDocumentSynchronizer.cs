/*
 * Contract to attempt syncing one document by id, reporting success as bool.
 */
using System;
using System.Threading.Tasks;

namespace Shared.Client.Interfaces;

public interface IDocumentSynchronizer
{
    Task<bool> TrySyncDocument(Guid documentId);
}
