/*
 * Creates products for the calling user's restaurant and reads them back, either as a filtered,
 * sorted and paged list or as one product with its restaurant and type. Creation maps the request,
 * stores the uploaded image through IStorageService, and links the product to the restaurant found
 * by owner id before adding it through the repository wrapper. Reads build EF Core queries from
 * the repository's Find and run them asynchronously.
 */
using AutoMapper;
using Core.Common.Interfaces;
using Infrastructure.Modules.FileStorage.Services;
using Infrastructure.Modules.Restaurants.Entities;
using Infrastructure.Modules.Restaurants.Requests;
using Infrastructure.Persistence.Repositories;
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Threading.Tasks;

namespace Infrastructure.Modules.Restaurants.Services
{
    public class ProductService : IProductService, IScopedService
    {
        private readonly IRepositoryWrapper _repositoryWrapper;
        private readonly IMapper _mapper;
        private readonly IStorageService _storageService;
        public ProductService(IRepositoryWrapper repositoryWrapper,
            IMapper mapper,
            IStorageService storageService)
        {
            _repositoryWrapper = repositoryWrapper;
            _mapper = mapper;
            _storageService = storageService;
        }
        public async Task<Product> AddAsync(CreateProductRequest request, Guid userId)
        {
            var product = _mapper.Map<Product>(request);
            product.Image = await _storageService.SaveFileAsync(request.Image);
            // The user must own a restaurant. With none, FirstOrDefaultAsync yields null and
            // reading Id throws.
            product.RestaurantId = (await _repositoryWrapper.Restaurants.Find(x => x.UserId == userId, false).FirstOrDefaultAsync()).Id;

            await _repositoryWrapper.Products.AddAsync(product);

            return product;
        }
        public async Task<PaginationResponse<Product>> GetAll(GetProductRequest request)
        {
            // The filters are ANDed, and each one drops out when its request value is null (or
            // empty, for the search text). Search lowercases both sides, so "PHO" matches a name
            // "Pho Bo". Sorting by OrderByQuery is applied before paging by Current and PageSize,
            // and ProductType and Restaurant come loaded on each item.
            var result = await PaginationUtility<Product>.ToPagedListAsync(
                SortUtility<Product>.ApplySort(
                    _repositoryWrapper.Products.Find(
                        x => (string.IsNullOrEmpty(request.SearchContent) || x.Name.ToLower().Contains(request.SearchContent.ToLower()))
                         && (request.AddressType == null || x.Restaurant.AddressType == request.AddressType)
                         && (request.RestaurantId == null || x.RestaurantId == request.RestaurantId)
                    , false).Include(x => x.ProductType).Include(x => x.Restaurant), request.OrderByQuery), request.Current, request.PageSize);
            return PaginationResponse<Product>.PaginationInfo(result, result.PageInfo);
        }
        public async Task<Product> GetDetail(Guid productId)
        {
            // Returns null when no product has this id.
            return await _repositoryWrapper.Products.Find(x => x.Id == productId, false)
                .Include(x => x.Restaurant)
                .Include(x => x.ProductType)
                .FirstOrDefaultAsync();
        }
    }
}
