/*
 * Plain model holding five boolean quality-control flags, each false until set.
 */
namespace Server.Client.Models;

public class DummyQualityControlModel
{
    public bool Parameter1 { get; set; }
    public bool Parameter2 { get; set; }
    public bool Parameter3 { get; set; }
    public bool Parameter4 { get; set; }
    public bool Parameter5 { get; set; }
}
