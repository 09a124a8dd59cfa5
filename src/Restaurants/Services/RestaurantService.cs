/*
 * Reads, creates, updates and deletes restaurants through the repository wrapper, using AutoMapper
 * to turn requests into entities. A read either loads one restaurant with its user and products,
 * or returns a filtered, sorted and paged list with products. Update and delete report an unknown
 * id by returning the message key "Mes.Restaurants.Id.NotFound" instead of throwing, and they
 * return null in its place when the work succeeded.
 */
using AutoMapper;
using Core.Common.Interfaces;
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
    public class RestaurantService : IRestaurantService, IScopedService
    {
        private readonly IRepositoryWrapper _repositoryWrapper;
        private readonly IMapper _mapper;
        public RestaurantService(IRepositoryWrapper repositoryWrapper,
              IMapper mapper)
        {

            _mapper = mapper;
            _repositoryWrapper = repositoryWrapper;
        }
        public async Task<Restaurant> GetDetailAsync(Guid restaurantId)
        {
            // Yields null when the id is unknown, so callers must check the result before use.
            return await _repositoryWrapper.Restaurants.Find(x => x.Id == restaurantId, false)
                                                        .Include(x => x.User)
                                                        .Include(x => x.Products)
                                                        .FirstOrDefaultAsync();
        }

        public async Task<PaginationResponse<Restaurant>> GetAllAsync(GetRestaurantRequest request)
        {
            // Both filters are ANDed and skipped when null. Unlike product search, only a null
            // SearchContent skips the name test, while an empty string is still sent as a Contains
            // test. Products are included so each listed restaurant carries its products.
            var result = await PaginationUtility<Restaurant>.ToPagedListAsync(
                SortUtility<Restaurant>.ApplySort(
                    _repositoryWrapper.Restaurants.Find(
                        x => (request.AddressType == null || x.AddressType == request.AddressType)
                        && (request.SearchContent == null || x.Name.ToLower().Contains(request.SearchContent.ToLower()))
                        , false).Include(x=>x.Products)
                        , request.OrderByQuery), request.Current, request.PageSize);
            return PaginationResponse<Restaurant>.PaginationInfo(result, result.PageInfo);
        }

        public async Task<Restaurant> CreateAsync(CreateRestaurantRequest request)
        {
            var restaurant = _mapper.Map<Restaurant>(request);

            await _repositoryWrapper.Restaurants.AddAsync(restaurant);

            return restaurant;

        }

        public async Task<(Restaurant, string)> UpdateAsync(Guid restaurantId, UpdateRestaurantRequest request)
        {
            var restaurant = await _repositoryWrapper.Restaurants.GetByIdAsync(restaurantId);
            if (restaurant == null)
                return (null, "Mes.Restaurants.Id.NotFound");
            // Maps onto the loaded instance in place, so its Id and any fields the mapping leaves
            // alone are kept.
            _mapper.Map(request, restaurant);

            await _repositoryWrapper.Restaurants.UpdateAsync(restaurant);

            // A null message means success, and callers read the second item of the tuple to tell
            // the two cases apart.
            return (restaurant, null);
        }
        public async Task<string> DeleteAsync(Guid restaurantId)
        {
            var restaurant = await _repositoryWrapper.Restaurants.GetByIdAsync(restaurantId);
            if (restaurant == null)
                return "Mes.Restaurants.Id.NotFound";

            await _repositoryWrapper.Restaurants.DeleteAsync(restaurant);

            return null;
        }
    }
}
