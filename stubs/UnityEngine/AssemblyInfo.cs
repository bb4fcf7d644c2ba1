// Stand-in for the Unity engine: the host (player/) reaches the engine's own state.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Player")]
