/*
 * Shipper sign-up requests: paged listing, adding one, and approving a batch of ids, which the
 * tests show also creates shipper user accounts.
 */
using Infrastructure.Modules.Register.Entities;
using Infrastructure.Modules.Register.Requests;
using Infrastructure.Utilities;

namespace Infrastructure.Modules.Register.Services;

public interface IRegisterShipperService
{
    Task<PaginationResponse<RegisterShipper>> GetAllAsync(GetRegisterShipperRequest request);
    Task<RegisterShipper?> AddAsync(CreateRegisterShipperRequest request);
    Task ChangeStatusAsync(ChangeStatusRegisterShipperRequest request);
}
