/*
 * Contract for an object that can produce a LoadComputation for itself.
 */
namespace Tortatia.LoadComputation
{
  public interface ILoadComputation
  {
    LoadComputation CreateLoadComputation();
  }
}
