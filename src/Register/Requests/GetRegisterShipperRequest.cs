/*
 * Paged query for shipper applications; a null Status returns applications of either status.
 */
using Infrastructure.Utilities;

namespace Infrastructure.Modules.Register.Requests;

public class GetRegisterShipperRequest : PaginationRequest
{
    public bool? Status { get; set; }
}
