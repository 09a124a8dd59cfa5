/*
 * Carries the fields for creating a user and checks them with FluentValidation. Two of the rules
 * query the database through the repository wrapper, so the validator needs one injected.
 */
using FluentValidation;
using Infrastructure.Persistence.Repositories;
using System;

namespace Infrastructure.Modules.Users.Requests
{
    public class CreateUserRequest
    {
        public string FullName { get; set; }
        public string EmailAddress { get; set; }
        public string Password { get; set; }
        public Guid RoleId { get; set; }
        public string Avatar { get; set; }
    }
    public class CreateUserRequestValidator : AbstractValidator<CreateUserRequest>
    {
        public CreateUserRequestValidator(IRepositoryWrapper repositoryWrapper)
        {
            // An address that is already stored fails with "Mes.Users.Email.Existing", and the
            // format check comes after that database lookup in the chain.
            RuleFor(x => x.EmailAddress)
              .NotEmpty().WithMessage("Mes.Users.Email.IsRequired")
              .MustAsync(async (email, _) =>
              {
                  return !(await repositoryWrapper.Users.AnyAsync(x => x.EmailAddress == email));
              }).WithMessage("Mes.Users.Email.Existing")
              .EmailAddress().WithMessage("Mes.Users.Email.BadFormat");
            RuleFor(x => x.FullName).NotEmpty().WithMessage("Mes.Users.FullName.IsRequired");
            RuleFor(x => x.Password)
               .NotEmpty().WithMessage("Mes.Users.Password.IsRequired")
               .Length(6, 50).WithMessage("Mes.Users.Password.OverLength");
            RuleFor(x => x.RoleId)
                .NotEmpty().WithMessage("Mes.Users.RoleId.IsRequired")
                .MustAsync(async (roleId, _) =>
                {
                    return await repositoryWrapper.Roles.AnyAsync(x => x.Id == roleId);
                }).WithMessage("Mes.Roles.Id.NotFound");
        }
    }
}
