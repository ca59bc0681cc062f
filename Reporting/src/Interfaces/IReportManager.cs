/*
 * Contract for printing, previewing or designing a report file against named data sets; Design
 * passes report files to the given callback.
 */
using Shared.Data.Entities;
using System;
using System.Collections;

namespace Reporting.Interfaces;

public interface IReportManager
{
  void Init();
  Task Print(ReportFile reportFile, string printer, int numCopies, Dictionary<string, IEnumerable> data);
  Task Preview(ReportFile reportFile, string printer, int numCopies, Dictionary<string, IEnumerable> data);
  Task<bool> Design(ReportFile reportFile, Dictionary<string, IEnumerable> data, Func<ReportFile, Task> callback);
}
