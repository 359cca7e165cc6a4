// Stand-in for an in-house gameplay library's namespaces: imported once each, nothing from them is used.
namespace GSLegacy.Gameplay.Core { }
namespace GSLegacy.Gameplay.Audio { }
