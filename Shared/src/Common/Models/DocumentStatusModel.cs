/*
 * Wraps a DocumentStatus entity so its Code and Description can be edited with change
 * notification. Each setter writes through to the wrapped entity, and GetDocumentStatus returns
 * that same instance.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Shared.Data.Entities;

namespace Shared.Common.Models;

public class DocumentStatusModel(DocumentStatus documentStatus) : ObservableValidator
{
    public DocumentStatusModel() : this(new DocumentStatus())
    {
    }

    public DocumentStatus GetDocumentStatus()
    {
        return _documentStatus;
    }

    private readonly DocumentStatus _documentStatus = documentStatus;

    public Guid? Id => _documentStatus.Id;

    public string Code
    {
        get => _documentStatus.Code;
        set => SetProperty(_documentStatus.Code, value, _documentStatus, (u, n) => u.Code = n);
    }
    
    public string Description
    {
        get => _documentStatus.Description;
        set => SetProperty(_documentStatus.Description, value, _documentStatus, (u, n) => u.Description = n);
    }


}
