/*
 * Lists, records and approves shipper registration applications. GetAllAsync filters by search
 * text and status, then sorts and pages the results. AddAsync stores a mapped request as a new
 * application, with Status left false. ChangeStatusAsync marks the listed pending applications
 * approved and adds a User mapped from each one, so approval is the step that creates a shipper
 * account.
 */
using AutoMapper;
using Core.Common.Interfaces;
using Infrastructure.Modules.FileStorage.Services;
using Infrastructure.Modules.Register.Entities;
using Infrastructure.Modules.Register.Requests;
using Infrastructure.Modules.Users.Entities;
using Infrastructure.Modules.Users.Services;
using Infrastructure.Persistence.Repositories;
using Infrastructure.Utilities;

namespace Infrastructure.Modules.Register.Services;

public class RegisterShipperService : IRegisterShipperService, IScopedService
{
    private readonly IRepositoryWrapper _repositoryWrapper;
    private readonly IMapper _mapper;
    private readonly IStorageService _storageService;
    private readonly IUserService _userService;

    public RegisterShipperService(IRepositoryWrapper repositoryWrapper, 
        IUserService userService, IMapper mapper, IStorageService storageService)
    {
        _repositoryWrapper = repositoryWrapper;
        _mapper = mapper;
        _storageService = storageService;
        _userService = userService;
    }

    public async Task<PaginationResponse<RegisterShipper>> GetAllAsync(GetRegisterShipperRequest request)
    {
        var list = await PaginationUtility<RegisterShipper>.ToPagedListAsync(SortUtility<RegisterShipper>.ApplySort(
                _repositoryWrapper.RegisterShippers.Find(
                x => (request.SearchContent == null || (x.EmailAddress + x.FullName + x.Id).Contains(request.SearchContent))
                     && (request.Status == null || x.Status == request.Status.Value)),
                request.OrderByQuery), request.Current, request.PageSize);

        return PaginationResponse<RegisterShipper>.PaginationInfo(list, list.PageInfo);
    }

    public async Task<RegisterShipper?> AddAsync(CreateRegisterShipperRequest request)
    {
        var registerShipper = _mapper.Map<RegisterShipper>(request);
        await _repositoryWrapper.RegisterShippers.AddAsync(registerShipper);

        return registerShipper;
    }

    public async Task ChangeStatusAsync(ChangeStatusRegisterShipperRequest request)
    {
        // Already approved rows are excluded, so repeating a request with the same ids creates no
        // second User.
        var registerShipper = _repositoryWrapper.RegisterShippers.Find(x => request.Ids.Contains(x.Id) && !x.Status);

        var users = new List<User>();
        foreach (var item in registerShipper)
        {
            item.Status = true;
            users.Add(_mapper.Map<User>(item));
        }

        await _repositoryWrapper.RegisterShippers.UpdateRangeAsync(registerShipper);
        await _repositoryWrapper.Users.AddRangeAsync(users);
    }
}
