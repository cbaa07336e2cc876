/*
 * Contract for a mobile unit that reports rail loads and aisle width and shifts sideways.
 */
using Tortatia.LoadComputation;
using System.Collections.Generic;

namespace Tortatia
{
  public interface IMobile
  {
    List<RailLoad> GetRailLoads();
    double GetTotalAisleWidth();
    void MoveLeft();
    void MoveRight();
  }
}
