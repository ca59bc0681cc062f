using CommunityToolkit.Mvvm.ComponentModel;
using Shared.Data.Entities;

namespace Shared.Common.Models;

/// <summary>
/// Wraps one screen of a terminal template; always returns the instance it was built from.
/// </summary>
public class TerminalTemplateScreenModel(TerminalTemplateScreen terminalTemplateScreen) : ObservableObject
{
    public TerminalTemplateScreen GetTerminalTemplateScreen() => terminalTemplateScreen;
}
