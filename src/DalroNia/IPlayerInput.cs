/*
 * Declares four read-only input values, two floats and two flags, for implementers to expose.
 */
namespace DalroNia
{
    public interface IPlayerInput
    {
        float HInput { get; }
        float VInput { get; }
        bool BInput { get; }
        bool FInput { get; }
    }
}
