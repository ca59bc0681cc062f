/*
 * Value-equal key made of a product id and an optional packaging id.
 */
using System;
namespace Shared.Data.ValueObjects;

public readonly record struct ProductPackagingKey(Guid ProductId, Guid? PackagingId);
