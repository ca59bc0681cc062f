namespace Shared.Util;

public static class SupplierUtil
{
    /// <summary>
    /// A supplier with its product types and laying houses.
    /// </summary>
    public static readonly string[] Includes = ["SupplierProductTypes", "SupplierLayingHouses"];
}
