/*
 * Requires a static New that builds a TDerived from a TSelf value.
 */
namespace Shared.Common.Models;

public interface IFactory<TSelf, TDerived> where TDerived : IFactory<TSelf, TDerived> {
    static abstract TDerived New(TSelf self);
}
