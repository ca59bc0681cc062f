namespace Shared.Common.Dtos;

/// <summary>
/// The "PackagingLabel" report source, passed to the report as the caller built it
/// (DocumentPrintingService.PrintPackagingLabel). No caller in the repository sets fields yet.
/// </summary>
public class PackagingLabelDto
{
}
