/*
 * Carries login credentials, with a validator that checks only that both fields are present and
 * that the email is well formed, without comparing them to any stored account.
 */
using FluentValidation;

namespace Infrastructure.Modules.Users.Requests
{
    public class LoginRequest
    {
        public string EmailAddress { get; set; }
        public string Password { get; set; }
    }
    public class LoginRequestValidator : AbstractValidator<LoginRequest>
    {
        public LoginRequestValidator(Persistence.Repositories.IRepositoryWrapper repositoryWrapper)
        {
            RuleFor(x => x.EmailAddress)
                   .NotEmpty().WithMessage("Mes.Users.Email.IsRequired")
                   .EmailAddress().WithMessage("Mes.Users.Email.BadFormat");
            // Any non-empty password passes here, since no length limit is applied at login.
            RuleFor(x => x.Password).NotEmpty().WithMessage("Mes.Users.Password.IsRequired");
        }
    }
}
