/*
 * Contract holding a single warm-up call with no inputs or result.
 */
namespace Reporting.Interfaces;

public interface IReportService
{
  void Warmup();
}
