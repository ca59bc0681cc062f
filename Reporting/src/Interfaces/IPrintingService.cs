/*
 * Contract for listing printer names and getting a report object to print.
 */
using Shared.Data.Entities;

namespace Reporting.Interfaces;

public interface IPrintingService
{
  List<string> GetPrinters();
  IReport GetReport();
}
