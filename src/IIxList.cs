/*
 * Declares a readable and writable integer Ix property for its implementers.
 */
namespace RalraVel
{
  public interface IIxList
  {
    int Ix { get; set; }
  }
}
