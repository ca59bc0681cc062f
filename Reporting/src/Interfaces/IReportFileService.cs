/*
 * Contract for report file storage: lookup by id or type, listing by change time, add, update,
 * copy, delete and bulk sync. The includeContent flag asks for the file bytes alongside the
 * metadata.
 */
using Shared.Data.Entities;

namespace Reporting.Interfaces;

public interface IReportFileService
{
  Task<ReportFile?> FindByIdAsync(string id, bool includeContent = false);
  Task<List<ReportFile>> GetUpdatedSinceAsync(DateTime dateTime, bool includeContent = false);
  Task<List<ReportFile>> GetAllAsync(bool includeContent = false);
  Task<List<ReportFile>> GetByTypeIdAsync(string typeId, bool includeContent = false);
  Task<DateTime?> GetLastUpdatedAt();
  Task<ReportFile> AddAsync(ReportFile reportFile);
  Task<ReportFile?> UpdateAsync(ReportFile reportFile);
  Task<ReportFile?> DuplicateAsync(string id, string newName);
  Task<bool> DeleteAsync(ReportFile reportFile);
  Task<List<ReportFile>> SyncManyAsync(List<ReportFile> entities);
}
