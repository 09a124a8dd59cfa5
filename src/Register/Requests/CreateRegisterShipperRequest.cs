/*
 * Input for a shipper registration application, mirroring RegisterShipper without Status or the
 * key.
 */
namespace Infrastructure.Modules.Register.Requests;

public class CreateRegisterShipperRequest
{
    public string EmailAddress { get; set; }
    public string FullName { get; set; }
    public string PhoneNumber { get; set; }
    public string PasswordHash { get; set; }
}
