/*
 * Settings a client keeps: API host, port and terminal id.
 */
namespace Shared.Client.Interfaces;

public interface IClientSettings
{
    string ApiHost { get; set; }
    int ApiPort { get; set; }
    string TerminalId { get; set; }
}
