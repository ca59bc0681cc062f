/*
 * Immutable value holding a product id, an optional packaging id and a quantity.
 */
using System;
namespace Shared.Data.ValueObjects;

public readonly record struct ProductQuantity(Guid ProductId, Guid? ProductPackagingId, decimal Quantity);
