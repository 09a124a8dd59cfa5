/*
 * Checks that each request validator reports the message key of every rule. Errors resolves the
 * validator for the request type from a host and collects the messages. AssertRules first shows
 * that the unchanged request produces no errors. Then, for each case, it builds a fresh request
 * from the factory, applies one change and expects that case's key among the messages.
 */
using FluentValidation;
using Infrastructure.Modules.Users.Entities;
using Infrastructure.Modules.Users.Requests;

namespace Infrastructure.Tests;

public class ValidatorTests
{
    private static async Task<string[]> Errors<T>(TestHost host, T request) =>
        (await host.Get<IValidator<T>>().ValidateAsync(request)).Errors.Select(x => x.ErrorMessage).ToArray();

    /// <summary>
    /// Checks that the valid request passes, and that each change fails with its key.
    /// </summary>
    private static async Task AssertRules<T>(TestHost host, Func<T> valid, params (Action<T> Change, string Key)[] cases)
    {
        // A clean baseline means any key found later comes from that case's change alone.
        Assert.Empty(await Errors(host, valid()));
        foreach (var (change, key) in cases)
        {
            // A fresh request for each case keeps changes from piling up across cases.
            var request = valid();
            change(request);
            // Contains rather than Equal, because one change may also break other rules.
            Assert.Contains(key, await Errors(host, request));
        }
    }

    [Fact]
    public async Task CreateUserRequestValidator_GivesEachRulesKey()
    {
        using var host = new TestHost();
        // Stores a user with this address so that the Existing case collides with a saved email.
        await host.AddRestaurantAsync("Pho 24", "taken@test.example");

        // Both "12345" and 51 characters give OverLength, so that one key covers too-short and
        // too-long passwords. An empty RoleId gives IsRequired, while a random one gives NotFound.
        await AssertRules(host, () => new CreateUserRequest
            {
                FullName = "Minh", EmailAddress = "minh@test.example", Password = "secret-123", RoleId = Role.ShipperRoleId
            },
            (x => x.EmailAddress = "", "Mes.Users.Email.IsRequired"),
            (x => x.EmailAddress = "minh.test.example", "Mes.Users.Email.BadFormat"),
            (x => x.EmailAddress = "taken@test.example", "Mes.Users.Email.Existing"),
            (x => x.FullName = "", "Mes.Users.FullName.IsRequired"),
            (x => x.Password = "", "Mes.Users.Password.IsRequired"),
            (x => x.Password = "12345", "Mes.Users.Password.OverLength"),
            (x => x.Password = new string('x', 51), "Mes.Users.Password.OverLength"),
            (x => x.RoleId = Guid.Empty, "Mes.Users.RoleId.IsRequired"),
            (x => x.RoleId = Guid.NewGuid(), "Mes.Roles.Id.NotFound"));
    }

    [Fact]
    public async Task LoginRequestValidator_GivesEachRulesKey()
    {
        using var host = new TestHost();
        // A one-character password passes here, so this validator checks only that the password is
        // present.
        await AssertRules(host, () => new LoginRequest { EmailAddress = "minh@test.example", Password = "x" },
            (x => x.EmailAddress = "", "Mes.Users.Email.IsRequired"),
            (x => x.EmailAddress = "minh", "Mes.Users.Email.BadFormat"),
            (x => x.Password = "", "Mes.Users.Password.IsRequired"));
    }

    [Fact]
    public async Task ResetPasswordRequestValidator_GivesEachRulesKey()
    {
        using var host = new TestHost();
        // The confirm value differs only in case and still fails, so the match is case-sensitive.
        // Setting both passwords to "12345" keeps the match rule satisfied, so only the length key
        // is tested.
        await AssertRules(host, () => new ResetPasswordRequest
            {
                EmailAddress = "minh@test.example", Code = "123456", Password = "secret-123", PasswordConfirm = "secret-123"
            },
            (x => x.PasswordConfirm = "Secret-123", "Mes.Users.PasswordConfirm.NotMatch"),
            (x => x.EmailAddress = "", "Mes.Users.Email.IsRequired"),
            (x => x.EmailAddress = "minh", "Mes.Users.Email.BadFormat"),
            (x => x.Password = x.PasswordConfirm = "12345", "Mes.Users.Password.OverLength"));
    }
}
