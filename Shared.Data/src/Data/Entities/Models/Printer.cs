/*
 * Printer details held as public fields, with a nullable terminal id.
 */
using Shared.Data.Entities;

namespace Data.Entities.Models;

public class Printer
{
    public required string Name;
    public required PrinterType PrinterType;
    public Guid? TerminalId;
}
