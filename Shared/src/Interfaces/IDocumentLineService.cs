using Shared.Data.Entities;

namespace Shared.Interfaces
{
    public interface IDocumentLineService
    {
        /// <summary>
        /// Returns all items.
        /// </summary>
        /// <returns></returns>
        public Task<List<DocumentLine>> GetAllAsync(string[] includes = null, bool includeDeleted = false);
        /// <summary>
        /// Returns the lines of one document.
        /// </summary>
        public Task<List<DocumentLine>> GetByDocumentIdAsync(Guid documentId, string[] includes = null);


        /// <summary>
        /// Inserts a new item.
        /// </summary>
        /// <param name="documentLine"></param>
        /// <returns></returns>
        public Task<DocumentLine> AddAsync(DocumentLine documentLine);

        /// <summary>
        /// Updates an existing item.
        /// </summary>
        /// <param name="documentLine"></param>
        /// <returns></returns>
        public Task<DocumentLine> UpdateAsync(DocumentLine documentLine);

    }
}
