/*
 * Ids of the shipper applications to approve; applications that are already approved are skipped.
 */
namespace Infrastructure.Modules.Register.Requests;

public class ChangeStatusRegisterShipperRequest
{
    public List<Guid> Ids { get; set; }
}
