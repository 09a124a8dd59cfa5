/*
 * AutoMapper maps from requests to entities, which the services use to build rows before saving.
 * User maps hash the plain password with BCrypt during mapping. A product's Image is skipped
 * because the request carries an uploaded file while the entity holds a stored name. A shipper
 * registration maps onto a User with the shipper role, copying its other fields, PasswordHash
 * included.
 */
using AutoMapper;
using Infrastructure.Modules.Orders.Entities;
using Infrastructure.Modules.Orders.Requests;
using Infrastructure.Modules.Register.Entities;
using Infrastructure.Modules.Register.Requests;
using Infrastructure.Modules.Restaurants.Entities;
using Infrastructure.Modules.Restaurants.Requests;
using Infrastructure.Modules.Users.Entities;
using Infrastructure.Modules.Users.Requests;

namespace Infrastructure.Mappings
{
    public class MappingProfile : Profile
    {
        public MappingProfile()
        {
            CreateMap<CreateUserRequest, User>()
                .ForMember(x => x.PasswordHash, o => o.MapFrom(x => BCrypt.Net.BCrypt.HashPassword(x.Password)));
            CreateMap<CreateRestaurantRequest, Restaurant>();
            CreateMap<UpdateRestaurantRequest, Restaurant>();
            CreateMap<CreateProductRequest, Product>().ForMember(x => x.Image, o => o.Ignore());
            CreateMap<CreateProductTypeRequest, ProductType>();
            CreateMap<CreateOrderRequest, Order>();
            CreateMap<CreateRegisterShipperRequest, RegisterShipper>();
            CreateMap<RegisterShipper, User>().ForMember(x => x.RoleId, o => o.MapFrom(_ => Role.ShipperRoleId));
        }
    }
}
