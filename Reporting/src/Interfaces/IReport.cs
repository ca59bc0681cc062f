/*
 * Contract for a report fed with named data sources, loaded from a file and printed.
 */
using System.Collections;

namespace Reporting.Interfaces;

public interface IReport
{
  void RegisterData(IEnumerable data, string name);
  void Load(string fileName);
  bool Prepare();
  void PrintPrepared();
  void Print();
  string Printer { get; set; }
  bool ShowDialog { get; set; }
}
