/*
 * Base class giving each derived entity a Guid Id property.
 */
namespace Core.Bases;

public abstract class BaseEntity
{
    public Guid Id { get; set; }
}
