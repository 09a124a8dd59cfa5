/*
 * Adds product types built from a mapped request and exposes all product types as a query.
 */
using AutoMapper;
using Core.Common.Interfaces;
using Infrastructure.Modules.FileStorage.Services;
using Infrastructure.Modules.Restaurants.Entities;
using Infrastructure.Modules.Restaurants.Requests;
using Infrastructure.Persistence.Repositories;
using System.Linq;
using System.Threading.Tasks;

namespace Infrastructure.Modules.Restaurants.Services
{
    public class ProductTypeService : IProductTypeService, IScopedService
    {
        private readonly IRepositoryWrapper _repositoryWrapper;
        private readonly IMapper _mapper;
        private readonly IStorageService _storageService;
        public ProductTypeService(IRepositoryWrapper repositoryWrapper, IMapper mapper, IStorageService storageService)
        {
            _repositoryWrapper = repositoryWrapper;
            _mapper = mapper;
            _storageService = storageService;
        }
        public async Task<ProductType> AddAsync(CreateProductTypeRequest request)
        {
            // The request carries only Name, so any other field, such as Image, gets its value
            // from the mapping profile alone.
            var productType = _mapper.Map<ProductType>(request);

            await _repositoryWrapper.ProductTypes.AddAsync(productType);

            return productType;
        }

        /// <summary>
        /// Returns a query that has not run yet. Nothing reaches the database until the caller
        /// enumerates it, so callers can add filters or paging first.
        /// </summary>
        public IQueryable<ProductType> GetAll()
        {
            return _repositoryWrapper.ProductTypes.Find(false);
        }
    }
}
