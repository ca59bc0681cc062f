/*
 * Requires an employee to have a non-blank code and then a non-blank name, and reports the first
 * one missing.
 */
using Shared.Data.Entities;

namespace Shared.Common.Validators;

public class EmployeeValidator
{
    public ValidationResult Validate(Employee employee)
    {
        if (string.IsNullOrWhiteSpace(employee.Code))
            return ValidationResult.Fail("Código inválido ou vazio");

        if (string.IsNullOrWhiteSpace(employee.Name))
            return ValidationResult.Fail("Nome inválido ou vazio");

        return ValidationResult.Success();
    }
}
