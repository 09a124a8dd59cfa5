namespace Core.Common.Interfaces;

/// <summary>
/// Marks a service that the registration adds as scoped under each of its other interfaces.
/// </summary>
public interface IScopedService
{
}
