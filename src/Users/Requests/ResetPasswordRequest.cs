/*
 * Carries a password reset: the email, a code, and the new password typed twice. Its validator
 * checks the email's presence and format, the password length, and that the two passwords match.
 */
using FluentValidation;

namespace Infrastructure.Modules.Users.Requests
{
    public class ResetPasswordRequest
    {
        public string EmailAddress { get; set; }
        public string Code { get; set; }
        public string Password { get; set; }
        public string PasswordConfirm { get; set; }
    }
    public class ResetPasswordRequestValidator : AbstractValidator<ResetPasswordRequest>
    {
        public ResetPasswordRequestValidator()
        {
            RuleFor(x => x.EmailAddress)
                .NotEmpty().WithMessage("Mes.Users.Email.IsRequired")
                .EmailAddress().WithMessage("Mes.Users.Email.BadFormat");
            RuleFor(x => x.Password)
               .NotEmpty().WithMessage("Mes.Users.Password.IsRequired")
               .Length(6, 50).WithMessage("Mes.Users.Password.OverLength");
            // Equal compares with the password exactly, so "secret1" against "Secret1" fails with
            // the NotMatch key.
            RuleFor(x => x.PasswordConfirm).Equal(x => x.Password).WithMessage("Mes.Users.PasswordConfirm.NotMatch");
        }
    }
}
