/*
 * Carries the user fields that can be changed, the full name and phone number, alongside a
 * FluentValidation validator type for them.
 */
using FluentValidation;

namespace Infrastructure.Modules.Users.Requests
{
    public class UpdateUserRequest
    {
        public string FullName { get; set; }
        public string PhoneNumber { get; set; }
    }
    public class UpdateUserRequestValidatior : AbstractValidator<UpdateUserRequest>
    {
        public UpdateUserRequestValidatior()
        {

        }
    }
}
