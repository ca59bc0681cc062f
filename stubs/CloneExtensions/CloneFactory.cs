// Stand-in for the outside CloneExtensions package (not served here): GetClone hands on to the
// served DeepCloner package, which makes the deep copy (lines, allocations and lots included).
using Force.DeepCloner;

namespace CloneExtensions;

public static class CloneFactory
{
    public static T GetClone<T>(this T source) => source.DeepClone();
}
