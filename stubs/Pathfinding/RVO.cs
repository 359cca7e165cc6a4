// Stand-in for the A* Pathfinding Project's local avoidance namespace: imported once, nothing from it is used.
namespace Pathfinding.RVO { }
