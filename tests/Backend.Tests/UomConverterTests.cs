using Shared.Common.Util;

namespace Backend.Tests;

public class UomConverterTests
{
    [Fact]
    public void Converts_by_dividing_by_source_and_multiplying_by_target_factor_then_rounds()
    {
        // Example from the code: 10 units at factor 3 to factor 1 gives 3.3333… rounded to 3.33.
        Assert.Equal(3.33m, UOMConverter.Convert(10m, 3m, 1m, 2));
    }

    [Fact]
    public void Rounding_is_half_to_even()
    {
        Assert.Equal(0.12m, UOMConverter.Convert(0.125m, 1m, 1m, 2));
        Assert.Equal(4m, UOMConverter.Convert(3.5m, 1m, 1m, 0));
    }

    [Fact]
    public void Call_without_decimals_binds_to_the_unrounded_overload()
    {
        // The three-argument overload wins over the optional `decimals = 2`, so nothing is rounded.
        Assert.Equal(10m / 3m, UOMConverter.Convert(10m, 3m, 1m));
    }

    [Fact]
    public void Zero_source_factor_throws()
    {
        Assert.Throws<DivideByZeroException>(() => UOMConverter.Convert(1m, 0m, 1m, 2));
    }
}
