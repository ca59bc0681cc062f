/*
 * Declares four exceptions for missing production data. The run and batch exceptions take the
 * caller's message, while the run product and order exceptions always carry a fixed message.
 */
namespace Shared.Data.Exceptions;

public class ProductionRunNotFoundException(string message) : Exception(message);

public class ProductionBatchNotFoundException(string message) : Exception(message);

public class ProductionRunProductNotFoundException() : Exception("ProductionRunProduct not found.");

public class ProductionOrderNotFoundException() : Exception("Production order not found.");
